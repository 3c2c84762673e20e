/*
 * Holds one cost-adjustment record for stock history: date, reason, old and new cost, and
 * authorizer.
 */
namespace EvmeVik.Models.StockHistory
{
    using System;

    public class StockHistStockCost
        {
            /// <summary>
            /// CostAdjust holds the adjustment date, captioned "Adj Date".
            /// </summary>
            [Header("Adj Date")]
            public System.DateTime CostAdjust { get; set; }
            [Header("Reason")]
            public string Reason { get; set; }
            /// <summary>
            /// Both old and new cost are stored; the difference is not worked out here.
            /// </summary>
            [Header("Old Cost")]
            public decimal OldCost { get; set; }
            [Header("New Cost")]
            public decimal NewCost { get; set; }
            [Header("Authorizer")]
            public string Authorizer { get; set; }
        }
}
