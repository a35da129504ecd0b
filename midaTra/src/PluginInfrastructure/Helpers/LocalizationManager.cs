/*
 * Keeps one process-wide message table loaded from an XML file chosen by language. Initialize
 * builds a fresh table and swaps it in only when the whole file is valid, then records the
 * language and raises OnLanguageChanged. GetMessage falls back to returning the key, so lookups
 * work before any language loads and when an entry is missing. All state is static, so a language
 * switch changes the text for every caller.
 */
using midaTra.Core.Helpers;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace midaTra.PluginInfrastructure.Helpers
{
    public class LocalizationManager
    {
        public delegate void LanguageChanged();
        public static event LanguageChanged OnLanguageChanged;
        private static bool _initialized;
        private static Dictionary<string, string> _messages;
        private static string _currentLanguage;

        public static LocalizationInitializationResult Initialize(string language)
		{
			var result = new LocalizationInitializationResult();

            // Asking for the current language succeeds without reloading. Because _currentLanguage
            // starts as null, a first Initialize(null) also succeeds, but nothing is loaded and
            // _initialized stays false.
            if (language == _currentLanguage)
            {
                result.IsSuccess = true;
                return result;
            }

			var localizationFilePathSetting = SettingManager.GetSetting<string>(Constants.APP_SETTING_LOCALIZATION_FILE_PATH);

			if (!localizationFilePathSetting.IsSuccess)
			{
                result.ErrorMessage = SettingManager.GetSettingSimple(Constants.ERROR_LOCALIZATION_FILE_PATH_NOT_DEFINED);
				return result;
			}

            // The language is placed into a file path, so it must be one file-name segment: dot,
            // dot-dot and values with invalid file-name characters are reported as file not found.
            if (!IsFileNameSegment(language))
            {
                result.ErrorMessage = SettingManager.GetSettingSimple(Constants.ERROR_LOCALIZATION_FILE_NOT_FOUND);
                return result;
            }

            // A malformed file throws from TryGetXml and the exception leaves Initialize.
            var localizationXml = XmlFileHelper.TryGetXml(string.Format(localizationFilePathSetting.SettingValue, language));

			if (localizationXml == null)
			{
                result.ErrorMessage = SettingManager.GetSettingSimple(Constants.ERROR_LOCALIZATION_FILE_NOT_FOUND);
                return result;
			}

            var messages = localizationXml.GetElementsByTagName("messages");

            // GetElementsByTagName searches the whole document, so exactly one messages element
            // must exist anywhere in it.
            if (messages == null || messages.Count != 1)
            {
                result.ErrorMessage = SettingManager.GetSettingSimple(Constants.ERROR_LOCALIZATION_FILE_FORMATTED_NOT_PROPERLY);
                return result;
            }

            var xmlMessages = messages[0];

            var newMessages = new Dictionary<string, string>();

            // Each child element's name becomes a key and its text becomes the value. Comments are
            // skipped; a repeated element name rejects the file and keeps the current table.
            foreach (XmlNode messageNode in xmlMessages.ChildNodes)
            {
                if (messageNode.NodeType != XmlNodeType.Element)
                    continue;

                if (newMessages.ContainsKey(messageNode.Name))
                {
                    result.ErrorMessage = SettingManager.GetSettingSimple(Constants.ERROR_LOCALIZATION_FILE_FORMATTED_NOT_PROPERLY);
                    return result;
                }

                newMessages.Add(messageNode.Name, messageNode.InnerText);
            }

            // The table, language and flag change only here; every earlier return leaves the
            // previous language fully in place.
            _messages = newMessages;

            result.IsSuccess = true;
            _initialized = result.IsSuccess;

            if (_initialized)
            {
                _currentLanguage = language;

                if (OnLanguageChanged != null)
                {
                    OnLanguageChanged();
                }
            }

            return result;
        }

        /// <summary>
        /// Null passes this check.
        /// </summary>
        private static bool IsFileNameSegment(string value)
        {
            if (value == null)
                return true;

            if (value == "." || value == "..")
                return false;

            return value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Before any successful load, GetMessage of InfoServerStarted returns InfoServerStarted
        /// itself.
        /// </summary>
        public static string GetMessage(string key)
		{
            if (!_initialized || _messages == null)
                return key;

			if (!_messages.ContainsKey(key))
                return key;

            return _messages[key];
		}
    }
}
