/*
 * Holds fixed interface texts, translation keys and small enums shared by the program's forms.
 */
namespace RadeonPro
{
    internal static class Strings
    {
        /// <summary>
        /// A format string: string.Format replaces {0} with its first argument.
        /// </summary>
        public const string DriverFormat = "NAME: {0}";
        public const string Dummy = "Dummy";
        public const string SomeOperationInProgress = "An operation is in progress...";
        public const string Cancel = "Cancel";
        public const string RadeonProSettings = "RadeonPro Settings";
        public const string Close = "Close";
        public const string SettingUp = "Setting up...";
    }

    /// <summary>
    /// Translation keys shared by the dialogs.
    /// </summary>
    internal static class L
    {
        public const string _Yes = "IDS_YES";
        public const string _No = "IDS_NO";
        public const string _OK = "IDS_OK";
        public const string _Cancel = "IdsOpCancel";
    }

    public enum Languages
    {
        English,
        SimplifiedChinese
    }

    public enum FormRememberSettingIcon
    {
        Question,
        Asterisk,
        Warning,
        Elevation,
        Error,
        Stop,
        Information
    }

    /// <summary>
    /// Has no members, so only its default value 0 exists.
    /// </summary>
    public enum BaseControls
    {
    }

    /// <summary>
    /// Values 0 to 3, the range of RPSSD.iCorner.
    /// </summary>
    public enum CornerPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// Transparent is 0 and Opaque is 1, the values of RPSSD.iOpacity.
    /// </summary>
    public enum OpacityLevel
    {
        Transparent,
        Opaque
    }

    public delegate void UpdateHandler();
}
