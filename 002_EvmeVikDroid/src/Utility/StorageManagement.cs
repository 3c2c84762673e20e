using Android.Content;

namespace EvmeVik.Droid.Utility
{
    /// <summary>
    /// Wraps the ISharedPreferences it is given; it never creates or owns one.
    /// </summary>
    public class StorageManagement
    {

        private ISharedPreferences Pref;
        public StorageManagement(ISharedPreferences pref)
        {
            Pref = pref;
        }

        /// <summary>
        /// The body is empty, so the setting is never written to Pref.
        /// </summary>
        public void StoreSetting(string settingName, string value)
        {
        }
    }
}
