/*
 * One row of the laybye history list, with one Header caption per column. Cancelled, Refunded and
 * DateClosed are nullable: GetOutPutString shows a missing value as blank padding, while the
 * decimal amounts, such as Payments and Outstanding, print as currency in the current culture.
 */
using System;

namespace EvmeVik.Models.StockHistory
{
    public class StockHistLaybye
    {
        [Header("Inception")]
        public DateTime Inception { get; set; }
        [Header("Contract No.")]
        public string ContractNo { get; set; }
        [Header("Ts No.")]
        public string TsNo { get; set; }
        [Header("Customer")]
        public string Customer { get; set; }
        [Header("Serial")]
        public string SerialNo { get; set; }
        [Header("Status")]
        public string Status { get; set; }
        [Header("Expiry")]
        public DateTime ExpiryDate { get; set; }
        [Header("Amount")]
        public decimal PurchaseAmnt { get; set; }
        /// <summary>
        /// Null when no cancellation is recorded; as a nullable DateTime it still takes the date
        /// branch of GetOutPutString.
        /// </summary>
        [Header("Cancelled?")]
        public DateTime? Cancelled { get; set; }
        [Header("Cancel Fee")]
        public decimal CancellationFee { get; set; }
        [Header("Cancel User")]
        public string CancellationUser { get; set; }
        [Header("Refunded?")]
        public DateTime? Refunded { get; set; }
        [Header("Ref Amnt")]
        public decimal RefundedAmnt { get; set; }
        [Header("Ref User")]
        public string RefundUser { get; set; }
        [Header("Closed?")]
        public DateTime? DateClosed { get; set; }
        [Header("Payments")]
        public decimal Payments { get; set; }
        [Header("Outstanding")]
        public decimal Outstanding { get; set; }
    }
}
