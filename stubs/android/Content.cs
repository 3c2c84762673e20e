// Stand-in for Android.Content, Android.Content.Res and Android.OS of Mono.Android: contexts, intents,
// preferences kept in a file in the device's data folder, and the app's Assets folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Net.Wifi;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        internal AssetManager(string root)
        {
            Root = root;
        }

        internal string Root { get; }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public const string WifiService = "wifi";

        public AssetManager Assets => new AssetManager(Path.Combine(Device.Current.AppDir, "Assets"));

        public void StartActivity(Intent intent) => Device.Current.StartActivity(intent);

        /// <summary>
        /// Only the Wi-Fi name yields a service here, built fresh on each call; any other name
        /// gives null, where Android returns the matching system service.
        /// </summary>
        public object GetSystemService(string name) => name == WifiService ? new WifiManager(Device.Current) : null;
    }

    public class Intent
    {
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        internal Type Component { get; }
        internal object Payload { get; set; }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, long value) => Put(name, value);

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value as string : null;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out var value) && value is bool b ? b : defaultValue;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var value) && value is int i ? i : defaultValue;
        public long GetLongExtra(string name, long defaultValue) => extras.TryGetValue(name, out var value) && value is long l ? l : defaultValue;

        Intent Put(string name, object value)
        {
            extras[name] = value;
            return this;
        }
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public interface ISharedPreferences : IDisposable
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        ISharedPreferencesEditor Clear();
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    /// <summary>String preferences in an XML file, as Android keeps them in shared_prefs.</summary>
    sealed class SharedPreferences : ISharedPreferences
    {
        readonly string file;

        public SharedPreferences(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// Reads only string entries from the file, on every call and with no cache in memory;
        /// Android also keeps int, long, float, boolean and string-set values.
        /// </summary>
        Dictionary<string, string> Read() => File.Exists(file)
            ? XDocument.Load(file).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
            : new Dictionary<string, string>();

        public string GetString(string key, string defValue) => Read().TryGetValue(key, out var value) ? value : defValue;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public void Dispose()
        {
        }

        sealed class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();
            bool clear;

            public Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public bool Commit()
            {
                var values = clear ? new Dictionary<string, string>() : owner.Read();
                foreach (var change in changes)
                    values[change.Key] = change.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(owner.file));
                new XElement("map", values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value))).Save(owner.file);
                // Always returns true, and a failed write throws instead, where Android's Commit
                // returns false.
                return true;
            }

            public void Dispose()
            {
            }
        }
    }
}
