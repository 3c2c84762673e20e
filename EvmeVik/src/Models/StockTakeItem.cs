/*
 * Stock-take entry built from a StockItem: the constructor copies only the identity and
 * description fields, leaving costs, holdings and statuses at their defaults; Scanned stays null
 * until set.
 */
using System;

namespace EvmeVik.Models
{
    public class StockTakeItem : StockItem
    {
        public StockTakeItem(StockItem baseitem)
        {
            StockItemId = baseitem.StockItemId;
            StockCode = baseitem.StockCode;
            MakeId = baseitem.MakeId;
            Model = baseitem.Model;
            SkuCode = baseitem.SkuCode;
            Description = baseitem.Description;
        }
        public DateTime? Scanned { get; set; }
    }
}
