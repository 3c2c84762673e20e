/*
 * One row of the newPurch history list. GpPerc is the only name here containing "Perc", so
 * GetOutPutString divides it by 100 and prints a percentage (25 shows as 25%); UnitPrice and RRP
 * print as currency.
 */
using System;

namespace EvmeVik.Models.StockHistory
{
    public class StockHistNewPurch
    {
        [Header("Purchased")]
        public DateTime Purchased { get; set; }
        [Header("Supplier")]
        public string Supplier { get; set; }
        [Header("Inv No")]
        public string InvNo { get; set; }
        [Header("Qty")]
        public int Qty { get; set; }
        [Header("Unit Price")]
        public decimal UnitPrice { get; set; }
        [Header("RRP")]
        public decimal RRP { get; set; }
        [Header("GP%")]
        public decimal GpPerc { get; set; }
        [Header("Authorizer")]
        public string Authorizer { get; set; }
    }
}
