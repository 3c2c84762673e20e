/*
 * Covers the main screen's failures and shortcuts: Wifi off, no server at the typed address or on
 * the network, a server found on port 80 from the phone's Wifi address, a refused password, and a
 * token already held.
 */
using Android.Widget;
using EvmeVik.Droid;
using EvmeVik.Models;
using Xunit;

namespace EvmeVik.Tests
{
    /// <summary>The server search and login rules of the main screen.</summary>
    public class MainActivityTests : AppTest
    {
        [Fact]
        public void WifiOffStopsTheSearch()
        {
            StartPhone(wifiOn: false);
            Phone.Tap("UpdateIp");

            Assert.Equal("Network adaptor not enabled or no Wifi present. Please enable to continue.", Text("MessageText"));
            Assert.False(Phone.Find<Button>("buttonLogin").Enabled);
        }

        [Fact]
        public void NoServerAtTheTypedAddressOrOnTheNetworkIsReported()
        {
            StartPhone();
            // Nothing listens on loopback port 1, so the typed address fails, and the network
            // search that follows must find nothing either.
            Phone.Type("CurrentIp", "127.0.0.1:1");
            Phone.Tap("UpdateIp");

            Assert.Equal("Unable to locate server on local network, please contact support", Text("MessageText"));
            Assert.Null(Globals.MasterStockList);
            Assert.False(Phone.Find<Button>("buttonLogin").Enabled);
            // The address field must stay on screen so the user can type another one.
            Assert.True(Shown("CurrentIp"));
        }

        [Fact]
        public void SearchFindsTheServerOnPort80FromTheWifiAddress()
        {
            // A second server on port 80 of another loopback address; the phone's Wifi address
            // shares 127.9.8 with it, and the asserted ServerIp shows the search found it there.
            using (var server = StartServer("http://127.9.8.3:80"))
            {
                StartPhone(wifiIp: "127.9.8.200");
                Phone.Tap("UpdateIp");

                Assert.Equal("Please login to continue.", Text("MessageText"));
                Assert.Equal("127.9.8.3", Globals.CurrentServerInfo.ServerIp);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheFieldsComeBack()
        {
            LogIn("9999");

            Assert.IsType<MainActivity>(Phone.Top);
            Assert.Equal("Username or password invalid.", Text("MessageText"));
            Assert.True(Phone.Find<EditText>("Password").Enabled);
            Assert.True(Phone.Find<Button>("buttonLogin").Enabled);
            Assert.Null(Globals.UserToken);
        }

        [Fact]
        public void HeldTokenSkipsTheLoginScreen()
        {
            // A token set before the phone starts must make the app go straight to the navigation
            // page.
            Globals.UserToken = new Token { Name = "Thabo Mokoena" };
            StartPhone();

            Assert.IsType<CoreNaviPage>(Phone.Top);
        }
    }
}
