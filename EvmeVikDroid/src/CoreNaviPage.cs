/*
 * Acts as the hub screen after login. One button opens a ZXing barcode scan with a custom overlay
 * and passes any scanned code to StockDetailActivity. The other button opens StockTakeSelection
 * with a "high" stock take type. Starting this activity with the AutoScan extra set to true runs
 * the scan at once, which lets other screens jump straight back to scanning.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Views;
using ZXing.Mobile;
using Android.Graphics;
using ZXing;

namespace EvmeVik.Droid
{
	[Activity(Label = "CoreNaviPage", Theme = "@android:style/Theme.Black.NoTitleBar")]
	public class CoreNaviPage : Activity
	{
		ImageButton baseQuerybut;
		ImageButton highValue;

		protected override void OnCreate(Bundle savedInstanceState)
		{

			base.OnCreate(savedInstanceState);
			// The scanner is initialized with the application here, before the click handler
			// creates any MobileBarcodeScanner.
			MobileBarcodeScanner.Initialize(Application);
			SetContentView(Resource.Layout.CoreNaviPage);

			baseQuerybut = this.FindViewById<ImageButton>(Resource.Id.ibtnSscan);
			highValue = this.FindViewById<ImageButton>(Resource.Id.ibtnHighvalue);
			
			baseQuerybut.Click += async delegate
			{
				MobileBarcodeScanner scanner = new MobileBarcodeScanner();
				scanner.UseCustomOverlay = true;
				var view = LayoutInflater.FromContext(this).Inflate(Resource.Layout.CustomOverlay, null);
				var searchText = view.FindViewById<EditText>(Resource.Id.txtSearch);

				view.FindViewById<ImageButton>(Resource.Id.ibtnSearch).Click += delegate 
				{
					// The search button in the overlay cancels the awaited Scan, and
					// HandleScanResult treats a null or empty result as a cancelled scan.
					scanner.Cancel();
				};

				scanner.CustomOverlay = view;
				var result = await scanner.Scan();

				HandleScanResult(result);
			};
			highValue.Click += HighValue_Click;

			if (Intent.GetBooleanExtra("AutoScan", false))
			{
				// CallOnClick runs the scan handler directly, and this only works because the
				// handler was attached above.
				this.baseQuerybut.CallOnClick();
			}
		}

		private void HighValue_Click(object sender, System.EventArgs e)
		{
			var i = new Intent(this, typeof(StockTakeSelection));
			i.PutExtra("stockTakeType", "high");
			StartActivity(i);
		}

		void onStop()
		{

		}

		private void HandleScanResult(ZXing.Result result)
		{
			string msg = "";

			// A code with text opens the detail screen, and anything else sets the cancel message
			// for the toast below.
			if (result != null && !string.IsNullOrEmpty(result.Text))
			{
				var i = new Intent(this, typeof(StockDetailActivity));
				i.PutExtra("barcode", result.Text);
				StartActivity(i);
			}
			else
				msg = "Scanning Canceled!";

			this.RunOnUiThread(() => Toast.MakeText(this, msg, ToastLength.Short).Show());
		}

		void onResume()
		{
			base.OnResume();
		}
	}
}
