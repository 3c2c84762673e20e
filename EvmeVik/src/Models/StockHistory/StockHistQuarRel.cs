/*
 * Holds one release record for stock history: release date, cost, RRP set and GP percentage, and
 * who released and accepted it, with each property captioned by its Header attribute.
 */
namespace EvmeVik.Models.StockHistory
{
    using System;

    public class StockHistQuarRel
        {
            [Header ("Released")]
            public System.DateTime ReleaseDate { get; set; }
            [Header("Cost")]
            public decimal PurchPrice { get; set; }
            [Header("RRP Set")]
            public decimal Rrp { get; set; }
            /// <summary>
            /// GPPerc is stored as given; nothing here derives it from PurchPrice and Rrp.
            /// </summary>
            [Header("GP %")]
            public decimal GPPerc { get; set; }
            [Header("Released By")]
            public string ReleasedBy { get; set; }
            [Header("Accepted By")]
            public string AcceptedBy { get; set; }
        }
}
