/*
 * Holds a stock movement record in the partial class StockHistStockMove: date, status, direction,
 * quantity, document type and number, reason and authorizer, each captioned by a Header attribute.
 */
namespace EvmeVik.Models.StockHistory
{
    using System;

    public partial class StockHistStockMove
        {
            [Header ("Date")]
            public System.DateTime MovementDate { get; set; }
            [Header("Status")]
            public string Status { get; set; }
            /// <summary>
            /// Direction is a plain int with no range or sign check in this class.
            /// </summary>
            [Header("Direction")]
            public int Direction { get; set; }
            [Header("Qty")]
            public int Qty { get; set; }
            [Header("Doc Type")]
            public string DocumentType { get; set; }
            [Header("Doc No")]
            public string DocNo { get; set; }
            [Header("Reason")]
            public string Reason { get; set; }
            [Header("Authorizer")]
            public string Authorizer { get; set; }
        }
}
