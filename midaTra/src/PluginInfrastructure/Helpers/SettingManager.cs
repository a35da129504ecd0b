/*
 * Reads and writes entries in the application's appSettings. GetSetting converts the stored string
 * with the type's TypeDescriptor converter using the invariant culture. It reports missing or
 * unconvertible entries through its result instead of throwing. GetSettingSimple returns the raw
 * text, or the key itself when the entry is absent.
 */
using System.Configuration;
using System.ComponentModel;

namespace midaTra.PluginInfrastructure.Helpers
{
    /// <summary>
    /// When IsSuccess is false, SettingValue is left as default(T).
    /// </summary>
    public class SettingAcquisitionResult<T>
    { 
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public T SettingValue { get; set; }
    }

    public static class SettingManager
    {
        public static SettingAcquisitionResult<T> GetSetting<T>(string key)
        {
            var result = new SettingAcquisitionResult<T>();

            var value = ConfigurationManager.AppSettings[key];

            if (value == null)
            {
                result.ErrorMessage = string.Format(LocalizationManager.GetMessage(Constants.ERROR_SETTING_NOT_FOUND), key);
            
                return result;
            }

            try
            {
                var converter = TypeDescriptor.GetConverter(typeof(T));

                // For int, 8181 converts to 8181 while abc throws and becomes the type-mismatch
                // error; the invariant culture makes 1.5 parse the same way under any locale.
                result.SettingValue = (T)converter.ConvertFromInvariantString(value);

                result.IsSuccess = true;
            }
            catch
            {
                result.ErrorMessage = string.Format(LocalizationManager.GetMessage(Constants.ERROR_SETTING_TYPE_MISMATCH), key);
            }

            return result;
        }

        public static string GetSettingSimple(string key)
        {
            var value = ConfigurationManager.AppSettings[key];

            if (value == null)
                return key;

            return value;
        }

        /// <summary>
        /// The key must already exist in the file: the settings indexer returns null for an absent
        /// key, and assigning Value then throws.
        /// </summary>
        public static void SaveSetting(string key, string value)
        {
            var localConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            localConfiguration.AppSettings.Settings[key].Value = value;

            localConfiguration.Save(ConfigurationSaveMode.Modified);
        }
    }
}
