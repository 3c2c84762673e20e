/*
 * Moves a quantity of one stock item from its current holding group to a status chosen from a
 * spinner. OnCreate finds the item in Globals.MasterStockList by the "stockItemId" extra and wires
 * the save and cancel buttons. Save checks the chosen status, the quantity and the reason, then
 * calls RestClient.UpdateStatus, and on success lowers the item's StockHolding and closes the
 * screen. SetupButtonsAndActions wires the navigation bar: home, new scan, history and edit. Each
 * of these starts another activity and finishes this one. The item must already be in the master
 * list, since queryItem is used without a null check.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using EvmeVik.Models;
using System.Collections.Generic;
using EvmeVik;
using System.Linq;

namespace EvmeVik.Droid
{
	[Activity (Theme ="@style/AppTheme")]
	public class StatusUpdateActivity : Activity
	{
		/// <summary>
		/// Item being edited; save uses its current group id and its StockHolding for the quantity
		/// limit, and lowers that StockHolding after a successful update.
		/// </summary>
		private StockItem queryItem;
		private ImageButton btnscan;
		private Button btnSave;
		private Button btnCancel;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.StatusUpdate);

			// If the extra is absent this gives 0, so the lookup then matches only an item whose
			// id is 0.
			long itemId = Intent.GetLongExtra ("stockItemId", 0);

			queryItem = Globals.MasterStockList.FirstOrDefault (i => i.StockItemId == itemId);
			TextView main_code = FindViewById<TextView> (Resource.Id.hist_stockCode);
			TextView main_description = FindViewById<TextView> (Resource.Id.hist_header);
			// Loaded from the app's assets each time the screen opens; only the stock code view
			// uses it.
			Typeface tf = Typeface.CreateFromAsset (this.Assets, "Roboto-Regular.ttf");
			main_code.Typeface = tf;
			main_code.Text = queryItem.StockCode;

			SetupButtonsAndActions ();

			var spinnerStat = FindViewById<Spinner> (Resource.Id.spinFromStatus);
			// GetNames is Enum.GetNames reached through the enum type, so the spinner shows the
			// enum's names in the order of their underlying values.
			var adapter = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, StockHoldingGroupE.GetNames(typeof(StockHoldingGroupE)));

			adapter.SetDropDownViewResource (Android.Resource.Layout.SimpleSpinnerDropDownItem);
			spinnerStat.Adapter = adapter;
			TextView numQty = FindViewById<TextView> (Resource.Id.statusQty);
			TextView txtReason = FindViewById<TextView> (Resource.Id.status_Reason);

			Button btnSav = FindViewById<Button> (Resource.Id.status_btnSave);
			Button btnCan = FindViewById<Button> (Resource.Id.status_btnCancel);
			btnSav.Click += async delegate 
				{
					// Reads the text of the selected entry, which is one of the enum names, for
					// the parse below.
					string selectedStat = spinnerStat.GetItemAtPosition (spinnerStat.SelectedItemPosition).ToString ();
					StockHoldingGroupE toStatus = StockHoldingGroupE.RetailFloor;
					// The spinner lists the enum's own names, so the parse only fails if the list
					// and the enum drift apart; the RetailFloor default is then replaced.
					if (!Enum.TryParse<StockHoldingGroupE> (selectedStat, out toStatus)) {
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, "Please enter a new retail price", ToastLength.Long).Show();

							});
						return;
					}
					// Only an empty entry, one that is not a whole number or the exact text "0" is
					// rejected here; "00" or a negative number gets past this check.
					if(string.IsNullOrWhiteSpace(numQty.Text) || numQty.Text == "0" || !int.TryParse(numQty.Text, out _)){
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, "Please enter a qty.", ToastLength.Long).Show();

							});
						return;
					}
					// Compares against the quantity held when this screen was opened, not a fresh
					// server value.
					if(Convert.ToInt32(numQty.Text) > queryItem.StockHolding){
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, "The qty is greater than the on hand qty, please correct.", ToastLength.Long).Show();

							});
						return;
					}
					if(string.IsNullOrWhiteSpace(txtReason.Text)){
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, "Please enter a reason", ToastLength.Long).Show();

							});
						return;
					}

					RestClient caller = new RestClient();
					// Sends the user, the item, its current group as the source, the chosen
					// group's numeric value as the target, the quantity and the reason.
					BasicCallResult res = await caller.UpdateStatus(Globals.UserToken.SystemUserId, queryItem.StockItemId, queryItem.StockHoldingGroupId, (int)toStatus, Convert.ToInt32(numQty.Text), txtReason.Text);
					// On failure the server's reason is shown, the cached item is left unchanged
					// and the screen stays open so the user can retry.
					if (!res.Success)
					{
						RunOnUiThread(() =>
							{
								Toast.MakeText(this, string.Format("Unable to save staus update: {0}", res.Reason), ToastLength.Long).Show();

							});
						return;
					}

					// Mirrors the move in the cached item, e.g. a holding of 5 with a quantity of
					// 3 becomes 2.
					queryItem.StockHolding = queryItem.StockHolding - Convert.ToInt32(numQty.Text);

					RunOnUiThread(() =>
						{
							Toast.MakeText(this, "Status Updated", ToastLength.Long).Show();

						});
					Finish();
				};

			// Leaves without calling the server; the inputs are discarded.
			btnCan.Click += delegate {
				RunOnUiThread(() =>
					{
						Toast.MakeText(this, "Update Cancelled", ToastLength.Long).Show();

					});
				Finish();
			};
		}

		private void SetupButtonsAndActions ()
		{
			ImageButton btnMain = FindViewById<ImageButton> (Resource.Id.btnMain);
			btnscan = FindViewById<ImageButton> (Resource.Id.btnNewScan);
			ImageButton btnhistory = FindViewById<ImageButton> (Resource.Id.btnhistory);
			ImageButton btnedit = FindViewById<ImageButton> (Resource.Id.btnedit);

			btnMain.Click += delegate {
				var activity2 = new Intent (this, typeof(CoreNaviPage));
				this.StartActivity (activity2);
				this.Finish();
			};
			// Opens the navigation page with AutoScan set to true and closes this screen.
			btnscan.Click += (object sender, EventArgs e) => {
				var activity2 = new Intent (this, typeof(CoreNaviPage));
				activity2.PutExtra("AutoScan",true);
				this.StartActivity (activity2);
				this.Finish();
			};
			btnhistory.Click += delegate {
				PopupMenu historyMenu = new PopupMenu(this, btnhistory);
				historyMenu.Inflate(Resource.Menu.historyMenu);
				// Rebuilt on every tap; it maps each history menu item id to the function value
				// passed to StockHistory.
				Dictionary<int, HistoryDetailSwitchE>historyFunc = new Dictionary<int, HistoryDetailSwitchE>();
				historyFunc.Add(Resource.Id.action_hist_purch,HistoryDetailSwitchE.Purchases);
				historyFunc.Add(Resource.Id.action_hist_sales, HistoryDetailSwitchE.Sales);
				historyFunc.Add(Resource.Id.action_hist_laybye, HistoryDetailSwitchE.LayBye);
				historyFunc.Add(Resource.Id.action_hist_returns, HistoryDetailSwitchE.Returns);
				historyFunc.Add(Resource.Id.action_hist_movement, HistoryDetailSwitchE.Movement);
				historyFunc.Add(Resource.Id.action_hist_Price, HistoryDetailSwitchE.Price);
				historyFunc.Add(Resource.Id.action_hist_cost, HistoryDetailSwitchE.Cost);
				historyFunc.Add(Resource.Id.action_hist_quar, HistoryDetailSwitchE.Quarinteen);
				historyFunc.Add(Resource.Id.action_hist_SSB, HistoryDetailSwitchE.SSB);
				historyFunc.Add(Resource.Id.action_hist_credits, HistoryDetailSwitchE.Credits);

				// New goods hide the quarantine entry and every other type hides the credits entry;
				// SSB shows only for SSB items.
				if (queryItem.ItemStockTypeId != (int)ItemStockTypeE.NewGoods){
					historyMenu.Menu.FindItem(Resource.Id.action_hist_credits).SetVisible(false);
				}else{
					historyMenu.Menu.FindItem(Resource.Id.action_hist_quar).SetVisible(false);
				}
				if (queryItem.ItemStockTypeId != (int)ItemStockTypeE.Ssb){
					historyMenu.Menu.FindItem(Resource.Id.action_hist_SSB).SetVisible(false);
				}
				historyMenu.MenuItemClick += (object senderm, PopupMenu.MenuItemClickEventArgs eMenu) => {
					var historyAct = new Intent(this, typeof(StockHistory));
					// Each of the ten ids added above resolves; an item id missing from the map
					// would throw KeyNotFoundException.
					historyAct.PutExtra("function", (int)historyFunc[eMenu.Item.ItemId]);
					historyAct.PutExtra("stockItemId", queryItem.StockItemId);
					this.StartActivity(historyAct);
					// Finishing after the start keeps this screen off the back stack, as every
					// navigation path here does.
					this.Finish();
				};
				historyMenu.Show();
			};
			btnedit.Click += (object sender, EventArgs e) => {
				PopupMenu editMenu = new PopupMenu(this, btnedit);
				editMenu.Inflate(Resource.Menu.stockfunction);
				editMenu.MenuItemClick += (object senderm, PopupMenu.MenuItemClickEventArgs eMenu) => {
					// Any item other than the price action opens a new StatusUpdateActivity for
					// the same item.
					var editAct = new Intent(this, 
						(eMenu.Item.ItemId == Resource.Id.action_stock_price ? typeof(PriceUpdateActivity):typeof(StatusUpdateActivity) ));
					editAct.PutExtra("stockItemId",queryItem.StockItemId);
					this.StartActivity(editAct);
					this.Finish();
				};
				editMenu.Show();
			};
		}
	}
}
