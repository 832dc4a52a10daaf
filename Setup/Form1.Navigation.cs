/*
 * Runs the setup wizard's navigation. It validates the chosen port and sends the Next and Restart
 * buttons to background workers that install or restart the service, create the database or run
 * the scope step, with a progress dialog shown while each worker runs. The field installed selects
 * which port box is checked and whether the service is restarted or installed, and missedconfig
 * selects the wizard step. Port edits set changesOccur and Cancel clears it. Each button creates
 * formProgress before starting a worker, and completion handlers close it. Workers pass UI work
 * back to the form through Invoke.
 */
using ValriRix;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Setup
{
    using System.ComponentModel;
    using System.ServiceProcess;

    using global::LogonCommonLibrary;

    using global::ADLibrary;

    using global::DBManager;

    using ADLibrary.ServerTools;

    using GeneralLib.FormUtil;
    using GeneralLib.Install;
    using global::LogonCommonLibrary.TabControlConfig;


    public partial class Form1 : FormBase
    {
        /// <summary>
        /// Returns true only when the port text parses as an Int32 and GetUnusedPort returns that
        /// same number. Otherwise it writes a message to lblInfo and returns false. For example, if
        /// 8080 is entered and GetUnusedPort(8080) returns 8081, invalid_port is formatted with
        /// 8080 and 8081.
        /// </summary>
        private bool Validation()
        {
            bool retValue = false;
            Int32 targetInt = 0;
            Int32 targetInt1 = 0;

            // After installation the port comes from tbPort, and before it from tbServiceport.
            // Both branches apply the same three checks.
            if (installed)
            {
                if (string.IsNullOrEmpty(tbPort.Text))
                {
                    lblInfo.SetText(Information.port_IsRequired);
                    return retValue;
                }

                // A parse failure reuses the port_IsRequired message, so text such as "abc" is
                // reported the same way as an empty box.
                if (!Int32.TryParse(tbPort.Text, out targetInt))
                {
                    lblInfo.SetText(Information.port_IsRequired);
                    return retValue;
                }
                targetInt1 = GetUnusedPort(targetInt);

                // Any port other than the one entered counts as a rejection.
                if (targetInt1 != targetInt)
                {
                    lblInfo.SetText(string.Format(Information.invalid_port, targetInt, targetInt1));
                    return retValue;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(tbServiceport.Text))
                {
                    lblInfo.SetText(Information.port_IsRequired);
                    return retValue;
                }

                if (!Int32.TryParse(tbServiceport.Text, out targetInt))
                {
                    lblInfo.SetText(Information.port_IsRequired);
                    return retValue;
                }
                targetInt1 = GetUnusedPort(targetInt);

                if (targetInt1 != targetInt)
                {
                    lblInfo.SetText(string.Format(Information.invalid_port, targetInt, targetInt1));
                    return retValue;
                }
            }

            retValue = true;

            return retValue;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Acts only after the port text has been edited. Answering anything but Yes keeps the
            // edited value.
            if (changesOccur)
            {

                if (DialogResult.Yes !=
                    MessageBox.Show(
                        "Vill du gå tillbaka till senaste sparade värde på port",
                        LogonCommonVariables.ApplicationName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk))
                {
                    return;
                }

                // Reloads the last saved port from the service setting file in
                // FormDemo.serviceExePath.
                ServiceSetting oWCFServiceSetting =
                    ServiceSetting.Load(System.IO.Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.SERVICE_SETTING_FILE));

                tbPort.SetText(oWCFServiceSetting.TcpPort.ToString());

                // Cleared after SetText, so a TextChanged event raised by the reload does not
                // leave the flag set.
                changesOccur = false;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exits through Application.Exit skip the prompt, because btMainCancel_Click has
            // already asked. For any other close, answering No cancels it.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                var result = (DialogResult.Yes == MessageBox.Show(
                                                      Exit_the_program,
                                                      LogonCommonVariables.ApplicationName,
                                                      MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Question));

                e.Cancel = !result;
            }
        }

        #region TabContainer events

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The Port step must pass Validation first. The Database and Scoop steps start their
            // workers without any check.
            switch (this.missedconfig)
            {
                case MissingConfiguration.Port:

                    if (this.Validation())
                    {
                        // Both outcomes run on bgwRestart; installed only chooses which progress
                        // text is shown.
                        formProgress = new FormProgress((installed ? Save_port_with_other_setting : Install_service), false);
                        bgwRestart.RunWorkerAsync();
                        this.ShowChildDialog(formProgress);
                    }
                    break;

                case MissingConfiguration.Database:
                    formProgress = new FormProgress(Install_database, false);
                    bgwDbInst.RunWorkerAsync();
                    this.ShowChildDialog(formProgress);

                    break;

                case MissingConfiguration.Scoop:
                    formProgress = new FormProgress(Create_scoop, false);
                    bgwScope.RunWorkerAsync();
                    this.ShowChildDialog(formProgress);
                    break;
            }
        }

        private void btMainCancel_Click(object sender, EventArgs e)
        {
            var r= MessageBox.Show(Cancel_configuration_installation, LogonCommonVariables.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (DialogResult.Yes == r)
            {
                Application.Exit();
            }
        }
        #endregion

        /// <summary>
        /// Moves every page from tcContainer into a new HLTabControl placed at column 0, row 5 of
        /// tableLayoutPanel1.
        /// </summary>
        private void HideHeader()
        {
            // The pages are copied out first because adding a TabPage to another control removes
            // it from tcContainer, which would change the collection during enumeration.
            List<TabPage> tabs = new List<TabPage>();

            foreach (TabPage tab in this.tcContainer.TabPages)
            {
                tabs.Add(tab);
            }

            this.InstallTabs = new HLTabControl();

            foreach (TabPage tab in tabs)
            {
                this.InstallTabs.TabPages.Add(tab);
            }

            this.tcContainer.Visible = false;

            this.InstallTabs.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Controls.Add(this.InstallTabs, 0, 5);

            this.InstallTabs.Show();
        }
        private void btnReStart_Click(object sender, EventArgs e)
        {
            // Follows the same path as the Port step of btnNext_Click, but with restart wording.
            if (this.Validation())
            {
                formProgress =
                    new FormProgress((installed ? Restart_service : Install_service), false);
                bgwRestart.RunWorkerAsync();
                this.ShowChildDialog(formProgress);
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            var serviceController = new ServiceController(LogonCommonVariables.ServiceName);

            // ServiceController.Stop returns without waiting for the stop to finish, so a fixed
            // two-second pause comes before the status is read.
            serviceController.Stop();
            System.Threading.Thread.Sleep(2000);

            var statusText = serviceController.Status.ToString();
            this.lblStatus.SetText(statusText);
            this.tbStatus.SetText(statusText);

            var status = ServiceHelper.GetServiceState(LogonCommonVariables.ServiceName);

            // The buttons change only when ServiceHelper reports Stopped. Otherwise the status
            // text is updated and the buttons stay as they are.
            if (ServiceState.Stopped == status)
            {
                this.tbStatus.ForeColor = GetErrorColor();
                this.btnStop.SetEnabled(false);
                this.btnStart.SetEnabled(true);
            }
        }

        private void tbPort_TextChanged(object sender, EventArgs e)
        {
            changesOccur = true;
        }



        private void bgwDbInst_DoWork(object sender, DoWorkEventArgs e)
        {
            string message = string.Empty;
            bool success = false;

            // The database is created on the worker thread, and the result is then shown on the UI
            // thread through Invoke.
            success = this.ucdbConfiguration1.CreateDataBase(out message);

            this.Invoke(new EventHandler(delegate
            {
                this.ShowResult(success, message);
            }));
        }

        private void bgwScope_DoWork(object sender, DoWorkEventArgs e)
        {
            // Marshals HandleNextClick straight back to the UI thread, so the worker only waits
            // for it to finish.
            this.Invoke(new EventHandler(HandleNextClick));
        }

        private void bgwScope_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the scope step has moved missedconfig to Database, this switches to tab index 2
            // and relabels Next as the save action. Next stays visible only when a SQL instance
            // exists.
            if (this.missedconfig == MissingConfiguration.Database)
            {
                this.lblMainInfo.ForeColor = GetSuccessColor();
                this.InstallTabs.SelectedIndex = 2;
                this.rbDatabase.SetChecked(true);
                this.btnNext.SetText(_Save_configuration);
                this.rbScope.BackColor = FormBase.themeManager.ButtonBackColor;
                this.btnNext.Visible = this.ucdbConfiguration1.HasSqlInstance;
            }

            // The progress dialog is closed whatever step ran.
            this.formProgress.Close();
        }



        /// <summary>
        /// Can be called from a worker thread because the text update is marshalled to the UI
        /// thread.
        /// </summary>
        private void SetProgress(string text)
        {
            this.Invoke(new EventHandler(delegate
            {
                this.formProgress.SetText(text);
            }));
        }

        private void bgwDbInst_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only closes the dialog, since bgwDbInst_DoWork has already shown the result.
            this.formProgress.Close();
        }
    }
}
