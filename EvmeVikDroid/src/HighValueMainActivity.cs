/*
 * Declares a High Value Stock Check activity whose OnCreate only runs the base setup and sets no
 * layout.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EvmeVik.Droid
{
	[Activity(Label = "High Value Stock Check")]
	public class HighValueMainActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
	}
}
