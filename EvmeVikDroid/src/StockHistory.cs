/*
 * Shows one kind of history for a stock item as a table built at run time. OnCreate reads an item
 * id and a HistoryDetailSwitchE value from the intent, finds the item in Globals.MasterStockList,
 * and then awaits InitTable. InitTable calls GetData, which picks and calls the matching
 * RestClient endpoint, and then reads the result's properties through Utility.GetHeaderDetails to
 * write a header row and the data rows. The button handlers are attached only after the table has
 * loaded. Picking another history or an edit action starts a new activity and finishes this one,
 * so history screens replace each other instead of stacking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvmeVik.Models.StockHistory;
using static Android.Widget.AdapterView;

namespace EvmeVik.Droid
{
    [Activity(Theme = "@style/AppTheme")]
    public class StockHistory : Activity
    {
        /// <summary>
        /// Found in OnCreate; GetData and the menu handlers read its type and StockItemId.
        /// </summary>
        private Models.StockItem queryItem;

        private ImageButton btnscan;

        /// <summary>
        /// Chooses the endpoint in GetData and names the screen title.
        /// </summary>
        private HistoryDetailSwitchE function;

        /// <summary>
        /// Being async void lets OnCreate await the load. Android gets control back at the first
        /// await, and the rest, including the button setup, runs later on the UI thread.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.HistoryPage);

            

            // Missing extras default to 0. A missing function becomes the enum member whose value
            // is 0, and a missing id matches only an item whose StockItemId is 0.
            long itemId = Intent.GetLongExtra("stockItemId", 0);
            function = (HistoryDetailSwitchE)Intent.GetIntExtra("function", 0);
            queryItem = Globals.MasterStockList.FirstOrDefault(i => i.StockItemId == itemId);
            TextView barcode = FindViewById<TextView>(Resource.Id.barcode);
            // The title names the enum member, for example "Stock Query (Sales)" for Sales.
            FindViewById<TextView>(Resource.Id.tt_history).Text = $"Stock Query ({Enum.GetName(typeof(HistoryDetailSwitchE), function)})";

            var fontFace = Typeface.CreateFromAsset(Assets, "Roboto-Regular.ttf");
            barcode.Typeface = fontFace;
            barcode.Text = queryItem.StockCode;

            await InitTable();

            // Runs only after InitTable finishes, so the buttons have no handlers while the data
            // is loading.
            SetupButtonsAndActions();
        }

        private void SetupButtonsAndActions()
        {
            ImageButton btnnavi = FindViewById<ImageButton>(Resource.Id.btnnavi);
            btnscan = FindViewById<ImageButton>(Resource.Id.btnscan);
            ImageButton btnhistory = FindViewById<ImageButton>(Resource.Id.btnhistory);
            ImageButton btnedit = FindViewById<ImageButton>(Resource.Id.btnedit);

            btnnavi.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(CoreNaviPage));
                StartActivity(intent);
                Finish();
            };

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
                PopupMenu menu = new PopupMenu(this, btnhistory);
                //add the resource file
                menu.Inflate(Resource.Menu.historyMenu);

                //dictionary to pair our menu Ids with our enum for easy hand off to history activity
                Dictionary<int, HistoryDetailSwitchE> historyFunc = new Dictionary<int, HistoryDetailSwitchE>
                {
                    { Resource.Id.action_hist_purch, HistoryDetailSwitchE.Purchases },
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

                // Same rules as the detail page: credits are shown only for new goods, quarantine
                // only for other types, and SSB only for SSB items.
                if (queryItem.ItemStockTypeId != (int)ItemStockTypeE.NewGoods)
                {
                    menu.Menu.FindItem(Resource.Id.action_hist_credits).SetVisible(false);
                }
                else
                {
                    menu.Menu.FindItem(Resource.Id.action_hist_quar).SetVisible(false);
                }

                if (queryItem.ItemStockTypeId != (int)ItemStockTypeE.Ssb)
                {
                    menu.Menu.FindItem(Resource.Id.action_hist_SSB).SetVisible(false);
                }

                // The new StockHistory gets the same item and the chosen function, and this one
                // finishes, so back skips all the history screens.
                menu.MenuItemClick += (senderm, eMenu) =>
                {
                    //run our new history activity with new query info
                    var intent = new Intent(this, typeof(StockHistory));
                    // Every id in historyMenu must be a key of historyFunc, or this lookup throws
                    // KeyNotFoundException.
                    intent.PutExtra("function", (int)historyFunc[eMenu.Item.ItemId]);
                    intent.PutExtra("stockItemId", queryItem.StockItemId);
                    StartActivity(intent);

                    //kill the current one
                    Finish();
                };

                menu.Show();
            };


            btnedit.Click += (sender, e) =>
            {
                PopupMenu menu = new PopupMenu(this, btnedit);
                menu.Inflate(Resource.Menu.stockfunction);
                menu.MenuItemClick += (senderm, eMenu) =>
                {
                    // Any item other than action_stock_price opens the status screen. This screen
                    // finishes, so returning from the update does not come back here.
                    var intent = new Intent(this, (eMenu.Item.ItemId == Resource.Id.action_stock_price ? typeof(PriceUpdateActivity) : typeof(StatusUpdateActivity)));
                    intent.PutExtra("stockItemId", queryItem.StockItemId);
                    StartActivity(intent);

                    //kill the current one
                    Finish();
                };
                menu.Show();
            };

        }

        public async Task InitTable()
        {
            TableLayout stk = (TableLayout)FindViewById(Resource.Id.table_main);


            // The header row is added to the table only after the data is known to be non-empty.
            TableRow tbrow0 = new TableRow(this);
            List<object> lst = null;

            // This await does not use ConfigureAwait(false), so InitTable resumes on the UI
            // context and builds its views there, even though the awaits inside GetData use
            // ConfigureAwait(false).
            var wipData = await GetData();
            // Null only when a call succeeded with a null result. Failed calls come back as an
            // empty list.
            if (wipData == null)
            {
                //show no results
                return;
            }

            List<Tuple<string, PropertyInfo>> definition;
            // A generic list is shown as one row per element, and any other object as a single row
            // of its own properties. Example: a list of 3 records gives a header row and 3 data
            // rows.
            if (wipData is System.Collections.IList && wipData.GetType().IsGenericType)
            {
                // The as-cast to IEnumerable<object> works for lists of reference-type elements
                // through interface covariance.
                lst = (wipData as IEnumerable<object>).ToList();
                // An empty list, which includes the one GetData returns on failure, leaves the
                // table without even a header row.
                if (lst.Any())
                {
                    var firstItem = lst.First();
                    // Columns come from the first element's type, so every element must share that
                    // type's properties; PropertyInfo.GetValue throws on an object of an unrelated
                    // type.
                    definition = EvmeVik.Utility.GetHeaderDetails(firstItem.GetType());
                }
                else
                {
                    //show no results
                    return;
                }
            }
            else
            {
                definition = EvmeVik.Utility.GetHeaderDetails(wipData.GetType());
            }

            // Item1 is the header text and Item2 the property that fills the column, so header and
            // data cells line up by their position in definition.
            foreach (var header in definition)
            {
                TextView textView = new TextView(this);
                textView.Text = $" {header.Item1} ";
                textView.SetTextColor(Android.Graphics.Color.White);
                tbrow0.AddView(textView);
            }
            stk.AddView(tbrow0);

            if (lst == null)
            {
                TableRow tablerow = new TableRow(this);
                foreach (var definitionItem in definition)
                {
                    var textView = new TextView(this);
                    textView.Text = EvmeVik.Utility.GetOutPutString(definitionItem.Item2.GetValue(wipData), definitionItem.Item2);
                    textView.SetTextColor(Color.White);
                    textView.Gravity = GravityFlags.Center;
                    // SetMaxWidth is in pixels, so longer values wrap within 200 pixels.
                    textView.SetMaxWidth(200);
                    tablerow.AddView(textView);
                }

                stk.AddView(tablerow);
            }
            else
            {
                foreach (var item in lst)
                {
                    TableRow tablerow = new TableRow(this);
                    foreach (var definitionItem in definition)
                    {
                        var textView = new TextView(this);
                        textView.Text = EvmeVik.Utility.GetOutPutString(definitionItem.Item2.GetValue(item), definitionItem.Item2);
                        textView.SetTextColor(Color.White);
                        textView.Gravity = GravityFlags.Center;
                        textView.SetMaxWidth(200);
                        tablerow.AddView(textView);
                    }

                    stk.AddView(tablerow);
                }
            }
        }

        /// <summary>
        /// Returns the CallResult of the endpoint chosen by function. A failed call, or a function
        /// with no case, falls through to the empty list, which InitTable shows as no results.
        /// </summary>
        private async Task<object> GetData()
        {
            var lst = new List<object>();

            // A new client is created for each load.
            RestClient client = new RestClient();

            switch (function)
            {
                case HistoryDetailSwitchE.Purchases:
                    // The Purchases choice calls a different endpoint depending on whether
                    // the item is new goods.
                    if (queryItem.ItemStockTypeId == (int)ItemStockTypeE.NewGoods)
                    {
                        // ConfigureAwait(false) lets the rest of this method run off the UI
                        // thread, which is possible because it touches no views.
                        var result = await client.GetStockHistNewPurchAsync(queryItem.StockItemId).ConfigureAwait(false);
                        if (result.Success)
                        {
                            return result.CallResult;
                        }
                    }
                    else
                    {

                        var result2 = await client.GetStockHistSecondPurchAsync(queryItem.StockItemId).ConfigureAwait(false);
                        if (result2.Success)
                        {
                            return result2.CallResult;
                        }
                    }

                    break;
                case HistoryDetailSwitchE.Sales:
                    var resultSales = await client.GetStockHistSalesAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultSales.Success)
                    {
                        return resultSales.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.LayBye:
                    var resultLaybye = await client.GetStockHistLaybyeAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultLaybye.Success)
                    {
                        return resultLaybye.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.Returns:
                    var resultReturns = await client.GetStockHistReturnsAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultReturns.Success)
                    {
                        return resultReturns.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.Movement:
                    var resultMove = await client.GetStockHistMovementAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultMove.Success)
                    {
                        return resultMove.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.Price:
                    var resultPrice = await client.GetStockHistPriceAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultPrice.Success)
                    {
                        return resultPrice.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.Cost:
                    var resultCost = await client.GetStockCostHistAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultCost.Success)
                    {
                        return resultCost.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.Quarinteen:
                    var resultQuar = await client.GetStockHistQuarAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultQuar.Success)
                    {
                        return resultQuar.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.SSB:
                    var resultssb = await client.GetStockhistSSBAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultssb.Success)
                    {
                        return resultssb.CallResult;
                    }
                    break;
                case HistoryDetailSwitchE.Credits:
                    var resultCredit = await client.GetStockHistCreditsAsync(queryItem.StockItemId).ConfigureAwait(false);
                    if (resultCredit.Success)
                    {
                        return resultCredit.CallResult;
                    }
                    break;
                default:
                    break;
            }

            return lst;
        }
    }
}
