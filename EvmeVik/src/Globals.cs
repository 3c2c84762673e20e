/*
 * Process-wide static state shared across the app: every property is null until something assigns
 * it, and no getter or setter synchronizes access. RestClient reads and writes CurrentServerInfo.
 */
using System.Collections.Generic;
using EvmeVik.Models;

namespace EvmeVik
{
    public static class Globals
    {
        public static Token UserToken { get; set; }
        public static List<StockItem> MasterStockList { get; set; }
        public static List<VwProductCategory> MasterCategories { get; set; }
        public static List<Reference> Makes { get; set; }
        public static ServerInfo CurrentServerInfo { get; set; }
        public static List<StockTakeItem> TmpStockTakeList { get; set; }
    }
}
