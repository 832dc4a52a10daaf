namespace ADAuditReports
{
    /// <summary>The texts of the domain management page (formDomains).</summary>
    internal static class Resources
    {
        /// <summary>
        /// This has the same class name as ADAuditReports.Properties.Resources. The namespace of a
        /// file decides which one it sees.
        /// </summary>
        internal const string ProcessingDomainsText = "Loading the domains...";
        internal const string ProcessingText = "Deleting the domain...";
        internal const string ProcessingRolesText = "Loading the administrators...";
        /// <summary>{0} the domain.</summary>
        internal const string ProcessingDomainDataText = "Checking the domain {0}...";
        /// <summary>
        /// Joins the controllers of a domain in one cell, e.g. "dc1, dc2".
        /// </summary>
        internal const string MGMT_DC_SEPARATOR = ", ";
        /// <summary>
        /// Joins the administrators in one cell, e.g. "a; b".
        /// </summary>
        internal const string MGMT_ADMIN_SEPARATOR = "; ";
        internal const string LinkTextDelete = "Delete";
        internal const string LinkTextEdit = "Edit";
        internal const string LinkTextRoles = "Roles";
        internal const string LinkTextCheck = "Check Status";
        internal const string MGMT_CONNECTED_DOMAIN_DELETE_ERR = "The console is connected to this domain: it can't be deleted.";
        internal const string DlgDeleteDomain = "Do you want to delete this domain?";
        /// <summary>{0} the domain.</summary>
        internal const string MGMT_NET_EDIT_TITLE = "Edit the domain {0}";
        internal const string MGMT_DOMAIN_STATUS_OK = "The domain is reachable.";
        /// <summary>{0} the domain.</summary>
        internal const string MGMT_DOMAIN_DELETE_MSG = "The domain {0} has been deleted.";
    }
}
