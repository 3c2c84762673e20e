/*
 * Adds a stock move's transfer details to the partial class: source and target store, optional
 * sent and received times, and additional text, each with a Header label.
 */
using System;

namespace EvmeVik.Models.StockHistory
{
    public partial class StockHistStockMove
    {
        [Header("From")]
        public string FromStore { get; set; }
        [Header("Sent")]
        public DateTime? Sendt { get; set; }
        [Header("Received")]
        public DateTime? Recieved { get; set; }
        [Header("To")]
        public string ToStore { get; set; }
        [Header("Additionals")]
        public string Additionals { get; set; }
    }
}
