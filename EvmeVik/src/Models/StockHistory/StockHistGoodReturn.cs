/*
 * One row of the returns history list. Header captions, such as "Ret Act" for ReturnAction, title
 * the columns through Utility.GetHeaderDetails; GetOutPutString prints ReturnDate as day, month
 * and year and every string property through ToString.
 */
using System;

namespace EvmeVik.Models.StockHistory
{
    public class StockHistGoodReturn
    {
        [Header("Returned")]
        public DateTime ReturnDate { get; set; }
        [Header("Customer")]
        public string Customer { get; set; }
        [Header("Gr No.")]
        public string GrNo { get; set; }
        [Header("Stock Code")]
        public string StockCode { get; set; }
        [Header("Serial")]
        public string SerialNo { get; set; }
        [Header("Ret Act")]
        public string ReturnAction { get; set; }
        [Header("Prod Act")]
        public string ProductAction { get; set; }
        [Header("Cashier")]
        public string Cashier { get; set; }
        [Header("Authorizer")]
        public string Authorizer { get; set; }
    }
}
