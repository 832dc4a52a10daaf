/*
 * Lets the user choose one domain controller of a given domain from a radio list that is filled in
 * the background. When the form is shown, a progress dialog is created, the worker is started, and
 * the dialog is shown. The worker adds each controller it finds to the list, and its completion
 * closes the progress dialog. OK closes the form only if a controller is selected.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ADLibrary;
using ValriRix;
using GeneralLib;
using LogonCommonLibrary;

#endregion

namespace Setup
{
    public partial class FormDcPicker : ValriRix.FormBase
    {
        private string _domain;
        FormProgress _formProgress;

        public FormDcPicker(string header, string domain)
        {
            InitializeComponent();

            lblHeader.Text = header;
            _domain = domain;
        }

        private void lblHeader_Paint(object sender, PaintEventArgs e)
        {
            PaintHeaderLabel(sender, e);
        }

        private void FormDcPicker_Shown(object sender, EventArgs e)
        {
            // Start the asynchronous operation.
            _formProgress = new FormProgress("Obtener Controladores de Dominio", false);
            bgwLoad.RunWorkerAsync();

            ShowChildDialog(this, _formProgress);
        }

        private void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            string Mess;
            var ManagementScope = new ScopeManagement();
            ManagementScope.DomainName = _domain;

            foreach (var dc in ADCommonMethods.GetDomainDcs(ManagementScope, out Mess))
            {
                // Invoke runs the Add on the UI thread, since the list cannot be changed from the
                // worker thread.
                Invoke(new EventHandler(delegate { rlbDomainController.Items.Add(dc); }));
            }
        }

        private void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _formProgress.Close();
        }

        public string SelectedDC
        {
            get { return rlbDomainController.SelectedItem.ToString(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rlbDomainController.SelectedItems.Count > 0)
            {
                // Setting DialogResult closes the form with an OK result.
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("No se ha seleccionado ningún Controlador de Dominio", LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
