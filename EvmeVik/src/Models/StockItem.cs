/*
 * Stock record deserialized from the stock route. Nullable fields such as CatalogueStatusId,
 * SupplierHolding and PurchaseDate stay null when the JSON omits them or sends null; missing
 * non-nullable fields fall back to 0, false or null. StockTakeItem copies only a few of these
 * fields.
 */
using System;

namespace EvmeVik.Models
{
    public class StockItem
    {
        public long StockItemCountId { get; set; }
        public long StockItemId { get; set; }
        public string StockCode { get; set; }
        public string SkuCode { get; set; }
        public int MakeId { get; set; }
        public string Model { get; set; }
        public string Description { get; set; }
        public long TypeId { get; set; }
        public int ItemStockTypeId { get; set; }
        public int StockHoldingGroupId { get; set; }
        public int? CatalogueStatusId { get; set; }
        public int? PreviousCatalogueStatusId { get; set; }
        public DateTime? LastCatalogueChange { get; set; }
        public decimal UnitCost { get; set; }
        public decimal RetailPrice { get; set; }
        public int StockHolding { get; set; }
        public int? SupplierHolding { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public DateTime? QrReleaseDate { get; set; }
        public bool IsStockAge { get; set; }
        public bool IsDeadStock { get; set; }
        public string Supplier { get; set; }
    }
}
