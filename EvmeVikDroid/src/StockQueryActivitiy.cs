/*
 * Shows the stock query layout and initializes the ZXing mobile scanner with the application
 * object.
 */
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvmeVik;
using ZXing.Mobile;

namespace EvmeVik.Droid
{
    [Activity(Label = "Stock Query")]
    public class StockQueryActivitiy : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.StockQueryPage);

            MobileBarcodeScanner.Initialize(Application);
        }
    }
}
