/*
 * Holds one contract record for stock history: contract number, seller, serial, dates, status and
 * quantity, plus the capital, initial fee, initial paid and interest amounts and an extension
 * contract number, each captioned by a Header attribute.
 */
namespace EvmeVik.Models.StockHistory
{
    using System;

    public class StockHistSsbcs
    {
        [Header("Created")]
        public System.DateTime ContractDate { get; set; }
        [Header("Contract No.")]
        public string ContractNo { get; set; }
        [Header("Seller")]
        public string Seller { get; set; }
        [Header("Serial")]
        public string SerialNo { get; set; }
        /// <summary>
        /// Maturity cannot be null, so if it is never set it stays at DateTime.MinValue.
        /// </summary>
        [Header("Maturity")]
        public System.DateTime Maturity { get; set; }
        /// <summary>
        /// Redeemed is nullable, unlike ContractDate and Maturity, so a contract that has not been
        /// redeemed can hold null instead of a placeholder date.
        /// </summary>
        [Header("Redeemed+")]
        public DateTime? Redeemed { get; set; }
        [Header("Status")]
        public string Status { get; set; }
        [Header("Qty")]
        public int Qty { get; set; }
        [Header("Capital")]
        public decimal Capital { get; set; }
        [Header("Init Fee")]
        public decimal InitFee { get; set;}
        [Header("Init Paid")]
        public decimal InitPaid { get; set; }
        [Header("Interest")]
        public decimal Interest { get; set; }
        [Header("Ext Cont No.")]
        public string ExtContract { get; set; }
    }
}
