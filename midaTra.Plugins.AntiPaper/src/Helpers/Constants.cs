/*
 * Holds the string keys looked up in PluginLocalizationManager to produce user-facing text. Each
 * constant's value is identical to its own name, so the key text, not the identifier, is what the
 * lookup receives. The class holds only const members, which are read without an instance and are
 * compiled into every assembly that uses them, so changing a value requires rebuilding those
 * assemblies. The keys fall into two groups by prefix, CAPTION_ and ERROR_.
 */
namespace midaTra.Plugins.AntiPaper.Helpers
{
    public class Constants
    {
        /// <summary>
        /// These are the CAPTION_ keys. The lookup receives exactly this string, so editing a value
        /// changes which text is fetched, while renaming only the identifier does not.
        /// </summary>
        public const string CAPTION_SCAN_WINDOW = "CAPTION_SCAN_WINDOW";
        public const string CAPTION_ERROR_WINDOW = "CAPTION_ERROR_WINDOW";
        public const string CAPTION_ZOOM_FIT_PAGE = "CAPTION_ZOOM_FIT_PAGE";
        public const string CAPTION_PAGESIZE_CUSTOM = "CAPTION_PAGESIZE_CUSTOM";
        public const string CAPTION_FILETYPE_MAIN = "CAPTION_FILETYPE_MAIN";
        public const string CAPTION_FILETYPE_ATTACHMENT = "CAPTION_FILETYPE_ATTACHMENT";
        public const string CAPTION_DOCUMENT_NAME = "CAPTION_DOCUMENT_NAME";
        public const string CAPTION_DOCUMENT_COMMENT = "CAPTION_DOCUMENT_COMMENT";
        public const string CAPTION_DRIVER_MODEL = "CAPTION_DRIVER_MODEL";
        public const string CAPTION_SCANNER = "CAPTION_SCANNER";
        public const string CAPTION_PAGE_HEIGHT = "CAPTION_PAGE_HEIGHT";
        public const string CAPTION_PAGE_WIDTH = "CAPTION_PAGE_WIDTH";
        public const string CAPTION_PAGE_SIZE = "CAPTION_PAGE_SIZE";
        public const string CAPTION_PAPER_SOURCE = "CAPTION_PAPER_SOURCE";
        public const string CAPTION_CONTRAST = "CAPTION_CONTRAST";
        public const string CAPTION_PIXELTYPE = "CAPTION_PIXELTYPE";
        public const string CAPTION_RESOLUTION = "CAPTION_RESOLUTION";
        public const string CAPTION_SAVE_DEFAULT_SCANNING_PARAMETERS = "CAPTION_SAVE_DEFAULT_SCANNING_PARAMETERS";
        public const string CAPTION_REFRESH = "CAPTION_REFRESH";
        public const string CAPTION_CROP = "CAPTION_CROP";
        public const string CAPTION_UPLOAD = "CAPTION_UPLOAD";
        public const string CAPTION_SCAN = "CAPTION_SCAN";
        public const string CAPTION_CLEAR = "CAPTION_CLEAR";
        public const string CAPTION_WAIT = "CAPTION_WAIT";

        /// <summary>
        /// These are the ERROR_ keys, passed to LocalizationManager.GetMessage to build exception
        /// text. PluginWrapper throws a PluginException carrying the text for this key when it is
        /// constructed with a null control.
        /// </summary>
        public const string ERROR_PLUGIN_NOT_INITIALIZED = "ERROR_PLUGIN_NOT_INITIALIZED";
        /// <summary>
        /// PluginWrapper.GetDeviceResolutions throws with this key when the control's resolution
        /// JSON cannot be deserialized, in place of the original deserialization error.
        /// </summary>
        public const string ERROR_DEVICE_RESOLUTIONS_ACQUISITION_FAILED = "ERROR_DEVICE_RESOLUTIONS_ACQUISITION_FAILED";
        public const string ERROR_PLUGIN_FILE_NOT_FOUND = "ERROR_PLUGIN_FILE_NOT_FOUND";
        public const string ERROR_SYSTEM_ERROR = "ERROR_SYSTEM_ERROR";
        public const string ERROR_PAGE_WIDTH_NOT_DEFINED = "ERROR_PAGE_WIDTH_NOT_DEFINED";
        public const string ERROR_PAGE_HEIGHT_NOT_DEFINED = "ERROR_PAGE_HEIGHT_NOT_DEFINED";
        public const string ERROR_PAGE_WIDTH_DEFINED_NOT_CORRECTLY = "ERROR_PAGE_WIDTH_DEFINED_NOT_CORRECTLY";
        public const string ERROR_PAGE_HEIGHT_DEFINED_NOT_CORRECTLY = "ERROR_PAGE_HEIGHT_DEFINED_NOT_CORRECTLY";
        public const string ERROR_PAGE_SIZE_NOT_SELECTED = "ERROR_PAGE_SIZE_NOT_SELECTED";
        public const string ERROR_IMAGE_SIZE_NOT_DEFINED = "ERROR_IMAGE_SIZE_NOT_DEFINED";
        public const string ERROR_CONTRAST_NOT_DEFINED = "ERROR_CONTRAST_NOT_DEFINED";
        public const string ERROR_CONTRAST_VALUE_INVALID = "ERROR_CONTRAST_VALUE_INVALID";
        public const string ERROR_CONTRAST_NOT_SELECTED = "ERROR_CONTRAST_NOT_SELECTED";
        public const string ERROR_PIXELTYPE_NOT_SELECTED = "ERROR_PIXELTYPE_NOT_SELECTED";
        public const string ERROR_RESOLUTION_NOT_DEFINED = "ERROR_RESOLUTION_NOT_DEFINED";
        public const string ERROR_RESOLUTION_NOT_SELECTED = "ERROR_RESOLUTION_NOT_SELECTED";
        public const string ERROR_PAPERSOURCE_NOT_SELECTED = "ERROR_PAPERSOURCE_NOT_SELECTED";
        public const string ERROR_NO_IMAGES_SCANNED = "ERROR_NO_IMAGES_SCANNED";
        public const string ERROR_NO_IMAGES_SCANNED_CHECK_DEVICE = "ERROR_NO_IMAGES_SCANNED_CHECK_DEVICE";
        public const string ERROR_FAILED_INITIALIZING_DEFAULT_SCANNING_PARAMETERS = "ERROR_FAILED_INITIALIZING_DEFAULT_SCANNING_PARAMETERS";
        public const string ERROR_FAILED_INITIALIZING_DOCUMENT_UPLOAD_SETTINGS = "ERROR_FAILED_INITIALIZING_DOCUMENT_UPLOAD_SETTINGS";
        public const string ERROR_FAILED_INITIALIZING_PLUGIN = "ERROR_FAILED_INITIALIZING_PLUGIN";
        public const string ERROR_PLUGIN_SUPPORTED_VERSIONS_NOT_SPECIFIED = "ERROR_PLUGIN_SUPPORTED_VERSIONS_NOT_SPECIFIED";
        public const string ERROR_PLUGIN_VERSION_NOT_SUPPORTED = "ERROR_PLUGIN_VERSION_NOT_SUPPORTED";
    }
}
