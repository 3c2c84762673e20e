// Stand-in for ZXing.Net.Mobile on Android: the scanner screen shows the app's overlay, and the camera
// is a code typed into the device stand-in. Results are ZXing.Result from the ZXing.Net package.
using System;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ZXing.Mobile
{
    /// <summary>
    /// Empty in this stub, unlike ZXing.Net.Mobile's options class, which carries settings such as
    /// the barcode formats to look for; ScanContinuously here also ignores the options it is given.
    /// </summary>
    public class MobileBarcodeScanningOptions
    {
    }

    /// <summary>
    /// None of these ids is ever assigned in this stub, so each reads 0, unlike the library, where
    /// they hold generated resource ids.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public static int contentFrame;
        }

        public sealed class Layout
        {
            public static int zxingscanneractivitylayout;
            public static int zxingscannerfragmentlayout;
        }
    }

    public class MobileBarcodeScanner
    {
        static Context appContext;
        TaskCompletionSource<Result> single;
        Action<Result> continuous;
        ScannerActivity screen;

        public static void Initialize(Application app) => appContext = app;

        public bool UseCustomOverlay { get; set; }
        public View CustomOverlay { get; set; }

        public Task<Result> Scan()
        {
            if (appContext == null)
                throw new InvalidOperationException("Call MobileBarcodeScanner.Initialize first.");
            single = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);
            Interlocked.Increment(ref Device.Current.CameraWaits);
            Open(appContext);
            return single.Task;
        }

        public void ScanContinuously(Context context, MobileBarcodeScanningOptions options, Action<Result> scanHandler)
        {
            continuous = scanHandler;
            Open(context);
        }

        public void Cancel() => Deliver(null);

        void Open(Context context) => context.StartActivity(new Intent(context, typeof(ScannerActivity)) { Payload = this });

        internal void Attach(ScannerActivity activity) => screen = activity;

        internal void Deliver(Result result)
        {
            if (continuous != null)
            {
                var handler = continuous;
                Device.Current.Background(() => handler(result));
                if (result != null)
                    return;
                continuous = null;
            }
            else if (single != null && single.TrySetResult(result))
                Interlocked.Decrement(ref Device.Current.CameraWaits);
            screen?.Finish();
        }
    }

    /// <summary>The scanner's screen: the camera view under the overlay that the app handed in.</summary>
    public class ScannerActivity : Activity
    {
        MobileBarcodeScanner scanner;

        protected internal override void OnCreate(Bundle savedInstanceState)
        {
            scanner = (MobileBarcodeScanner)Intent.Payload;
            scanner.Attach(this);
            SetContentView(scanner.UseCustomOverlay ? scanner.CustomOverlay : new LinearLayout(this));
        }

        public override void OnBackPressed() => scanner.Cancel();

        internal void Seen(string code) => scanner.Deliver(new Result(code, null, null, BarcodeFormat.CODE_128));
    }
}
