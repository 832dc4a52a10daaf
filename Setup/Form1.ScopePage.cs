/*
 * Event handlers for the setup form's scope page. The Next button runs a two-click flow tracked by
 * _scopeStep. The first click checks the scope on the new-domain panel. The second click saves the
 * domain, sets missedconfig to Database, renames the button to the install text and hides the
 * panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Principal;
using System.Net.NetworkInformation;
using ADLibrary.Schema.DAO;
using DBManager.Schema.DAO;
using GeneralLib;
using GeneralLib.Install;
using ADLibrary.Schema.BO;
using LogonCommonLibrary;
using LogonCommonLibrary.Utility;
using ILogonManager;
using GeneralLib.WebServerUtil;

namespace Setup
{
    public partial class Form1 : ValriRix.FormBase
    {
        private void HideServiceInfo(object sender, EventArgs e)
        {
            lblServiceInfo.Visible = false;
        }

        private void HandleNextClick(object sender, EventArgs e)
        {
            string errMsg = string.Empty;
            // Reset to green and empty text so an error from an earlier click does not stay on
            // screen.
            lblMainInfo.ForeColor = Color.Green;
            ProgressDelegate progressDeleg = new ProgressDelegate(SetProgress);
            errMsg = string.Empty;
            lblMainInfo.Text = errMsg;
            if (_scopeStep == 0)
            {
                // If the panel is hidden, CheckScopeStatus is skipped and errMsg stays empty, so
                // the label is cleared in red.
                if (formNewDomain1.Visible && this.formNewDomain1.CheckScopeStatus(out errMsg))
                {
                    // Only moves to the next step; the save runs on the following click.
                    _scopeStep++;
                    return;
                }
                lblMainInfo.ForeColor = Color.Red;
                lblMainInfo.Text = errMsg;
                return;
            }
            if (this.formNewDomain1.SaveDomain(out errMsg))
            {
                lblMainInfo.Text = LanguageManager.LanguageManager.GetText("SetupForm_Form1_Message06");
                missedconfig = MissingConfiguration.Database;
                btnNext.Text = LanguageManager.LanguageManager.GetText("SetupForm_Form1_btnInstall");
                formNewDomain1.Hide();
                return;
            }
            lblMainInfo.ForeColor = Color.Red;
            lblMainInfo.Text = errMsg;
        }

        private void OnLoadServiceDetailsRequested(object sender, EventArgs e)
        {
            LoadServiceDetails();
        }
    }
}
