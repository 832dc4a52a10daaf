namespace GeneralLib
{
    /// <summary>The AD action a mail content belongs to.</summary>
    public enum ADAction { None }

    /// <summary>Whether a notification mail is sent.</summary>
    public enum NotificationOptions { None, Optional }

    /// <summary>
    /// The only value, so it is also the default (0).
    /// </summary>
    public enum DeleteOptions { DoNotDeleteProtected }

    /// <summary>Which rows an export writes (OnlyVisible, ExportSearchObjects, ExportVisibleColumn) and the preferred export format (Excel, Csv, Pdf).</summary>
    public enum ExportOptions { OnlyVisible, ExportSearchObjects, ExportVisibleColumn, Excel, Csv, Pdf }
}

namespace GeneralLib.ADUtil
{
    /// <summary>
    /// The only value, so it is also the default (0).
    /// </summary>
    public enum RestoreOptions { LastKnownParent }
}
