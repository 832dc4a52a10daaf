namespace LogonCommonLibrary
{
    /// <summary>The kind of events a report shows.</summary>
    public enum ReportType
    {
        /// <summary>
        /// None is the first member, so it is the default of an unset ReportType.
        /// </summary>
        None,
        Logon,
        LogonFailure,
        UserPasswordHistory
    }

    /// <summary>What a report is filtered on.</summary>
    public enum ReportFilter
    {
        /// <summary>
        /// All is 0 and so the default of an unset ReportFilter; None sits last, with the value 4.
        /// </summary>
        All,
        User,
        DomainController,
        Workstation,
        None
    }

    /// <summary>Licence status of a domain, as the licence check finds it.</summary>
    public enum LicStatus
    {
        Failure,
        Success,
        Trial,
        Expired,
        OutOfPeriod,
        LicenseExceeded,
        NoLic
    }

    /// <summary>The audit policies that the logon collection needs on the domain controllers.</summary>
    public enum LogonAuditPolicy
    {
        ACCOUNT_LOGON,
        LOGON,
        KERBEROS
    }

    /// <summary>What the configuration still lacks.</summary>
    public enum MissingConfiguration
    {
        None,
        LogonSettingsNotConfigured,
        MissingLogonCredentials,
        DBServerFailure,
        Port,
        Database,
        Scoop,
        Service,
        Service_Not_Installed,
        Service_IP_Not_Set,
        Domains_Not_Found
    }

    /// <summary>Windows logon types (the LogonType field of the logon events).</summary>
    public enum LogOnType
    {
        /// <summary>
        /// The numbers are the ones Windows writes in the LogonType field and must not change. 1
        /// and 6 have no member, and casting either gives an unnamed value.
        /// </summary>
        Unknown = 0,
        Interactive = 2,
        Network = 3,
        Batch = 4,
        Service = 5,
        Unlock = 7,
        NetworkCleartext = 8,
        NewCredentials = 9,
        RemoteInteractive = 10,
        CachedInteractive = 11
    }

    /// <summary>Logon or logoff event.</summary>
    public enum EventType
    {
        /// <summary>
        /// Numbering starts at 1, so default(EventType) is 0 and matches no member.
        /// </summary>
        Login = 1,
        Logoff = 2
    }
}
