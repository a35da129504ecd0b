/*
 * Holds string keys used across the program. APP_SETTING_ values name entries in the application's
 * appSettings, read through SettingManager. The ERROR_ and INFO_ values in use are looked up
 * through LocalizationManager.GetMessage. That lookup returns the key itself when no text is
 * loaded, so a missing translation shows up verbatim, for example ErrorConnectionNotFound.
 */
namespace midaTra.PluginInfrastructure.Helpers
{
    public class Constants
    {
        /// <summary>
        /// Read with SettingManager.GetSetting; a missing entry yields the ERROR_SETTING_NOT_FOUND
        /// text with this key filled in.
        /// </summary>
        public const string APP_SETTING_PLUGIN_HOSTER_VERSION = "PluginHosterVersion";
        public const string APP_SETTING_PLUGIN_DIRECTORY = "PluginDirectory";
        public const string APP_SETTING_APPLICATION_ID = "ApplicationId";
        /// <summary>
        /// Its value is a format string, and LocalizationManager puts the language into {0}; for
        /// example, lang\{0}.xml with en becomes lang\en.xml.
        /// </summary>
        public const string APP_SETTING_LOCALIZATION_FILE_PATH = "LocalizationFilePath";
        public const string APP_SETTING_DEFAULT_LANGUAGE = "DefaultLanguage";
        public const string APP_SETTING_SERVER_ADDRESS = "ServerAddress";
        public const string APP_SETTING_WS_SERVER_PORT = "WsServerPort";
        public const string APP_SETTING_WSS_SERVER_PORT = "WssServerPort";
        public const string APP_SETTING_TRAY_ICON_TITLE = "TrayIconTitle";
        public const string APP_SETTING_LOG_MESSAGE_COUNT = "LogMessageCount";
        public const string APP_SETTING_EVENT_LOG_NAME = "EventLogName";
        public const string APP_SETTING_EVENT_SOURCE_NAME = "EventSourceName";
        public const string APP_SETTING_IS_EVENT_SOURCE_CREATED = "IsEventSourceCreated";

        public const string CAPTION_BUTTON_START = "CaptionButtonStart";
        public const string CAPTION_BUTTON_STOP = "CaptionButtonStop";
        public const string CAPTION_BUTTON_RESTART = "CaptionButtonRestart";
        public const string CAPTION_BUTTON_HISTORY = "CaptionButtonHistory";
        public const string CAPTION_BUTTON_EXIT = "CaptionButtonExit";
        public const string CAPTION_HISTORY_WINDOW_TITLE = "CaptionHistoryWindowTitle";

        /// <summary>
        /// Keys passed to LocalizationManager.GetMessage for error texts; some of those texts are
        /// used as format strings.
        /// </summary>
        public const string ERROR_SYSTEM_ERROR = "ErrorSystemError";
        public const string ERROR_INITIALIZATION_FAILED = "ErrorInitializationFailed";
        public const string ERROR_NO_PARAMETERS_PASSED = "ErrorNoParametersPassed";
        public const string ERROR_REQUIRED_PARAMETER_NOT_PASSED = "ErrorRequiredParameterNotPassed";
        public const string ERROR_PARAMETER_PARSING_FAILED = "ErrorParameterParsingFailed";
        public const string ERROR_REQUEST_NOT_ALLOWED = "ErrorRequestNotAllowed";
        public const string ERROR_DEFAULT_LANGUAGE_NOT_DEFINED = "ErrorDefaultLanguageNotDefined";
        /// <summary>
        /// These three are resolved from appSettings through GetSettingSimple instead of from the
        /// localization table, so they still have text when that table fails to load.
        /// </summary>
        public const string ERROR_LOCALIZATION_FILE_NOT_FOUND = "ErrorLocalizationFileNotFound";
        public const string ERROR_LOCALIZATION_FILE_PATH_NOT_DEFINED = "ErrorLocalizationFilePathNotDefined";
        public const string ERROR_LOCALIZATION_FILE_FORMATTED_NOT_PROPERLY = "ErrorLocalizationFileFormattedNotProperly";
        /// <summary>
        /// This text and the type-mismatch text are format strings that receive the setting key as
        /// {0}.
        /// </summary>
        public const string ERROR_SETTING_NOT_FOUND = "ErrorSettingNotFound";
        public const string ERROR_SETTING_TYPE_MISMATCH = "ErrorSettingTypeMismatch";
        public const string ERROR_APPLICATION_INSTANCE_ALREADY_RUNNING = "ErrorApplicationInstanceAlreadyRunning";
        /// <summary>
        /// Sent as the reply when a message arrives for a connection with no handler.
        /// </summary>
        public const string ERROR_CONNECTION_SESSION_NOT_FOUND = "ErrorConnectionSessionNotFound";
        /// <summary>
        /// Reported through the OnError callback when SendMessage is given an unknown connection
        /// Guid.
        /// </summary>
        public const string ERROR_CONNECTION_NOT_FOUND = "ErrorConnectionNotFound";
        /// <summary>
        /// Sent as the reply when an incoming message cannot be parsed.
        /// </summary>
        public const string ERROR_PARSING_REQUEST_MESSAGE = "ErrorParsingRequestMessage";
        /// <summary>
        /// The listener uses this text as a format string with the exception as its argument; the
        /// Launcher appends the exception after a colon.
        /// </summary>
        public const string ERROR_LAUNCHING_SERVER = "ErrorLaunchingServer";
        public const string ERROR_REQUEST_MESSAGE_FORMATTED_NOT_PROPERLY = "ErrorRequestMessageFormattedNotProperly";
        public const string ERROR_PROCESSING_REQUEST_MESSAGE = "ErrorProcessingRequestMessage";
        public const string ERROR_PLUGIN_NAME_NOT_SPECIFIED = "ErrorPluginNameNotSpecified";
        public const string ERROR_PLUGIN_HOSTER_SUPPORTED_VERSIONS_NOT_SPECIFIED = "ErrorPluginHosterSupportedVersionsNotSpecified";
        public const string ERROR_PLUGIN_HOSTER_VERSION_NOT_SUPPORTED = "ErrorPluginHosterVersionNotSupported";
        public const string ERROR_PLUGIN_ALREADY_INITIALIZED = "ErrorPluginAlreadyInitialized";
        public const string ERROR_PLUGIN_ASSEMBLY_NOT_FOUND = "ErrorPluginAssemblyNotFound";
        public const string ERROR_PLUGIN_CONTAINER_NOT_FOUND = "ErrorPluginContainerNotFound";
        public const string ERROR_PLUGIN_NOT_INITIALIZED = "ErrorPluginNotInitialized";
        public const string ERROR_INITIALIZING_COMPONENT = "ErrorInitializingComponent";
        public const string ERROR_FINALIZING_COMPONENT = "ErrorFinalizingComponent";
        public const string ERROR_CALLING_COMPONENT = "ErrorCallingComponent";
        public const string ERROR_SUBSCRIBING_ON_COMPONENT_EVENT = "ErrorSubscribingOnComponentEvent";
        public const string ERROR_UNSUBSCRIBING_FROM_COMPONENT_EVENT = "ErrorUnsubscribingFromComponentEvent";
        public const string ERROR_PLUGIN_INSTANCE_NOT_FOUND = "ErrorPluginInstanceNotFound";
        public const string ERROR_PROCEDURE_NAME_EMPTY = "ErrorProcedureNameEmpty";
        public const string ERROR_PROPERTY_VALUE_NOT_PASSED = "ErrorPropertyValueNotPassed";
        public const string ERROR_PROPERTY_VALUE_PASSED_NOT_CORRECTLY = "ErrorPropertyValuePassedNotCorrectly";

        /// <summary>
        /// Logged with the server location appended after a colon.
        /// </summary>
        public const string INFO_SERVER_STARTED = "InfoServerStarted";
        public const string INFO_SERVER_STOPPED = "InfoServerStopped";
    }
}
