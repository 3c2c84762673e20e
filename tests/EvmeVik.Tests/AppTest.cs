/*
 * Base for the app tests: each test instance gets a fresh back-office server on a port the OS
 * picks, a temporary data folder and the en-ZA culture, and the static Globals are cleared so
 * nothing carries over from an earlier test. The helpers build on each other: StartPhone, then
 * Connect, LogIn, Open and Edit each add one user step, so a test begins at the step it needs.
 * Dispose reads the phone's crash first, cleans up, and asserts last, so cleanup runs even when
 * the app crashed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android;
using Android.Widget;
using BackOfficeServer;
using EvmeVik.Droid;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvmeVik.Tests
{
    /// <summary>
    /// Each test gets a back-office server stand-in of its own on a free loopback port, a phone with an
    /// empty data folder in the en-ZA locale, and Globals as at the app's start.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port; Address reads the port actually bound back from
        /// Server.Urls.
        /// </summary>
        protected readonly WebApplication Server = StartServer("http://127.0.0.1:0");
        protected readonly string DataDir = Directory.CreateTempSubdirectory("evmevik").FullName;
        protected Device Phone;

        /// <summary>
        /// Both cultures are set, so threads started later and this one alike format money as R3
        /// 999,00 with a comma decimal; UpdateTests overrides this for a dot-decimal test.
        /// </summary>
        protected AppTest()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-ZA");
            // Globals are static, so values from the previous test would otherwise leak in; the
            // assembly attribute above stops tests from running at once and sharing them.
            Globals.UserToken = null;
            Globals.MasterStockList = null;
            Globals.MasterCategories = null;
            Globals.Makes = null;
            Globals.CurrentServerInfo = null;
            Globals.TmpStockTakeList = null;
        }

        protected string Address => new Uri(Server.Urls.First()).Authority;

        /// <summary>
        /// Waits until the server is listening, so the phone's first request cannot reach it before
        /// it starts.
        /// </summary>
        protected static WebApplication StartServer(string url)
        {
            var server = BackOffice.Create(new[] { "--urls", url, "--Logging:LogLevel:Default=Warning" });
            server.StartAsync().GetAwaiter().GetResult();
            return server;
        }

        /// <summary>
        /// Starting again over the same DataDir starts the app over its saved data, which JobTests
        /// uses to check that the address was kept.
        /// </summary>
        protected void StartPhone(bool wifiOn = true, string wifiIp = "127.0.0.1") => Phone = Device.Start(typeof(MainActivity).Assembly, DataDir, wifiOn, wifiIp);

        protected void Connect()
        {
            StartPhone();
            Phone.Type("CurrentIp", Address);
            Phone.Tap("UpdateIp");
        }

        protected void LogIn(string password = "1234", string username = "thabo")
        {
            Connect();
            Phone.Type("Username", username);
            Phone.Type("Password", password);
            Phone.Tap("buttonLogin");
        }

        protected void Open(string code)
        {
            LogIn();
            Phone.Tap("ibtnSscan");
            Phone.Scan(code);
        }

        protected void Edit(string action)
        {
            Open("NG1001");
            Phone.Tap("btnedit");
            Phone.Menu(action);
        }

        protected string Text(string id) => Phone.Find<TextView>(id)?.Text;

        /// <summary>
        /// The two spaces before the id match how the screen dump lists a view, so this tests
        /// whether the view is shown rather than whether the text appears anywhere.
        /// </summary>
        protected bool Shown(string id) => Phone.Screen().Contains($"  {id}");

        /// <summary>
        /// Empty toasts are dropped and the rest joined by newlines, so a single toast compares
        /// equal to its plain text.
        /// </summary>
        protected string Toast => string.Join("\n", Phone.Toasts.Where(t => t != ""));

        public void Dispose()
        {
            var crash = Phone?.Crash;
            Phone?.Dispose();
            Server.StopAsync().GetAwaiter().GetResult();
            Directory.Delete(DataDir, true);
            Assert.Null(crash);
        }
    }
}
