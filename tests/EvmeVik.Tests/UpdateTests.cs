/*
 * Checks the price and status screens' own checks, the server's refusals passed on in toasts,
 * cancel, and a price typed with a dot under a dot-decimal culture. After any refusal the screen
 * must stay open and Globals must keep NG1001's price at 3999 and its holding at 5.
 */
using System.Globalization;
using EvmeVik.Droid;
using Xunit;

namespace EvmeVik.Tests
{
    /// <summary>The checks of the price and status screens, the server's refusals, and cancel.</summary>
    public class UpdateTests : AppTest
    {
        /// <summary>
        /// The screen refuses 0 itself, while 0,00 passes it and reaches BackOffice, whose refusal
        /// for a price not above 0 comes back in the toast.
        /// </summary>
        [Theory]
        [InlineData("0", "Wrong label", "Please enter a new retail price")]
        [InlineData("4000", " ", "Please enter a reason")]
        [InlineData("0,00", "Typo", "Unable to save price update: The retail price must be a number above 0.")]
        public void PriceChecksKeepThePrice(string price, string reason, string message)
        {
            Edit("action_stock_price");
            Phone.Type("newRrp", price);
            Phone.Type("txtReason", reason);
            Phone.Tap("btnSubmit");

            Assert.Equal(message, Toast);
            Assert.IsType<PriceUpdateActivity>(Phone.Top);
            Assert.Equal(3999m, Globals.MasterStockList.Find(i => i.StockCode == "NG1001").RetailPrice);
        }

        [Fact]
        public void PriceWithADecimalDotIsKeptOnADotLocalePhone()
        {
            // Set before Edit so the phone starts under en-US; the final assert shows 4199.50 was
            // read with the dot as decimal point.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Edit("action_stock_price");
            Phone.Type("newRrp", "4199.50");
            Phone.Type("txtReason", "Competitor price");
            Phone.Tap("btnSubmit");

            Assert.Equal("Price Updated", Toast);
            Assert.Equal(4199.50m, Globals.MasterStockList.Find(i => i.StockCode == "NG1001").RetailPrice);
        }

        [Theory]
        [InlineData(6, "0", "Damaged", "Please enter a qty.")]
        [InlineData(6, "two", "Damaged", "Please enter a qty.")]
        [InlineData(6, "6", "Damaged", "The qty is greater than the on hand qty, please correct.")]
        [InlineData(6, "1", "", "Please enter a reason")]
        [InlineData(1, "1", "Damaged", "Unable to save staus update: The new status is not valid for this item.")]
        public void StatusChecksKeepTheQty(int status, string qty, string reason, string message)
        {
            Edit("action_stock_status");
            Phone.Pick("spinFromStatus", status);
            Phone.Type("statusQty", qty);
            Phone.Type("status_Reason", reason);
            Phone.Tap("status_btnSave");

            Assert.Equal(message, Toast);
            Assert.IsType<StatusUpdateActivity>(Phone.Top);
            Assert.Equal(5, Globals.MasterStockList.Find(i => i.StockCode == "NG1001").StockHolding);
        }

        [Theory]
        [InlineData("action_stock_price", "btnCancel")]
        [InlineData("action_stock_status", "status_btnCancel")]
        public void CancelGoesBackUnchanged(string action, string cancel)
        {
            // Cancel must return to the detail screen with price and holding unchanged.
            Edit(action);
            Phone.Tap(cancel);

            Assert.Equal("Update Cancelled", Toast);
            Assert.Equal("R3\u00a0999,00", Text("retailprice"));
            Assert.Equal("5", Text("soh"));
        }
    }
}
