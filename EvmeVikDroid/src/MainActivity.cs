/*
 * Serves as the launcher and login screen. It restores the last server IP from private preferences
 * and lets the user locate the server, which also loads the master stock, category and make lists
 * into Globals. It then authenticates, keeps the token in Globals.UserToken and opens
 * CoreNaviPage. The two buttons share the status text and the progress bar. OnResume forwards to
 * CoreNaviPage whenever a token is already held.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Content;
using EvmeVik.Models;
using Android.Net.Wifi;
using System.Linq;
using System;

namespace EvmeVik.Droid
{
	[Activity(Label = "EvmeVik"
		, MainLauncher = true
		, Icon = "@drawable/ic_melterex"
		, Theme = "@android:style/Theme.Black.NoTitleBar")
	]
	public class MainActivity : Activity
	{
		TextView message;
		ProgressBar progressbar;
		LinearLayout progress;
		protected override void OnCreate(Bundle bundle)
		{
			// A single client instance is captured by both click handlers below.
			RestClient client = new RestClient();

			base.OnCreate(bundle);
			string currentIp;
			SetContentView(Resource.Layout.Main);
			using (var pref = this.GetPreferences(FileCreationMode.Private))
				currentIp = pref.GetString("currentStoreIp", string.Empty);

			var usernameTextEdit = FindViewById<EditText>(Resource.Id.Username);
			var passwordTextEdit = FindViewById<EditText>(Resource.Id.Password);
			var loginButton = FindViewById<Button>(Resource.Id.buttonLogin);
			progressbar = FindViewById<ProgressBar>(Resource.Id.loader);
			progress = FindViewById<LinearLayout>(Resource.Id.progress);
			message = FindViewById<TextView>(Resource.Id.MessageText);
			ImageButton UpdateIp = FindViewById<ImageButton>(Resource.Id.UpdateIp);
			EditText txtCurrentIp = FindViewById<EditText>(Resource.Id.CurrentIp);

			txtCurrentIp.Text = currentIp;
			loginButton.Click += async delegate
			{
				usernameTextEdit.Enabled = false;
				passwordTextEdit.Enabled = false;
				loginButton.Enabled = false;
				progress.Visibility = ViewStates.Visible;
				progressbar.Visibility = ViewStates.Visible;
				message.Text = "Please wait...";
				// On success the fields stay disabled while the app moves on to CoreNaviPage. Only
				// a failure shows the reason and turns the inputs back on.
				var result = await client.Authenticate(usernameTextEdit.Text, passwordTextEdit.Text);
				progressbar.Visibility = ViewStates.Invisible;
				if (!result.Success)
				{
					message.Text = result.Reason;
					usernameTextEdit.Enabled = true;
					passwordTextEdit.Enabled = true;
					loginButton.Enabled = true;
					return;
				}
				Globals.UserToken = result.CallResult;
				var i = new Intent(this, typeof(CoreNaviPage));
				StartActivity(i);
			};

			UpdateIp.Click += async delegate 
			{
				progressbar.Visibility = ViewStates.Visible;
				var result = await GetMasterDataAsync(client, txtCurrentIp.Text);
				progressbar.Visibility = ViewStates.Invisible;
				// Once the master data loads, the IP box is hidden. On failure it stays visible so
				// the user can try another address.
				txtCurrentIp.Visibility = result ? ViewStates.Invisible : ViewStates.Visible;


				if(!result)
					return;
				using (var pref = this.GetPreferences(FileCreationMode.Private))
				using (var edit = pref.Edit())
				{
					// Clear removes every key in this activity's preferences, so after the commit
					// currentStoreIp is the only value stored.
					edit.Clear ();
				// The saved address comes from Globals.CurrentServerInfo, not from the text typed
				// into txtCurrentIp.
				edit.PutString ("currentStoreIp", Globals.CurrentServerInfo.ServerIp);
				edit.Commit ();
				}
				message.Text = "Please login to continue.";
				usernameTextEdit.Enabled = true;
				passwordTextEdit.Enabled = true;
				loginButton.Enabled = true;
			};



			progressbar.Visibility = ViewStates.Invisible;
		}

		/// <summary>
		/// Returns true only after all of these succeed in order: Wi-Fi is on or turning on, the
		/// server is found, and the stock, category and make lists load. It stops at the first
		/// failure and writes a message to the status text. Globals therefore keeps any lists
		/// stored by earlier steps when a later step fails.
		/// </summary>
		private async System.Threading.Tasks.Task<bool> GetMasterDataAsync(RestClient client, string prevIp)
		{


			WifiManager wifi = (WifiManager)this.GetSystemService(Context.WifiService);
			if (wifi == null || (wifi.WifiState != WifiState.Enabled
				&& wifi.WifiState != WifiState.Enabling))
			{
				message.Text = "Network adaptor not enabled or no Wifi present. Please enable to continue.";
				progressbar.Visibility = ViewStates.Invisible;
				return false;
			}

			// The device's DHCP-assigned address and the previously entered IP are passed to
			// FindServerAsync to locate the server.
			var ipaResult = await client.FindServerAsync(wifi.DhcpInfo.IpAddress, prevIp);
			if (!ipaResult.Success)
			{
				message.Text = ipaResult.Reason;
				progressbar.Visibility = ViewStates.Invisible;
				return false;
			}
			message.Text = "Loading Stock Data";
			var stockResult = await client.GetMasterItemList();
			if (stockResult.Success)
				Globals.MasterStockList = stockResult.CallResult;
			else {
				message.Text = "Unable to get data from server, please try again.";
				return false;
			}

			message.Text = "Loading Category Data";
			var categoryResult = await client.GetMasterCategoryList();
			if (categoryResult.Success)
				Globals.MasterCategories = categoryResult.CallResult;
			else {
				message.Text = "Unable to get data from server, please try again.";
				return false;
			}

			message.Text = "Loading Make Data";
			var makeResult = await client.GetMasterMakeList();
			if (makeResult.Success)
				Globals.Makes = makeResult.CallResult;
			else {
				message.Text = "Unable to get data from server, please try again.";
				return false;
			}

			return true;
		}

		protected override void OnResume()
		{
			base.OnResume();
			// A non-null token means a login already succeeded, so coming back to this screen
			// sends the user on to the hub again.
			if (Globals.UserToken != null)
			{
				var i = new Intent(this, typeof(CoreNaviPage));
				StartActivity(i);
			}
		}
	}
}
