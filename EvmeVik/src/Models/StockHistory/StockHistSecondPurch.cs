/*
 * Holds one purchase record for stock history: date, seller, transaction number, quantity, price
 * and buyer, with each property captioned by its Header attribute.
 */
namespace EvmeVik.Models.StockHistory
{
    using System;

    public class StockHistSecondPurch
        {
            [Header("Purchased")]
            public System.DateTime PurchaseDate { get; set; }
            [Header("Seller")]
            public string Seller { get; set; }
            [Header("Trans No")]
            public string TransNo { get; set; }
            [Header("Qty")]
            public int Qty { get; set; }
            /// <summary>
            /// Price and Qty are independent fields; no total is worked out here.
            /// </summary>
            [Header("Price")]
            public decimal Price { get; set; }
            [Header("Buyer")]
            public string Buyer { get; set; }
        }
}
