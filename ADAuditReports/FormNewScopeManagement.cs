using GeneralLib;

namespace ADAuditReports
{
    /// <summary>
    /// Edits a configured domain: its account and its domain controllers, saved on the logon service as formNewDomain does.
    /// </summary>
    public class FormNewScopeManagement : formNewDomain
    {
        public FormNewScopeManagement(string title)
        {
            Text = title;
            // The domain can't be changed here: only its account and its controllers are edited.
            txtDomain.ReadOnly = true;
        }

        public void SetToUI(ScopeManagement scopeManagement)
        {
            txtDomain.Text = scopeManagement.DomainName;
            txtUserName.Text = scopeManagement.Username;
            txtPassword.Text = scopeManagement.Password;
            clbControllers.Items.Clear();
            // A null list shows no controllers. Empty names are skipped, and every listed
            // controller starts checked.
            foreach (string controller in scopeManagement.DomainControllers ?? new System.Collections.Generic.List<string>())
            {
                if (controller.Length > 0)
                    clbControllers.Items.Add(controller, true);
            }
        }
    }
}
