/*
 * One row of the price history list; the "New RRP" caption labels Price, which prints as currency.
 */
using System;

namespace EvmeVik.Models.StockHistory
{
    public class StockHistPrice
    {
        [Header("Adj Date")]
        public DateTime AdjustMentDate { get; set; }
        [Header("New RRP")]
        public decimal Price { get; set; }
        [Header("Authorizer")]
        public string Authorizer { get; set; }
    }
}
