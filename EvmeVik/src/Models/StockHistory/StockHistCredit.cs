/*
 * One row of the supcredits history list; each Header supplies a column caption for
 * Utility.GetHeaderDetails, and GetOutPutString prints Created as a date and UnitCost as currency.
 */
using System;
using EvmeVik.Models;
namespace EvmeVik.Models.StockHistory
{
    public class StockHistCredit
    {
        [Header("Created")]
        public DateTime Created { get; set; }
        [Header("Supplier")]
        public string Supplier { get; set; }
        [Header("NoteNo")]
        public string NoteNo { get; set; }
        [Header("Qty")]
        public int Qty { get; set; }
        [Header("Unit Cost")]
        public decimal UnitCost { get; set; }
        [Header("Authorizer")]
        public string Authorizer { get; set; }
    }
}
