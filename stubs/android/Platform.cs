// Stand-in for the rest of Mono.Android that the app names: Android.Resource (the framework's own ids),
// Android.Graphics, Android.Net.Wifi (state and address from the device's settings), Android.Runtime
// and Android.Util.
using System;
using System.IO;
using System.Net;
using Android.Content.Res;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleListItem2 = 17367044;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public sealed class Id
        {
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
        }

        public sealed class String
        {
            public const int Cancel = 17039360;
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint argb;

        Color(uint argb)
        {
            this.argb = argb;
        }

        public static Color White => new Color(0xFFFFFFFF);
    }

    public class Typeface
    {
        Typeface()
        {
        }

        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            if (!File.Exists(Path.Combine(mgr.Root, path)))
                throw new FileNotFoundException("Font asset not found " + path);
            return new Typeface();
        }
    }
}

namespace Android.Graphics.Drawables
{
    // The app imports this namespace and uses nothing from it.
    public abstract class Drawable
    {
    }
}

namespace Android.Net.Wifi
{
    public enum WifiState
    {
        Disabled = 1,
        Enabling = 2,
        Enabled = 3,
    }

    public class DhcpInfo
    {
        public int IpAddress { get; internal set; }
    }

    public class WifiManager
    {
        internal WifiManager(Device device)
        {
            WifiState = device.WifiOn ? WifiState.Enabled : WifiState.Disabled;
            // Android packs the address with its first octet in the lowest byte.
            DhcpInfo = new DhcpInfo { IpAddress = BitConverter.ToInt32(IPAddress.Parse(device.WifiIp).GetAddressBytes(), 0) };
        }

        public WifiState WifiState { get; }
        public DhcpInfo DhcpInfo { get; }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        static bool done;

        /// <summary>Lets the app's Resource class hand its ids to the libraries it uses, once.</summary>
        public static void UpdateIdValues()
        {
            if (done || Device.Current == null)
                return;
            done = true;
            Device.Current.Resources.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Error(string tag, string msg)
        {
            Console.Error.WriteLine($"E/{tag}: {msg}");
            return 0;
        }
    }
}
