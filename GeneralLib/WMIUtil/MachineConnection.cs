/*
 * Opens a WMI management scope on the local machine or a named one, optionally with explicit
 * credentials. Each constructor builds connection options through ProcessConnectionOptions, then
 * passes them to ConnectionScope. ConnectionScope joins the machine name and namespace into a path
 * and tries to connect. It returns the scope even when connecting fails and reports the error text
 * through the message out parameter.
 */
using System;
using System.Management;

namespace GeneralLib.WMIUtil
{
    public class MachineConnection
    {
        private string userName;
        private string password;
        private string domain;
        private string machineName;
        /// <summary>
        /// Holds the scope from ConnectionScope, connected or not; callers should check the
        /// constructor's message first.
        /// </summary>
        public ManagementScope connectionScope;
        private ConnectionOptions options;

        /// <summary>
        /// Targets the local machine with the caller's own credentials.
        /// </summary>
        public MachineConnection(string wmiNamespace, out string message)
        {
            options = ProcessConnectionOptions();
            connectionScope = ConnectionScope(wmiNamespace, Environment.MachineName, options, out message);
        }

        public MachineConnection(string wmiNamespace, string userName, string password, string domain, string machineName, out string message)
        {
            message = string.Empty;
            this.userName = userName;
            this.password = password;
            this.domain = domain;
            this.machineName = machineName;
            options = ProcessConnectionOptions();
            if (userName != null)
            {
                // A user "admin" with domain "corp" becomes "admin@corp"; with a null userName the
                // options keep the current credentials.
                options.Username = string.IsNullOrEmpty(this.domain) ? userName : userName + "@" + this.domain;
                options.Password = password;
            }
            connectionScope = ConnectionScope(wmiNamespace, machineName, options, out message);
        }

        public MachineConnection(string wmiNamespace, string machineName, out string message)
        {
            options = ProcessConnectionOptions();
            connectionScope = ConnectionScope(wmiNamespace, machineName, options, out message);
        }

        public static ConnectionOptions ProcessConnectionOptions()
        {
            ConnectionOptions options = new ConnectionOptions();
            // Impersonation with privileges enabled is set for every connection this class makes.
            options.Impersonation = ImpersonationLevel.Impersonate;
            options.Authentication = AuthenticationLevel.Default;
            options.EnablePrivileges = true;
            return options;
        }

        public static ManagementScope ConnectionScope(string wmiNamespace, string machineName, ConnectionOptions options, out string message)
        {
            message = string.Empty;
            ManagementScope connectionScope = new ManagementScope();
            // The namespace must start with a backslash: machine "SRV1" with "\root\cimv2" gives
            // "\\SRV1\root\cimv2".
            connectionScope.Path = new ManagementPath(@"\\" + machineName + wmiNamespace);
            connectionScope.Options = options;
            try
            {
                connectionScope.Connect();
            }
            catch (Exception connetionException)
            {
                // An empty message means Connect succeeded.
                message = connetionException.Message.ToString();
            }
            return connectionScope;
        }
    }
}
