/*
 * Lets the user pick a stock type, holding group and category, then filters the shared master
 * stock list into a temporary stock-take list held in Globals.TmpStockTakeList. It then starts a
 * continuous barcode scan with a custom overlay. Each scan that matches an item in that list
 * stamps the item and updates the overlay's progress text. Overlay buttons open lists of scanned
 * or unscanned items, or go back to the navigation page. The list is reset when the activity is
 * created and rebuilt on each begin tap. A small dialog fragment records a yes or cancel answer.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvmeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing.Mobile;

namespace EvmeVik.Droid
{
    [Activity(Label = "EvmeVik", Theme = "@android:style/Theme.Black.NoTitleBar")]

    public class StockTakeSelection : Activity
    {
        /// <summary>
        /// Begin button field; the click handler is wired to a local button looked up in OnCreate
        /// instead.
        /// </summary>
        Button btnStart;
        /// <summary>
        /// Progress label on the scan overlay; it is set only once scanning begins, and
        /// HandleScanResult writes to it afterwards.
        /// </summary>
        TextView stoProgress;
        /// <summary>
        /// Replaced with a new scanner on every begin tap; the overlay's close button cancels
        /// whichever scanner is current.
        /// </summary>
        public MobileBarcodeScanner scanner;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Clears any list left from an earlier stock take, so none exists until the user
            // begins a new one.
            Globals.TmpStockTakeList = null;
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.StockTakeSelection);

            var stockTakeType = Intent.GetStringExtra("stockTakeType");

            var txt = FindViewById<TextView>(Resource.Id.header_text);

            // Any other extra value, or none, leaves the header text from the layout.
            if (stockTakeType == "high")
            {
                txt.Text = "High Value Check.";
            }


            var spinnerType = FindViewById<Spinner>(Resource.Id.SpinnerShow);
            var spinnerStatus = FindViewById<Spinner>(Resource.Id.SelectStatus);
            var spinnerCat = FindViewById<Spinner>(Resource.Id.Category);



            // The first two spinners show enum names so that the chosen text can be parsed back
            // with Enum.TryParse; the category strings must match the switch cases exactly.
            var spinnerArrayAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, Enum.GetNames(typeof(ItemStockTypeE)));
            var spinnerStatusAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, Enum.GetNames(typeof(StockHoldingGroupE)));
            var CategoryAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, new[] { "Gold", "Laptops", "Phones", "Tablets" });

            spinnerArrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerType.Adapter = spinnerArrayAdapter;

            spinnerStatusAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerStatus.Adapter = spinnerStatusAdapter;

            CategoryAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerCat.Adapter = CategoryAdapter;

            var btnBegintakeStock = FindViewById<Button>(Resource.Id.BtnBegintakeStock);

            btnBegintakeStock.Click += (sender, e) =>
            {
                var selectedType = spinnerType.GetItemAtPosition(spinnerType.SelectedItemPosition).ToString();
                var conditions = spinnerStatus.GetItemAtPosition(spinnerStatus.SelectedItemPosition).ToString();
                var category = spinnerCat.GetItemAtPosition(spinnerCat.SelectedItemPosition).ToString();
                // These starting values are overwritten by TryParse; if either parse fails, the
                // handler ends without any message.
                var statusType = ItemStockTypeE.Outright;
                var checkStatus = StockHoldingGroupE.RetailFloor;
                if (!Enum.TryParse(selectedType, out statusType)) return;
                if (!Enum.TryParse(conditions, out checkStatus)) return;
                List<long> CatTypeId = null;
                int DivisionId = 0;
                // Gold filters by division (every category with DivisionId 25) instead of type
                // IDs; the other categories pick their type IDs by whether the stock type is
                // Outright. A category not listed here would leave CatTypeId null, and the
                // Contains call below would throw.
                switch (category)
                {
                    case "Gold":
                        DivisionId = 25;
                        break;
                    case "Laptops":
                        CatTypeId = new List<long>() { statusType == ItemStockTypeE.Outright ? 2831 : 1360 };
                        break;
                    case "Phones":
                        CatTypeId =
                            statusType == ItemStockTypeE.Outright
                            ? new List<long>() { 2421, 2898, 2899, 2900, 2901, 2965, 2879, 2893, 2894, 2896, 2897, 2830, 2836, 2837, 2838, 2866, 2810, 2811, 2812 }
                            : new List<long>() { 1161 };
                        break;
                    case "Tablets":
                        CatTypeId =
                               statusType == ItemStockTypeE.Outright
                               ? new List<long>() { 1583, 1859, 1860, 1861, 1862, 2399, 2790 }
                               : new List<long>() { 1161 };
                        break;
                }

                // A zero DivisionId selects the type-ID filter. For example, Laptops with Outright
                // keeps items whose stock type and holding group match the spinners and whose
                // TypeId is 2831. The Gold branch instead keeps items whose TypeId belongs to any
                // category with DivisionId 25, rebuilding that TypeId list for each stock item
                // tested.
                var itemList = DivisionId == 0 
                                ? Globals.MasterStockList.Where(i => i.ItemStockTypeId == (int)statusType && i.StockHoldingGroupId == (int)checkStatus && CatTypeId.Contains(i.TypeId)).ToList() 
                                : Globals.MasterStockList.Where(i => i.ItemStockTypeId == (int)statusType && i.StockHoldingGroupId == (int)checkStatus && Globals.MasterCategories.Where(z => z.DivisionId == 25).Select(z => z.TypeId).ToList().Contains(i.TypeId)).ToList();

                // An empty selection shows a toast and leaves before a scanner is made; the return
                // inside the lambda only ends the toast callback.
                if (!itemList.Any())
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "No stock found for selection, please try again.", ToastLength.Long).Show();
                        return;
                    });
                    return;
                }

                // Each matching master item is wrapped in a StockTakeItem; scans stamp these
                // wrappers, and the scanned and unscanned views are opened from this list.
                Globals.TmpStockTakeList = itemList.Select(i => new StockTakeItem(i)).ToList();

                scanner = new MobileBarcodeScanner();
                scanner.UseCustomOverlay = true;
                //Inflate our custom overlay from a resource layout
                var customOverlay = LayoutInflater.FromContext(this).Inflate(Resource.Layout.Overlay, null);

                var close = customOverlay.FindViewById<ImageButton>(Resource.Id.closeButton1);
                var viewScanned = customOverlay.FindViewById<ImageButton>(Resource.Id.viewScanned);
                var viewNotScanned = customOverlay.FindViewById<ImageButton>(Resource.Id.viewNotScanned);
                var Complete = customOverlay.FindViewById<ImageButton>(Resource.Id.Complete);

                viewScanned.Click += ViewScanned_Click;
                viewNotScanned.Click += ViewNotScanned_Click;
                Complete.Click += Complete_Click;

                stoProgress = customOverlay.FindViewById<TextView>(Resource.Id.txtScanProgress);
                var total = Globals.TmpStockTakeList.Count();
                // With 12 matching items this reads "0 of 12 items found."
                stoProgress.Text = string.Format("0 of {0} items found.", total);

                close.Click += (sd, ew) => {
                    scanner.Cancel();
                };

                MobileBarcodeScanningOptions options = new MobileBarcodeScanningOptions();

                //We set the custom overlay here. we can also just use the DefaultOverlayTopText
                //and DefaultOverlayBottomText
                scanner.CustomOverlay = customOverlay;

                //Start scanning
                scanner.ScanContinuously(this, options, (result) => HandleScanResult(result));
            };
        }

        /// <summary>
        /// Opens the navigation page and shows the completion toast; it does not stop the scanner
        /// or touch the stock-take list.
        /// </summary>
        private void Complete_Click(object sender, EventArgs e)
        {
            var msg = "Stock Take Complete, data saved to MelteRex.";
            var i = new Intent(this, typeof(CoreNaviPage));
            StartActivity(i);
            RunOnUiThread(() => Toast.MakeText(this, msg, ToastLength.Long).Show());
        }

        /// <summary>
        /// Opens the list view with "Notscanned"; the receiving activity gets this exact string.
        /// </summary>
        private void ViewNotScanned_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(this, typeof(StockTakeListActivity));
            i.PutExtra("ItemType", "Notscanned");
            StartActivity(i);
        }

        /// <summary>
        /// Same as the unscanned view, but passes "scanned".
        /// </summary>
        private void ViewScanned_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(this, typeof(StockTakeListActivity));
            i.PutExtra("ItemType", "scanned");
            StartActivity(i);
        }

        /// <summary>
        /// Called by the scanner for every result. UI work is posted with RunOnUiThread because the
        /// callback may arrive off the UI thread. A null result or empty text counts as a cancel
        /// and returns to the navigation page.
        /// </summary>
        void HandleScanResult(ZXing.Result result)
        {
            string msg = "";

            if (result != null && !string.IsNullOrEmpty(result.Text))
            {
                // Matches on either stock code or SKU code, and the first match wins. Scanning the
                // same item again only refreshes its timestamp, so the found count does not rise.
                var stockTakeItem = Globals.TmpStockTakeList.FirstOrDefault(i => i.StockCode == result.Text || i.SkuCode == result.Text);
                if (stockTakeItem == null)
                {
                    msg = "Unable to find barcode set.";
                }
                else
                {
                    stockTakeItem.Scanned = DateTime.Now;
                    msg = stockTakeItem.StockCode + " scanned successfully";

                    // Both counts are taken before posting, so the label shows the numbers at this
                    // scan, e.g. "3 of 12 items found."
                    var totalItems = Globals.TmpStockTakeList.Count();
                    var itemsScanned = Globals.TmpStockTakeList.Count(i => i.Scanned != null);
                    RunOnUiThread(() =>
                    {
                        stoProgress.Text = string.Format("{0} of {1} items found.", itemsScanned, totalItems);
                    });
                }
            }
            else {
                msg = "Scanning Canceled!";
                var intent = new Intent(this, typeof(CoreNaviPage));
                StartActivity(intent);
            }

            // One toast per result, whether it is a success, an unknown barcode or a cancel.
            RunOnUiThread(() => Toast.MakeText(this, msg, ToastLength.Short).Show());
        }


        /// <summary>
        /// Empties the shared stock-take list and then drops the reference to it.
        /// </summary>
        private void onStop()
        {
            Globals.TmpStockTakeList.Clear();
            Globals.TmpStockTakeList = null;
        }
    }

    /// <summary>
    /// Shows Message with Yes and Cancel buttons; Result becomes true on Yes and false on Cancel.
    /// Set Message before the dialog is shown, because the builder reads it when the dialog is
    /// created.
    /// </summary>
    public class YesNoDialogue : DialogFragment
    {
        public string Message { get; set; }
        public bool Result { get; set; }

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            // Activity here is the fragment's host activity, used as the dialog's context.
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetMessage(Message);
            builder.SetPositiveButton("Yes", (sender, e) =>
            {
                this.Result = true;
                this.Dialog.Dismiss();
            });
            builder.SetNegativeButton(Android.Resource.String.Cancel, (sender, e) =>
            {
                this.Result = false;
                this.Dialog.Dismiss();
            });
            return builder.Create();
        }

    }

}
