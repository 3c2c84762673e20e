/*
 * Holds one sale record for stock history: date, customer, TS No, quantity, RRP, discount and
 * cashier, with each property captioned by its Header attribute.
 */
namespace EvmeVik.Models.StockHistory
{
    using System;

    public class StockHistSalesTrans
    {
        [Header("Sold")]
        public System.DateTime Date { get; set; }
        [Header("Customer")]
        public string Customer { get; set; }
        [Header("TS No")]
        public string TSNo { get; set; }
        [Header("Qty")]
        public int Qty { get; set; }
        [Header("Rrp")]
        public decimal Rrp { get; set; }
        /// <summary>
        /// Discount is kept apart from Rrp; this class works out no net price.
        /// </summary>
        [Header("Discount")]
        public decimal Discount { get; set; }
        [Header("Cashier")]
        public string Cashier { get; set; }
    }
}
