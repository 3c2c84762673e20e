/*
 * Lets the user set a new retail price for the stock item whose id arrives in the stockItemId
 * extra; the item is looked up in Globals.MasterStockList. Submit checks that a price and a reason
 * were entered. It then sends the price through RestClient.UpdateRrp with the user id from
 * Globals.UserToken. Only when the server accepts does it copy the new price into the cached item
 * and close the screen. SetupButtonsAndActions wires the toolbar to the hub, a fresh scan, stock
 * history and the other edit screens, and each of these finishes this activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using EvmeVik;
using EvmeVik.Models;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace EvmeVik.Droid
{
	[Activity(Theme = "@style/AppTheme")]
	public class PriceUpdateActivity: Activity
	{
		StockItem queryItem;
		ImageButton btnscan;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetContentView(Resource.Layout.PriceUpdate);

			// Without the extra the id defaults to 0. FirstOrDefault gives null when no cached
			// item has the id.
			long itemId = Intent.GetLongExtra("stockItemId",0);

			queryItem = Globals.MasterStockList.FirstOrDefault(i => i.StockItemId == itemId);

			TextView txtStockCode = FindViewById<TextView> (Resource.Id.txtStockCode);
			TextView txtCurrRRP = FindViewById<TextView> (Resource.Id.txtCurrRRP);

			Typeface type = Typeface.CreateFromAsset (this.Assets, "Roboto-Regular.ttf");

			txtStockCode.Typeface = type;
			txtStockCode.Text = queryItem.StockCode;
			// The C format takes the currency symbol and separators from the device's current
			// culture.
			txtCurrRRP.Text = $"{queryItem.RetailPrice:C}";


			SetupButtonsAndActions ();

			Button btnSub = FindViewById<Button> (Resource.Id.btnSubmit);
			Button btnCancel = FindViewById<Button> (Resource.Id.btnCancel);
			TextView txtNewRrp = FindViewById<TextView>(Resource.Id.newRrp);
			TextView txtReason = FindViewById<TextView> (Resource.Id.txtReason);

			btnSub.Click += async delegate {
				try {
					if (string.IsNullOrWhiteSpace (txtNewRrp.Text) || txtNewRrp.Text == "0") {
						RunOnUiThread (() => Toast.MakeText (this, "Please enter a new retail price", ToastLength.Long).Show ());
						return;
					}

					if (string.IsNullOrWhiteSpace (txtReason.Text)) {
						RunOnUiThread (() => Toast.MakeText (this, "Please enter a reason", ToastLength.Long).Show ());
						return;
					}

					// The item is looked up again at submit time so the cached list entry itself
					// receives the new price.
					var item = Globals.MasterStockList.FirstOrDefault (i => i.StockItemId == itemId);
					RestClient rest = new RestClient ();

					// Commas become dots, so input like "12,50" is sent as "12.50" and parsed
					// below as 12.50 under the invariant culture.
					var updateResult = await rest.UpdateRrp (Globals.UserToken.SystemUserId, itemId, txtNewRrp.Text.Replace(",","."));
					if (!updateResult.Success) {
						RunOnUiThread (() => Toast.MakeText (this, 
							string.Format("Unable to save price update: {0}",updateResult.Reason), 
							ToastLength.Long).Show ());
						return;
					}

					// This assignment runs only after the server accepted the update, so a
					// rejected call leaves the cached price unchanged.
					item.RetailPrice = Convert.ToDecimal(txtNewRrp.Text.Replace(",","."), System.Globalization.CultureInfo.InvariantCulture);

					RunOnUiThread (() => Toast.MakeText (this, "Price Updated", ToastLength.Long).Show ());
					Finish ();
				} catch (Exception) {
					// Any exception lands here, including a new price that Convert.ToDecimal
					// cannot parse. The activity then stays open.
					RunOnUiThread (() => Toast.MakeText (this, "Error Occurred", ToastLength.Long).Show ());
				}
			};

			btnCancel.Click += delegate {
				RunOnUiThread (() => Toast.MakeText (this, "Update Cancelled", ToastLength.Long).Show ());
				Finish();
			};
		}

		void SetupButtonsAndActions()
		{
			ImageButton btnhome = FindViewById<ImageButton>(Resource.Id.homeButton);
			btnscan = FindViewById<ImageButton>(Resource.Id.btnscan);
			ImageButton btnhistory = FindViewById<ImageButton> (Resource.Id.ibtnHistory);
			ImageButton btnedit = FindViewById<ImageButton>(Resource.Id.btnedit);

			btnhome.Click += (sender, e) =>
			{
				Intent i = new Intent(this, typeof(CoreNaviPage));
				StartActivity(i);
				Finish();
			};


			btnscan.Click += (sender, e) =>
			{
				Intent i = new Intent (this, typeof (CoreNaviPage));
				// AutoScan tells CoreNaviPage to start the barcode scan as soon as it is created.
				i.PutExtra ("AutoScan", true);
				StartActivity (i);
				Finish ();

			};

			btnhistory.Click += (sender, e) =>
			{
				PopupMenu popup = new PopupMenu (this, btnhistory);
				popup.Inflate(Resource.Menu.historyMenu);

				// Maps each history menu id to the HistoryDetailSwitchE value that is sent to
				// StockHistory as its function code.
				var historyFunc = new System.Collections.Generic.Dictionary<int, HistoryDetailSwitchE> {
					{ Resource.Id.action_hist_purch, HistoryDetailSwitchE.Purchases },
					{ Resource.Id.action_hist_sales, HistoryDetailSwitchE.Sales },
					{ Resource.Id.action_hist_laybye, HistoryDetailSwitchE.LayBye },
					{ Resource.Id.action_hist_returns, HistoryDetailSwitchE.Returns },
					{ Resource.Id.action_hist_movement, HistoryDetailSwitchE.Movement },
					{ Resource.Id.action_hist_Price, HistoryDetailSwitchE.Price },
					{ Resource.Id.action_hist_cost, HistoryDetailSwitchE.Cost },
					{ Resource.Id.action_hist_quar, HistoryDetailSwitchE.Quarinteen },
					{ Resource.Id.action_hist_SSB, HistoryDetailSwitchE.SSB },
					{ Resource.Id.action_hist_credits, HistoryDetailSwitchE.Credits },
				};

				// New goods hide the quarantine entry, and every other type hides the credits entry.
				if (queryItem.ItemStockTypeId != (int)ItemStockTypeE.NewGoods)
					popup.Menu.FindItem (Resource.Id.action_hist_credits).SetVisible (false);
				else
					popup.Menu.FindItem (Resource.Id.action_hist_quar).SetVisible (false);

				// The SSB entry appears only for SSB items.
				if (queryItem.ItemStockTypeId != (int)ItemStockTypeE.Ssb)
					popup.Menu.FindItem (Resource.Id.action_hist_SSB).SetVisible (false);


				popup.MenuItemClick+= delegate (object senderm, PopupMenu.MenuItemClickEventArgs eMenu) {
					Intent i = new Intent (this, typeof (StockHistory));

					// The indexer throws for any menu id missing from the dictionary, so every
					// entry in historyMenu needs a mapping here.
					i.PutExtra ("function", (int)historyFunc [eMenu.Item.ItemId]);
					i.PutExtra ("stockItemId", queryItem.StockItemId);
					StartActivity (i);
					Finish ();
				};
				popup.Show ();
			};

			btnedit.Click+= (sender, e) =>
			{
				PopupMenu popup = new PopupMenu (this, btnedit);
				popup.Inflate(Resource.Menu.stockfunction);

				popup.MenuItemClick += (senderm, eMenu) =>
				{
					// Any entry other than action_stock_price opens StatusUpdateActivity.
					Intent i= new Intent(this, eMenu.Item.ItemId == Resource.Id.action_stock_price ? typeof (PriceUpdateActivity) : typeof (StatusUpdateActivity));
					i.PutExtra ("stockItemId", queryItem.StockItemId);
					StartActivity (i);
					Finish ();
				};
				popup.Show ();
			};

		}

		/// <summary>
		/// Shows the same toast as the empty-price check in the submit handler.
		/// </summary>
		void ShowEnterPriceMessage() 
		{
			Toast.MakeText (this, "Please enter a new retail price", ToastLength.Long).Show ();
		}

		void ShowEnterReasonMessage()
		{
			
			Toast.MakeText (this, "Please enter a reason", ToastLength.Long).Show ();
		}

		void ShowPriceUpdatedMessage() 
		{
			Toast.MakeText (this, "Price Updated", ToastLength.Long).Show ();
		}

		void ShowErrorMessage()
		{
			Toast.MakeText (this, "Error Occurred", ToastLength.Long).Show ();
		}

	}
}
