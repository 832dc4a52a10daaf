/*
 * Small classes that each hold values copied in by their creator (an owner form or install
 * context, an exception, a message and flag, a service controller or progress text) and expose one
 * method with the EventHandler signature that writes those values into the setup form's controls.
 * The fields must be assigned before the handler runs, because the handlers only read them.
 */
using System;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;
using ValriRix;
using GeneralLib.WebServerUtil;
using LogonCommonLibrary;

namespace Setup
{
    public partial class Form1 : FormBase
    {
        private sealed partial class InstallHandler
        {
            /// <summary>
            /// Swaps the install panel for the after-install panel, fills the port box from
            /// IISUtil.GetUnusedSitePort(Owner.port), selects rbScope, and marks the form clean
            /// before reloading the database settings control.
            /// </summary>
            public void UpdateInstallPage(object sender, EventArgs e)
            {
                Owner.bc.lblStatus.ForeColor = Color.Green;
                Owner.bc.lblStatus.Text = serviceState.ToString();
                Owner.bc.pnlAfterInstall.Visible = true;
                Owner.bc.pnlInstall.Visible = false;
                Owner.bc.tbPort.Text = IISUtil.GetUnusedSitePort(Owner.port).ToString();
                Owner.bc.lblMainInfo.ForeColor = Color.Green;
                Owner.bc.lblMainInfo.Text = "Service installed.";
                Owner.bc.rbService.BackColor = FormBase.themeManager.ButtonBackColor;
                Owner.bc.rbScope.Checked = true;
                Owner.bc.DialogResult = DialogResult.OK;
                Owner.bc.changesOccur = false;
                Owner.bc.ucdbConfiguration1.LoadDBSettings();
            }
        }

        private sealed class ConfigureErrorReport
        {
            public InstallHandler InstallStep;
            public InstallContext Owner;
            public Exception Error;

            /// <summary>
            /// Shows only the exception message in lblInfo and leaves lblMainInfo unchanged.
            /// </summary>
            public void ShowErrorInfo(object sender, EventArgs e)
            {
                Owner.bc.lblInfo.Text = Error.Message;
            }
        }

        private sealed class InstallErrorReport
        {
            public InstallContext Owner;
            public Exception Error;

            /// <summary>
            /// Puts the same message in both labels and turns the main label red, so the failure
            /// appears in the headline as well as the detail line.
            /// </summary>
            public void ShowMainError(object sender, EventArgs e)
            {
                Owner.bc.lblMainInfo.ForeColor = Color.Red;
                Owner.bc.lblInfo.Text = Error.Message;
                Owner.bc.lblMainInfo.Text = Error.Message;
            }
        }

        private sealed class RestartContext
        {
            public ServiceController sercnt;
            public Form1 Owner;

            /// <summary>
            /// Reads the controller's status at call time, then blocks on a modal prompt before
            /// setting DialogResult.
            /// </summary>
            public void CheckServiceStatus(object sender, EventArgs e)
            {
                Owner.tbStatus.Text = sercnt.Status.ToString();
                MessageBox.Show("Service was stopped please start it.", LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Owner.DialogResult = DialogResult.OK;
            }
        }

        private sealed class DbInstallState
        {
            public string message;
            public bool success;
            public Form1 Owner;

            /// <summary>
            /// On failure the message is shown in red and the form stays open. On success the
            /// message box waits for the user, and then Application.Exit closes the setup.
            /// </summary>
            public void ShowResult(object sender, EventArgs e)
            {
                if (!success)
                {
                    Owner.lblMainInfo.ForeColor = Color.Red;
                    Owner.lblMainInfo.Text = message;
                    return;
                }
                Owner.rbDatabase.BackColor = FormBase.themeManager.ButtonBackColor;
                Owner.lblMainInfo.Text = message;
                Owner.lblMainInfo.ForeColor = Color.Green;
                MessageBox.Show(Owner.lblMainInfo.Text, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Application.Exit();
            }
        }

        private sealed class ProgressReport
        {
            public Form1 Owner;
            public string text;

            /// <summary>
            /// Forwards the stored text to the progress form through its SetProgressText setter.
            /// </summary>
            public void UpdateProgressText(object sender, EventArgs e)
            {
                Owner.formProgress.SetProgressText = text;
            }
        }
    }
}
