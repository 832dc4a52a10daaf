/*
 * Plain settings holders: MailContentPars pairs an AD action with mail text, and RestoreSettings
 * and DeleteSettings hold restore and delete choices. Constructors set the strings to empty
 * instead of null.
 */
using GeneralLib;

namespace LogonCommonLibrary
{
    public class MailContentPars
    {
        public ADAction AdAction;
        public string Subject;
        public string Content;
        /// <summary>
        /// Notification defaults to Optional unless a caller sets it.
        /// </summary>
        public NotificationOptions NotifyOption = NotificationOptions.Optional;

        public MailContentPars()
        {
            Subject = string.Empty;
            Content = string.Empty;
        }
    }

    public class RestoreSettings
    {
        public string AlwaysRestoreContainer;
        public bool AlwaysRestoreToDefaultContainer;
        public string UseThisContainerWhenLKPNotAvail;
        public GeneralLib.ADUtil.RestoreOptions RestoreOption;
        /// <summary>
        /// Child objects of a restored container are restored unless this is turned off.
        /// </summary>
        public bool RestoreChildObjectsForContainer = true;

        public RestoreSettings()
        {
            AlwaysRestoreContainer = string.Empty;
            UseThisContainerWhenLKPNotAvail = string.Empty;
        }
    }

    public class DeleteSettings
    {
        public DeleteOptions DeleteOption;
        public bool AllowToDeleteContainers = false;
    }
}
