/*
 * Shows one stock item's details, found by the "barcode" extra, and links to the history, price
 * and status screens. OnCreate binds the views and wires the buttons. OnResume then calls
 * LoadData, so the lookup runs again each time the screen returns to the front, such as after
 * coming back from a price or status update. LoadData relies on btnscan, which
 * SetupButtonsAndActions sets in OnCreate before any OnResume. The item LoadData finds is kept in
 * a field, and the history and edit menus read its type and StockItemId from there.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using ZXing.Mobile;
using Android.Views;
using Android.Content;
using System.Linq;
using EvmeVik;
using System.Collections.Generic;
using Android.Graphics;
using EvmeVik.Models;

namespace EvmeVik.Droid
{
    [Activity(Theme = "@style/AppTheme")]
    public class StockDetailActivity : Activity
    {
        /// <summary>
        /// Bound once in ConfigureControls and filled again on every LoadData call.
        /// </summary>
        TextView stockCode, makeModel, fulldescription, category, stockType, stockStatus,
                 soh, unitCost, retailPrice, gp, catalogue, supplierSoh, purchDate, qrDate, warningText;

        LinearLayout cathead, warnings;

        ImageButton btnscan;

        /// <summary>
        /// Set by LoadData; it is null when the last lookup found no match.
        /// </summary>
        StockItem item;

        /// <summary>
        /// Kept across OnResume calls so that each reload searches for the same code.
        /// </summary>
        string barcode = string.Empty;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.StockDetailPage);

            // A missing extra becomes "Data not available.", which the next line tests, so a
            // missing extra starts the navigation page. LoadData still searches for that text and
            // shows the not-found path.
            barcode = Intent.GetStringExtra("barcode") ?? "Data not available.";

            if (barcode == "Data not available.")
            {
                // The navigation page is started but this activity is not finished, so OnCreate
                // goes on to bind its views.
                var intent = new Intent(this, typeof(CoreNaviPage));
                StartActivity(intent);
            }


            //Call ConfigureControls method to set textview controls
            ConfigureControls();

            //Call SetupButtonsAndActions method to set buttons
            SetupButtonsAndActions();
        }

        void LoadData(string barcode)
        {
            // A code matches either the stock code exactly or the SKU code after trimming. The
            // first match in list order wins, and an item with a null SKU code can match only on
            // its stock code.
            item = Globals.MasterStockList.FirstOrDefault(i => i.StockCode == barcode || (i.SkuCode != null && i.SkuCode.Trim() == barcode));

            if (item == null)
            {
                RunOnUiThread(() => { Toast.MakeText(this, "Unable to find barcode in store set.", ToastLength.Short).Show(); });
                // The scan handler starts the navigation page with AutoScan set and finishes this
                // activity, so a failed lookup sends the user back there.
                btnscan.CallOnClick();
                return;
            }

            stockCode.Text = item.StockCode;
            var make = Globals.Makes.FirstOrDefault(i => i.Id == item.MakeId);
            // If no make matches, the text starts with a space followed by the model.
            makeModel.Text = $"{make?.Description} {item.Model}";
            fulldescription.Text = item.Description;
            // A type id with no matching category shows a single space.
            category.Text = Globals.MasterCategories.FirstOrDefault(i => i.TypeId == item.TypeId)?.Composite ?? " ";
            // Enum.GetName returns null for an id that has no named member.
            stockType.Text = Enum.GetName(typeof(ItemStockTypeE), item.ItemStockTypeId);
            stockStatus.Text = Enum.GetName(typeof(StockHoldingGroupE), item.StockHoldingGroupId);
            soh.Text = item.StockHolding.ToString();
            unitCost.Text = $"{item.UnitCost:C}";
            retailPrice.Text = $"{item.RetailPrice:C}";
            // Margin is (retail − cost) ÷ retail, shown as a percent. Example: retail 100 and cost
            // 60 give 40 ÷ 100 = 0.4, which shows as 40.00% in the current culture's format. A
            // retail price of zero or less shows 0, so no division by zero happens.
            gp.Text = $" {(item.RetailPrice > 0 ? (item.RetailPrice - item.UnitCost) / item.RetailPrice : 0):P}";

            //if serv/fees/rebate/freight then hide the supplier catalogue header
            if (item.ItemStockTypeId != (int)ItemStockTypeE.NewGoods)
            {
                // Invisible, unlike Gone, keeps the header's space in the layout.
                cathead.Visibility = ViewStates.Invisible;
            }
            else
            {
                cathead.Visibility = ViewStates.Visible;
                catalogue.Text = Enum.GetName(typeof(ProductCatalogueStatusE), item.CatalogueStatusId);
                supplierSoh.Text = item.SupplierHolding.ToString();
            }

            // A null date interpolates as empty text, so the field shows blank.
            purchDate.Text = $"{item.PurchaseDate:dd MMMM yyyy}";
            qrDate.Text = $"{item.QrReleaseDate:dd MMMM yyyy}";

            // Only items that are not new goods get the age check. A null PurchaseDate gives a
            // null comparison, which counts as false. Example: an item bought 120 days ago gives
            // -120 days, which is below -90, so the "Stock Age" warning shows.
            var stockAge = item.ItemStockTypeId != (int)ItemStockTypeE.NewGoods ? item.PurchaseDate?.Subtract(DateTime.Now).Days < -90 : false;
            if (stockAge || item.IsDeadStock)
            {
                warnings.Visibility = ViewStates.Visible;
                warningText.Visibility = ViewStates.Visible;
                // Each label is added only when its own test holds.
                warningText.Text = $"{(stockAge ? "Stock Age" : "")}" + $"{(item.IsDeadStock ? "Dead Stock" : "")}";
            }
            else
            {
                // Both the container and the text are hidden, so a warning from an earlier load
                // does not linger after a reload.
                warnings.Visibility = ViewStates.Invisible;
                warningText.Visibility = ViewStates.Invisible;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // MainActivity is started when there is no user token, yet LoadData below still runs
            // on this activity.
            if (Globals.UserToken == null)
            {
                var intent = new Intent(this, typeof(MainActivity));
                StartActivity(intent);
            }

            LoadData(barcode);
        }

        /// <summary>
        /// Must run after SetContentView, because FindViewById searches the inflated layout and
        /// LoadData writes into these views without null checks.
        /// </summary>
        private void ConfigureControls()
        {
            // Get controls
            stockCode = FindViewById<TextView>(Resource.Id.stockcode);
            makeModel = FindViewById<TextView>(Resource.Id.makemodel);
            fulldescription = FindViewById<TextView>(Resource.Id.fulldescription);
            category = FindViewById<TextView>(Resource.Id.category);
            stockType = FindViewById<TextView>(Resource.Id.stocktype);
            stockStatus = FindViewById<TextView>(Resource.Id.stockstatus);
            soh = FindViewById<TextView>(Resource.Id.soh);

            unitCost = FindViewById<TextView>(Resource.Id.unitcost);
            retailPrice = FindViewById<TextView>(Resource.Id.retailprice);
            gp = FindViewById<TextView>(Resource.Id.gp);

            cathead = FindViewById<LinearLayout>(Resource.Id.cathead);
            catalogue = FindViewById<TextView>(Resource.Id.catalogue);
            supplierSoh = FindViewById<TextView>(Resource.Id.suppliersoh);

            purchDate = FindViewById<TextView>(Resource.Id.purchasedate);
            qrDate = FindViewById<TextView>(Resource.Id.qrdate);

            warnings = FindViewById<LinearLayout>(Resource.Id.warning);
            warningText = FindViewById<TextView>(Resource.Id.warningtext);

            // The asset font is applied only to the code, make/model and description views.
            var fontFace = Typeface.CreateFromAsset(Assets, "Roboto-Regular.ttf");
            stockCode.Typeface = fontFace;
            makeModel.Typeface = fontFace;
            fulldescription.Typeface = fontFace;
        }

        private void SetupButtonsAndActions()
        {
            ImageButton btnnavi = FindViewById<ImageButton>(Resource.Id.btnnavi);
            btnscan = FindViewById<ImageButton>(Resource.Id.btnscan);
            ImageButton btnhistory = FindViewById<ImageButton>(Resource.Id.btnhistory);
            ImageButton btnedit = FindViewById<ImageButton>(Resource.Id.btnedit);

            // Finishing removes this page from the back stack, so pressing back on the navigation
            // page does not return here.
            btnnavi.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(CoreNaviPage));
                StartActivity(intent);

                Finish();
            };

            // Sets AutoScan to true for the navigation page to read. LoadData also triggers this
            // handler when a lookup fails.
            btnscan.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(CoreNaviPage));
                intent.PutExtra("AutoScan", true);
                StartActivity(intent);

                Finish();
            };

            //show our history menu from the floating button
            btnhistory.Click += (sender, e) =>
            {
                // The menu and its id-to-function map are rebuilt on every tap, and the visibility
                // rules below read the current item's type.
                PopupMenu menu = new PopupMenu(this, btnhistory);
                //add the resource file
                menu.Inflate(Resource.Menu.historyMenu);

                //dictionary to pair our menu Ids with our enum for easy hand off to history activity
                Dictionary<int, HistoryDetailSwitchE> historyFunc = new Dictionary<int, HistoryDetailSwitchE>
                {
                    {Resource.Id.action_hist_purch, HistoryDetailSwitchE.Purchases },
                    {Resource.Id.action_hist_sales , HistoryDetailSwitchE.Sales },
                    {Resource.Id.action_hist_laybye, HistoryDetailSwitchE.LayBye },
                    {Resource.Id.action_hist_returns, HistoryDetailSwitchE.Returns },
                    {Resource.Id.action_hist_movement, HistoryDetailSwitchE.Movement },
                    {Resource.Id.action_hist_Price, HistoryDetailSwitchE.Price },
                    {Resource.Id.action_hist_cost, HistoryDetailSwitchE.Cost },
                    {Resource.Id.action_hist_quar, HistoryDetailSwitchE.Quarinteen },
                    {Resource.Id.action_hist_SSB, HistoryDetailSwitchE.SSB },
                    {Resource.Id.action_hist_credits, HistoryDetailSwitchE.Credits }
                };

                // Credit history applies only to new goods, and quarantine history only to items
                // that are not new goods.
                if (item.ItemStockTypeId != (int)ItemStockTypeE.NewGoods)
                {
                    menu.Menu.FindItem(Resource.Id.action_hist_credits).SetVisible(false);
                }
                else
                {
                    menu.Menu.FindItem(Resource.Id.action_hist_quar).SetVisible(false);
                }

                // The SSB entry is offered only for SSB items.
                if (item.ItemStockTypeId != (int)ItemStockTypeE.Ssb)
                {
                    menu.Menu.FindItem(Resource.Id.action_hist_SSB).SetVisible(false);
                }

                // The chosen function is passed as an int and the item as its StockItemId. This
                // activity stays open, so going back returns here and OnResume reloads the item.
                menu.MenuItemClick += (senderm, eMenu) =>
                {
                    var intent = new Intent(this, typeof(StockHistory));
                    // Every id in historyMenu must have an entry here, or the indexer throws
                    // KeyNotFoundException.
                    intent.PutExtra("function", (int)historyFunc[eMenu.Item.ItemId]);
                    intent.PutExtra("stockItemId", item.StockItemId);
                    StartActivity(intent);
                };

                menu.Show();
            };

            btnedit.Click += (sender, e) =>
            {
                // Built fresh on every tap. This activity is not finished when an update screen
                // opens, so on return OnResume shows the item's refreshed values.
                PopupMenu menu = new PopupMenu(this, btnedit);
                menu.Inflate(Resource.Menu.stockfunction);
                menu.MenuItemClick += (senderm, eMenu) =>
                {
                    // Any item other than action_stock_price opens the status screen.
                    var intent = new Intent(this, (eMenu.Item.ItemId == Resource.Id.action_stock_price ? typeof(PriceUpdateActivity) : typeof(StatusUpdateActivity)));
                    intent.PutExtra("stockItemId", item.StockItemId);
                    StartActivity(intent);
                };
                menu.Show();
            };

        }
    }
}
