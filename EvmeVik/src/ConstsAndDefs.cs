/*
 * Integer-backed enums classify stock items by how they were acquired, where they are held, their
 * catalogue status, and which history detail to show. Every member has an explicit value, so each
 * number keeps its meaning even if members are reordered.
 */
namespace EvmeVik
{
    /// <summary>
    /// No member has the value 0, so a default or uninitialised field of this type holds an unnamed
    /// value.
    /// </summary>
    public enum ItemStockTypeE : int
    {
        Outright = 1,
        HouseBuy = 2,
        Ssb = 3,
        NewGoods = 4,
        Seconds = 5,
        Consignment = 6,
        Csb = 7,
        GradedGoods = 8,
        GradedConsignmentGoods = 9,
    }
    public enum StockHoldingGroupE : int
    {
        BuyShopQuarantine           = 1,
        RetailFloor                 = 2,
        RepairStore                 = 3,
        OnLoan                      = 4,
        LayBye                      = 5,
        DepositHold                 = 6,
        WrittenOff                  = 7,
        Sold                        = 8,
        VarianceHold                = 9,
        Redeemed                    = 10,
        Credited                    = 11,
        Transfered                  = 12,
        ConsignmentReturned         = 13,
        Auction                     = 14
    }
    /// <summary>
    /// No member is 5, because NewLine is 6, so casting 5 to this enum gives an undefined value.
    /// </summary>
    public enum ProductCatalogueStatusE : int
    {
        Active                      = 1,
        Inactive                    = 2,
        DiscontinuedStore           = 3,
        DiscontinuedSupplier        = 4,
        NewLine                     = 6,
        UntriedLine                 = 7
    }
    /// <summary>
    /// Numbering starts at 0, so default(HistoryDetailSwitchE) is Purchases.
    /// </summary>
    public enum HistoryDetailSwitchE : int
    {
        Purchases                   = 0,
        Sales                       = 1,
        LayBye                      = 2,
        Returns                     = 3,
        Movement                    = 4,
        Price                       = 5,
        Cost                        = 6,
        Quarinteen                  = 7,
        SSB                         = 8,
        Credits                     = 9,
    }
}
