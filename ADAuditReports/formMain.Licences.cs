/*
 * Handles the main form's status and content duties: it flags database and group policy problems
 * through a status link, records the connected domain, checks the licence, looks for a newer
 * version in the background and hosts the registered-licences view. SetConnectedDomain writes
 * GlobalVariables.ConnectedDomain, which SetDBStatus and CheckLicense both read through
 * logOnClient, so the domain should be set before either runs. DownloadInBackground runs off the
 * UI thread and hands any update response back to the form with BeginInvoke. The licences form is
 * cached in licensesForm until UIRefresh drops it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ADLibrary;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    public partial class formMain : FormBase
    {
        /// <summary>
        /// Write-only property. The link is hidden only when the value is true, no policy in the
        /// domain's status reports "N/A", and at least three policies are returned.
        /// </summary>
        public bool SetDBStatus
        {
            set
            {
                Dictionary<LogonAuditPolicy, string> connectedDomainStatus;
                string errorMessage=string.Empty;
                // Reads the status for GlobalVariables.ConnectedDomain, so the domain must already
                // be set; errorMessage is not used afterwards.
                connectedDomainStatus = logOnClient.GPOConfigurationStatus(GlobalVariables.ConnectedDomain, out errorMessage);
                
                bool isValidGpo = value && !connectedDomainStatus.ContainsValue("N/A") && connectedDomainStatus.Count >= 3;

                StatusLink.Visible = !(isValidGpo);

                if (isValidGpo)
                {
                    return;
                }
                // The value is true but the policy check failed, so the text is kept from index 92
                // onward and its first 72 characters become the link. If the value is false while
                // policies are fine (say three entries, none "N/A"), only the first 92 characters
                // are kept. If both fail, the text stays unchanged.
                if (value)
                {
                    StatusLink.Text = StatusLink.Text.Substring(92);
                    StatusLink.LinkArea = new LinkArea(0, 72);
                }
                else if (connectedDomainStatus.Count >= 3 && !connectedDomainStatus.ContainsValue("N/A"))
                {
                    StatusLink.Text = StatusLink.Text.Substring(0, 92);
                }
            }
        }

        public string SetConnectedDomain
        {
            set
            {
                // One domain name feeds the global, the current name and the button caption; the
                // scope DN is then derived from it, and serverName is ignored.
                GlobalVariables.ConnectedDomain = CurrentDomainName = domainButton.Text = value;
                string serverName = string.Empty;
                GlobalVariables.ConnectedScope = CurrentDomainScope =
                    ADCommonMethods.GetScopeDnFromDomain(value, out serverName);
            }
        }

        /// <summary>
        /// Releases the content controls of the application.
        /// </summary>
        public void UIRefresh()
        {
            if (ConfigurationsControl != null)
            {
                ConfigurationsControl = null;
            }
            if (ReportsControl != null)
            {
                ReportsControl = null;
            }
            // Clearing licensesForm makes the next ShowRegisteredLicenses build a new form instead
            // of reshowing the cached one.
            if (licensesForm != null)
            {
                licensesForm = null;
            }
        }

        /// <summary>
        /// This method is used to check whether the application is Trial or Licensed version
        /// </summary>
        public void CheckLicense()
        {
            string errorMessage = string.Empty;
            // Without a client only the label is cleared; IsTrialVersion and IsLicensed keep their
            // previous values.
            if (logOnClient == null)
            {
                StatusLabel.Text = string.Empty;
                return;
            }
            licStatus = logOnClient.IsValidTrialorLicensedVersion(GlobalVariables.ConnectedDomain,  out licMessage,out errorMessage);
            if (licStatus == LicStatus.Trial)
            {
                FormBase.IsTrialVersion = true;
               
            }
            else
            {
                FormBase.IsTrialVersion = false;
            }
            // Trial counts as licensed. Trial gives trial true and licensed true, Success gives
            // trial false and licensed true, and any other status gives both false.
            if (licStatus == LicStatus.Trial || licStatus == LicStatus.Success)
            {
                FormBase.IsLicensed = true;
            }
            else
            {
                FormBase.IsLicensed = false;
            }

            // The dialog appears for every status except Success, Trial included. Yes opens the
            // purchase page in the default browser, No opens UcWebService with argument 2, and any
            // other result does nothing.
            if (licStatus != LicStatus.Success)
            {
                FormTrialInfo frmTrialInfo = new FormTrialInfo(licStatus, licMessage);
                DialogResult result = frmTrialInfo.ShowDialog();
                switch (result)
                {
                    case DialogResult.Yes:
                        Process.Start("http://www.vendor.example/buy");
                        break;
                    case DialogResult.No:
                        UcWebService webService = new UcWebService(2);
                        webService.ShowDialog();
                        break;
                }
            }

            // The label shows the enum name and the tooltip shows the message returned with it.
            StatusLabel.Text = licStatus.ToString();
            StatusLabel.ToolTipText = licMessage;
        }

        #region Download New Version

        /// <summary>
        /// This method reads the new version information for the running version from the web
        /// and notifies the form when a new version is available.
        /// </summary>
        private  void DownloadInBackground(object e, DoWorkEventArgs m)
        {
            EventHandler webresponseevent = null;
            DownloadState obj = new DownloadState();
            // Runs as a DoWork handler. The query carries the running assembly's version, so the
            // reply applies to that build.
            string url = "http://www.vendor.example/updateadauditreports?version=" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = "text/html";

            StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream());
            obj.strResponse = sr.ReadToEnd();
            sr.Close();

            // Only a case-insensitive "NoUpdate" stops here; any other reply, even an empty one,
            // goes to DownloadState.HandleResponse.
            if (string.Equals(obj.strResponse, "NoUpdate", StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            if (webresponseevent == null)
                webresponseevent = new EventHandler(obj.HandleResponse);
            // BeginInvoke runs the handler on the form's UI thread, because this method runs on a
            // worker thread.
            this.BeginInvoke(webresponseevent);
        }

        #endregion

        /// <summary>
        /// This method sets up the painting, the theme caption and the view mode of the form.
        /// </summary>
        private  void InitializeAppearance(object e, EventArgs m)
        {
            // Double buffering together with AllPaintingInWmPaint cuts flicker during repaints.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            ThemeDropDown.Text = "Theme: " + (FormBase.themeManager.theme);
            GridModeRadio.Checked = true;
            // Grid mode is selected and the classic option is hidden.
            ClassicModeRadio.Visible = false;
            HeaderPanel.BringToFront();
        }

        /// <summary>
        /// This method shows the registered licenses in the content area when the report mode is selected.
        /// </summary>
        private void ShowRegisteredLicenses( object e, EventArgs m)
        {
            // Outside report mode the content area is left untouched.
            if (!ReportModeRadio.Checked)
            {
                return;
            }

            ClearContent();
            if (licensesForm != null)
            {
                licensesForm.Show();
                return;
            }

            // The form is created once, without a border and not top-level, so AddToContent can
            // host it inside the content area.
            licensesForm = new FormRegisteredLicenses();
            licensesForm.FormBorderStyle = FormBorderStyle.None;
            licensesForm.TopLevel = false;
            AddToContent(licensesForm);
            licensesForm.Show();
        }
    }
}
