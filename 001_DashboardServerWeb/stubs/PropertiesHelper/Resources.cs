// Stand-in for the maker's PropertiesHelper resources (not available here): plain English messages.
namespace PropertiesHelper.Resources.Exceptions
{
    /// <summary>
    /// Every property returns a fixed English message. The tests match fault texts on "does not
    /// exist", "already exists" and "system template", so changing that wording breaks them.
    /// </summary>
    public static class ExceptionsResources
    {
        /// <summary>
        /// Holds the "does not exist" that MissingAlarmIsRefused expects from CloseAlarm with an
        /// unknown Id.
        /// </summary>
        public static string Dashboard_Alarm_NotExists { get { return "The alarm does not exist."; } }
        public static string Dashboard_CriticalError { get { return "A critical error occurred."; } }
        public static string Dashboard_License_Exists { get { return "A licence for this site already exists."; } }
        public static string Dashboard_License_NotExists { get { return "The licence does not exist."; } }
        public static string Dashboard_Map_BadFileFormat { get { return "The file format is not supported."; } }
        public static string Dashboard_Map_ExceedsLimit { get { return "The file exceeds the size limit."; } }
        public static string Dashboard_Map_ExtractFailed { get { return "The file could not be extracted."; } }
        public static string Dashboard_Map_FileIsUploaded { get { return "The file is already uploaded."; } }
        public static string Dashboard_NullReference { get { return "A required value is missing."; } }
        public static string Dashboard_OperationFailed { get { return "The operation failed."; } }
        public static string Dashboard_Server_NotExists { get { return "The server does not exist."; } }
        public static string Dashboard_Server_NotExistsInDB { get { return "The server does not exist in the configuration."; } }
        public static string Dashboard_Site_NotExists { get { return "The site does not exist."; } }
        /// <summary>
        /// Holds the "already exists" that TemplateTests expects when the same name is added twice.
        /// </summary>
        public static string Dashboard_Template_Exists { get { return "A template with this name already exists."; } }
        public static string Dashboard_Template_NotExistsInDB { get { return "The template does not exist in the configuration."; } }
        public static string Dashboard_UserCantDeleteLastAdmin { get { return "The last administrator cannot be removed."; } }
        public static string Dashboard_UserInvalidLogin { get { return "The user name or password is not valid."; } }
        public static string Dashboard_UserIsNotLoggedIn { get { return "The user is not logged in."; } }
        public static string Dashboard_User_Exists { get { return "A user with this name already exists."; } }
        public static string Dashboard_User_NotExists { get { return "The user does not exist."; } }
    }
}

namespace PropertiesHelper.Resources.Messages
{
    /// <summary>
    /// Format strings and notices, as opposed to the exception texts above.
    /// </summary>
    public static class MessageResources
    {
        /// <summary>
        /// Holds the "system template" that SystemTemplateRefusesChanges expects in the fault.
        /// </summary>
        public static string Dashboard_SystemTemplateModified { get { return "A system template cannot be changed."; } }
        /// <summary>
        /// Takes two arguments: with "map" and ".png" it reads "map: the file extension must be
        /// .png."
        /// </summary>
        public static string Dashoard_BadFileFormatFileExtention { get { return "{0}: the file extension must be {1}."; } }
        /// <summary>
        /// Takes three arguments: with "map", 800 and 600 it reads "map: the image must be 800x600
        /// pixels."
        /// </summary>
        public static string Dashoard_BadFileFormatSizeLimit { get { return "{0}: the image must be {1}x{2} pixels."; } }
    }
}
