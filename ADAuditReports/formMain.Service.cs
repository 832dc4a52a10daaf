using System;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;
using ILogonManager;

namespace ADAuditReports
{
    public partial class formMain : FormBase
    {
        /// <summary>
        /// Reads the service settings (host and port of the logon service) from the given file; null when there is none.
        /// </summary>
        public object ReadServiceSetting(string filePath)
        {
            // Returns object, so callers cast the result to ServiceSetting.
            return ServiceSetting.Load(filePath);
        }

        /// <summary>
        /// Tells whether the logon service answers the console's calls: through the console's channel (logOnClient, made
        /// from this client) when there is one. Under Mono a channel that is made and not yet used holds the service's
        /// listener, so a second channel would wait for it.
        /// </summary>
        public bool IsServiceConnected(ServiceClient client)
        {
            string message = string.Empty;
            // The console's existing channel is always preferred. The given client makes a new one
            // only when none exists yet.
            ILogonClient logonClient = logOnClient ?? client.GetLogonClient(out message);
            if (logonClient == null)
            {
                return false;
            }
            try
            {
                // The version and message are discarded. Any exception at all counts as not
                // connected.
                logonClient.ServiceVersion(out message);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes the main window the owner of the send report control's dialogs (the control lives in a drop down).
        /// </summary>
        public void RegisterSendReportControl(FormSendReport sendReport)
        {
            sendReport.OwnerForm = this;
        }
    }

    /// <summary>
    /// The answer of the update check: what the vendor's site says about a newer version.
    /// </summary>
    public class DownloadState
    {
        /// <summary>
        /// Raw body of the update check response, shown verbatim after a line break.
        /// </summary>
        public string strResponse;

        public void HandleResponse(object sender, EventArgs e)
        {
            MessageBox.Show(string.Format("A new version of {0} is available:{1}{2}", LogonCommonVariables.ApplicationName, Environment.NewLine, strResponse),
                LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
