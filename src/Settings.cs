/*
 * Exposes each setting as a static property that reads or writes one named value under the main
 * key in the current-user hive on every access, with no caching. Getters return the given default
 * when the key or the value is absent.
 */
namespace DevuvuzelatorUI
{
    public class Settings
    {
        /// <summary>
        /// Kept as free text; an unset value reads as an empty string rather than null.
        /// </summary>
        public static string Enabled
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"Enabled", ""); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"Enabled", value); }
        }

        public static string Debug
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"Debug", ""); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"Debug", value); }
        }

        /// <summary>
        /// Stored as a DWORD of 1 or 0; only 1 reads as true, and false is returned until the value
        /// is first saved.
        /// </summary>
        public static bool AgreedToEULA
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"AgreedToEULA", false); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"AgreedToEULA", value); }
        }

        public static bool ShowedExtraStrengthNotification
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"ShowedExtraStrengthNotification", false); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"ShowedExtraStrengthNotification", value); }
        }

        /// <summary>
        /// Reads as 1 until a strength has been saved.
        /// </summary>
        public static int LastStrength
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"LastStrength", 1); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"LastStrength", value); }
        }

        /// <summary>
        /// Value names begin with the filter number and a hyphen, for example 2-Reduction, and all
        /// filter settings share the same main key.
        /// </summary>
        public static string Filter1_Harmonics
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"1-Harmonics", ""); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"1-Harmonics", value); }
        }

        public static string Filter1_Reduction
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"1-Reduction", ""); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"1-Reduction", value); }
        }

        public static string Filter2_Reduction
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"2-Reduction", ""); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"2-Reduction", value); }
        }

        public static string Filter3_Reduction
        {
            get { return Utils.SettingsHelp.LoadCU(Constants.Registry.MainKey, @"3-Reduction", ""); }
            set { Utils.SettingsHelp.SaveCU(Constants.Registry.MainKey, @"3-Reduction", value); }
        }
    }
}
