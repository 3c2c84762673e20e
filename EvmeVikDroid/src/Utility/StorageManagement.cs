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
        /// Writes the setting to Pref and commits it at once.
        /// </summary>
        public void StoreSetting(string settingName, string value)
        {
            using (var edit = Pref.Edit())
            {
                edit.PutString(settingName, value);
                edit.Commit();
            }
        }
    }
}
