// Stand-in for Android.App of Mono.Android: activities run by the Android device stand-in (Device.cs),
// and the dialog classes that the app only declares.
using System;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    public class Application : Context
    {
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }
        public Application Application => Device.Current.Application;
        public LayoutInflater LayoutInflater => LayoutInflater.FromContext(this);
        internal View Content { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnResume()
        {
        }

        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID) => Content = LayoutInflater.Inflate(layoutResID, null);

        public void SetContentView(View view) => Content = view;

        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        public View FindViewById(int id) => FindViewById<View>(id);

        public void Finish() => Device.Current.Finish(this);

        public void RunOnUiThread(Action action) => Device.Current.RunOnUiThread(action);

        /// <summary>Preferences private to this activity, kept in the device's data folder.</summary>
        public ISharedPreferences GetPreferences(FileCreationMode mode) =>
            new SharedPreferences(Path.Combine(Device.Current.DataDir, "shared_prefs", GetType().Name + ".xml"));
    }

    // Nothing in the app shows a dialog; these only let YesNoDialogue compile.
    public class Dialog
    {
        public void Dismiss()
        {
        }
    }

    public class AlertDialog : Dialog
    {
        public class Builder
        {
            public Builder(Context context)
            {
            }

            /// <summary>
            /// The message, buttons and handlers are dropped, and Create gives a bare dialog,
            /// unlike Android, whose builder puts them into the dialog.
            /// </summary>
            public Builder SetMessage(string message) => this;
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => this;
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => this;
            public AlertDialog Create() => new AlertDialog();
        }
    }

    public class DialogFragment
    {
        public Activity Activity { get; }
        public Dialog Dialog { get; }
        /// <summary>
        /// Returns null, where Android's DialogFragment builds a plain Dialog by default.
        /// </summary>
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => null;
    }
}
