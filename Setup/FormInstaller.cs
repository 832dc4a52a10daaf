/*
 * Windows Forms installer window that installs, repairs and uninstalls two components, a service
 * and a user component, by running msiexec and then re-reading each product's installed state to
 * update labels and buttons. Install and repair run msiexec synchronously through
 * InstallorUninstall. Uninstalls show a modal progress form while a background worker runs. A
 * separate background worker asks a remote text endpoint for the latest version and reveals a link
 * label when it differs. The component and setup names set in the constructor are shared by every
 * handler.
 */
namespace Setup
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using ValriRix;
    using GeneralLib.Install;
    using LogonCommonLibrary;
    using System.Net;

    public partial class FormInstaller : FormBase
    {
        public FormInstaller()
        {
            // The two component names are the registry product names looked up by GetProductInfo,
            // and must match exactly the names LaunchApplication compares against to pick a
            // configuration executable.
            this.ServiceComponentName = "AD Logon Reporting Service";
            this.WindowsComponentName = "AD Logon Reporting";
            this.ServiceComponentSetUp = "AD_Logon_Reporting_Service_SetUp.exe";
            this.UserComponentSetUp = "WebSetup.msi";

            this.InitializeComponent();

            this.Text = string.Format(LogonCommonVariables.ApplicationName + " Installer" + " {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                LogonCommonLibrary.LogonCommonVariables.ApplicationName);
        }       

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void bgwUpdateChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a BackgroundWorker thread, so any UI change must go through Invoke; both
            // catch blocks swallow every error, so a network or parse failure just leaves the
            // update label hidden.
            try
            {
                string CurrentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The current assembly version travels as the "current" query value of a POST with
                // no body.
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(string.Format("{0}?current={1}", "http://updates.example/adlogonrptupdate/adlogonrptupdate.txt", CurrentVersion));
                string strResponse = string.Empty;
                req.Method = "POST";

                try
                {
                    using (StreamReader sr = new StreamReader(req.GetResponse().GetResponseStream()))
                    {
                        strResponse = sr.ReadToEnd();
                    }

                    if (!string.Equals(strResponse, LogonCommonLibrary.LogonCommonVariables.ProductVersion, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            // The fetched text is kept in the label's Tag so the label's click
                            // handling can read it later.
                            this.llblMsg.Tag = strResponse;
                            this.llblMsg.Visible = true;
                        }));
                    }
                }
                catch
                {
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Uninstalling the componenet.
        /// </summary>
        /// <param name="productName">productname to find the componenet in the registry</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void Uninstall(string productName)
        {
            try
            {
                GeneralLib.Install.ProgramInfo programInfo;
                using (Process msiExec = new Process())
                {
                    msiExec.StartInfo.FileName = "msiexec.exe";
                    string strCmdArgs = null;
                    // The product code comes from InstalledProgram.GetProductInfo using the
                    // product name.
                    programInfo = InstalledProgram.GetProductInfo(productName);
                    // "/x" removes the product by its code and "/qn" runs with no user interface
                    // at all.
                    strCmdArgs = string.Concat("/x ", programInfo.productID, " /qn");
                    msiExec.StartInfo.Arguments = strCmdArgs;
                    msiExec.Start();
                    // Blocks the calling thread until msiexec finishes, so the caller's next step
                    // sees the final installed state.
                    msiExec.WaitForExit();
                    msiExec.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LogonCommonLibrary.LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// To handle either install or uninstall option
        /// </summary>
        /// <param name="isInst">true incase of install option false incase of uninstall option.</param>
        /// <param name="path">Absolute path where the setup file is available.</param>
        /// <param name="productName">productname to find the componenet in the registry</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void InstallorUninstall(bool isInst, string path, string productName)
        {
            try
            {
                // The whole layout panel is disabled while msiexec runs and re-enabled in finally,
                // even when starting msiexec throws.
                tlpInstaller.Enabled = false;
                Process msiExec = new Process();
                GeneralLib.Install.ProgramInfo programInfo = InstalledProgram.GetProductInfo(productName);
                // Uninstall passes the product code from the lookup; install passes the setup file
                // as given, so a bare name such as "WebSetup.msi" resolves against the working
                // directory.
                string arguments = isInst.Equals(false) ? programInfo.productID : path;
                string option = isInst.Equals(false) ? "x" : "i";
                // For example, install gives "/i WebSetup.msi /qb-!"; "/qb-!" shows basic progress
                // UI without the final modal dialog and hides the Cancel button.
                msiExec.StartInfo.Arguments = string.Format(@"/{0} {1} /qb-!", option, arguments);                
                msiExec.StartInfo.FileName = "msiexec.exe";
                msiExec.Start();
                // WaitForExit runs on the UI thread, so the form does not repaint until msiexec
                // exits.
                msiExec.WaitForExit();
                msiExec.Close();
                msiExec.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LogonCommonLibrary.LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                tlpInstaller.Enabled = true;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void llblUserInst_LinkClicked(object sender, EventArgs e)
        {
            // Called on the UI thread, Invoke runs the delegate synchronously, so the install
            // finishes before the handler returns.
            this.Invoke(new EventHandler(delegate
            {
                this.InstallorUninstall(true, UserComponentSetUp, WindowsComponentName);
            }));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void llblUserRepair_LinkClicked(object sender, EventArgs e)
        {
            this.Invoke(new EventHandler(delegate
            {
                // Repair uses the same install call and MSI as a fresh install.
                this.InstallorUninstall(true, UserComponentSetUp, WindowsComponentName);
            }));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void llblUserUninst_LinkClicked(object sender, EventArgs e)
        {
            GeneralLib.Install.ProgramInfo programInfo;
            // Cancelling the confirmation returns before anything changes.
            if (DialogResult.OK != MessageBox.Show("This action will only uninstall the Reporting component, the Reporting database will still exist! Click OK to proceed.", LogonCommonLibrary.LogonCommonVariables.ApplicationName,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            else
            {
                this.formProgress = new FormProgress("Uninstalling...", false);
                this.bgwWebUninst.RunWorkerAsync();
                // ShowDialog blocks here until the progress form closes, so the installed-state
                // check below runs only after the uninstall worker has finished with it.
                this.formProgress.ShowDialog(this);
                programInfo = InstalledProgram.GetProductInfo(this.WindowsComponentName);

                // If the product is still registered, the labels and buttons stay as they were.
                if (programInfo.isInstalled)
                {
                    return;
                }
                else
                {
                    lblUserInstVer.Text = "Not Installed";
                    btnWebInst.Enabled = true;
                    btnWebRepair.Enabled = false;
                    btnWebUninst.Enabled = false;
                    btnWebConfig.Enabled = false;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private static void LaunchApplication(object productname, object path)
        {
            try
            {
                bool autoReport = false;
                string ApplicationPath = string.Empty, strProductName = string.Empty;
                strProductName = (string)productname;
                // Unrecognised product names leave ApplicationPath empty, so the bare path itself
                // is started.
                if (strProductName == "AD Logon Reporting Service")
                {
                    ApplicationPath = "AD_Logon_Reporting_Service_Edition_Configuration.exe";
                }
                else if (strProductName == "AD Logon Reporting")
                {
                    ApplicationPath = "AD_Logon_Reporting_Edition_Configuration.exe";
                }

                using (Process p = new Process())
                {
                    // Path and file name are joined with no separator, so path must already end
                    // with one.
                    p.StartInfo.FileName = string.Concat(path, ApplicationPath);
                    p.Start();
                    if (!autoReport)
                    {
                        // Closing releases this process handle only; the launched configuration
                        // program keeps running.
                        p.Close();
                    }
                }
            }
            catch
            {

            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void llblSvcInst_Click(object sender, EventArgs e)
        {
            // After msiexec exits the installed state is re-read, and the buttons change only when
            // the product is now registered.
            this.InstallorUninstall(true, ServiceComponentSetUp, ServiceComponentName);

            GeneralLib.Install.ProgramInfo programInfo = InstalledProgram.GetProductInfo(ServiceComponentName);
            if (programInfo.isInstalled)
            {
                this.lblSvcInstalledVer.Text = string.Format("v{0}", programInfo.version);

                btnSvcInst.Enabled = false;
                btnSvcUninst.Enabled = true;
                btnSvcRepair.Enabled = true;
                btnLaunchService.Enabled = true;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void llblSvcRepair_Click(object sender, EventArgs e)
        {
            this.InstallorUninstall(true, ServiceComponentSetUp, ServiceComponentName);

            // Repair ends in the not-installed state only if the product is gone after msiexec
            // exits; otherwise the buttons stay unchanged.
            GeneralLib.Install.ProgramInfo programInfo = InstalledProgram.GetProductInfo(ServiceComponentName);

            if (!programInfo.isInstalled)
            {
                this.lblSvcInstalledVer.Text = "Not Installed";

                btnSvcInst.Enabled = true;
                btnSvcRepair.Enabled = false;
                btnSvcUninst.Enabled = false;
                btnLaunchService.Enabled = false;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void llblSvcUninst_Click(object sender, EventArgs e)
        {
            FormDialogBox formCSVPath = null;

            GeneralLib.Install.ProgramInfo programInfo;
            formCSVPath = new FormDialogBox("Do you want to delete the database?", LogonCommonLibrary.LogonCommonVariables.ApplicationName);
            formCSVPath.Icon = this.Icon;
            // Only an OK result from the first dialog continues; any other result aborts before
            // the uninstall starts.
            if (DialogResult.OK != formCSVPath.ShowDialog())
            {
                return;
            }
            else
            {
                // The database choice is stored in the field before RunWorkerAsync, so it is
                // already set when the worker begins.
                this._deleteDatabase = formCSVPath.ShowDialogBox();
                this.formProgress = new FormProgress("Uninstalling...", false);
                this.bgwServiceUninst.RunWorkerAsync();
                this.formProgress.ShowDialog(this);
                // Checked after the modal progress form closes, so it reflects the finished
                // uninstall.
                programInfo = InstalledProgram.GetProductInfo(ServiceComponentName);
                if (!programInfo.isInstalled)
                {
                    btnSvcInst.Enabled = true;
                    this.lblSvcInstalledVer.Text = "Not Installed";
                    btnSvcRepair.Enabled = false;
                    btnSvcUninst.Enabled = false;
                    btnLaunchService.Enabled = false;
                }
            }
        }

        private void UninstallService()
        {
            // Invoke marshals the silent uninstall onto the UI thread and blocks the calling
            // thread until msiexec exits.
            this.Invoke(new EventHandler(delegate
            {
                this.Uninstall(this.ServiceComponentName);
            }));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "N/A")]
        private void llblLaunchService_Click(object sender, EventArgs e)
        {
            // LaunchApplication does not wait for the started program, so the panel is re-enabled
            // as soon as the process has started.
            tlpInstaller.Enabled = false;
            this.Invoke(new EventHandler(delegate
            {
                // FindDirectory supplies the folder holding the configuration executable.
                LaunchApplication(this.ServiceComponentName, this.FindDirectory());
            }));
            tlpInstaller.Enabled = true;
        }

        private void llblVideoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a URL hands it to the shell, which opens it in the default
            // browser.
            Process.Start("http://www.reporting.example/video");
        }

        private void llblLiveDemo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.reporting.example/demo");
        }
    }
}
