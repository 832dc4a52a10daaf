using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using GeneralLib;
using GeneralLib.DesktopControls;
using LogonCommonLibrary;

namespace ILogonManager
{
    /// <summary>
    /// The WCF contract of the logon service (LogonService.LogonManager); the console and the setup program call it through
    /// ServiceClient.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(int[]))]
    public interface ILogonClient
    {
        [OperationContract] bool InsertDomain(string domainName, string scope, string userName, string password, Dictionary<string, bool> dcs, out string message);
        [OperationContract] List<ScopeInfo> ConfiguredDomainList(out string message);
        [OperationContract] List<string> GetAllDomainController(string domainName, out string message);
        [OperationContract] List<string> GetAllDomains(out string message);
        [OperationContract] ScopeManagement GetScopeManagement(string domainName, out string message);
        [OperationContract] void DoCopyDefaultSettingsToDomainFolder(string domainName, out string message);
        [OperationContract] bool DeleteDomain(string domainName, bool completeDelete, bool deleteRecords, out string message);
        [OperationContract] bool CheckDomainStatus(string domainName, out string message);
        [OperationContract] bool CheckIsCurrentDomain(string domainName, out string message);
        [OperationContract] bool CheckScopeStatus(ScopeManagement scopeMgmt, out List<string> dclist, out string message);
        [OperationContract] List<string> LoadSchemaAttributes(string domainName, ObjectType type, out string message);
        [OperationContract] void CopySettingsToAllDomains(string domainName, string fileName, out string result);
        [OperationContract] string LoadSettings(string fileName, out string message);
        [OperationContract] bool SaveSettings(string settingString, string fileName, out string message);
        [OperationContract] string ServiceVersion(out string message);
        [OperationContract] ScopeManagement GetLocalScopeManagement(out string message);
        [OperationContract] bool AllSettingsConfigured(out MissingConfiguration missingConfig, out string message);
        [OperationContract] bool DataBaseConfigured(out string message);
        [OperationContract] LicStatus IsValidTrialorLicensedVersion(string domainName, out string licMessage, out string message);
        [OperationContract] Dictionary<string, bool> GetDOmainController(string domainName, out string message);
        [OperationContract] DataTable GetLogonReport(string domainName, out string message);
        [OperationContract] DBManagement DBStatus(out string message);
        [OperationContract] Dictionary<int, string> GetUsersToReportFilter(string domain, out string message);
        [OperationContract] Dictionary<int, string> GetWorkstationsToReportFilter(string domain, out string message);
        [OperationContract] Dictionary<int, string> GetDomainControllerToReportFilter(string domain, out string message);
        [OperationContract] DataTable GetReportData(ReportType reportType, ReportFilter reportFilter, object filterItem, DateTime? startTime, DateTime? endTime, string domainName, out string message);
        [OperationContract] DataTable GetDCBasedReportData(ReportType reportType, int[] filterItem, DateTime? startTime, DateTime? endTime, string domainName, out string message);
        [OperationContract] DataTable GetADobjProperties(string scope, ObjectType objectType, string keyword, string domainName, out string message);
        [OperationContract] List<string> GetOUAndContainerObjPropertiesFromDN(string distinguishedName, string domainName, out string message);
        [OperationContract] List<DBManagement> GetDBManagementList(out string message);
        [OperationContract] bool CreateDatabase(DBManagement dbManagement, out string message);
        [OperationContract] Dictionary<LogonAuditPolicy, string> GPOConfigurationStatus(string domainName, out string message);
        [OperationContract] List<string> DcList(string domainName, out string message);
        [OperationContract] List<string> GetDomains(out string message);
        [OperationContract] string GetLicenseInfo(out string message);
        [OperationContract] DataTable GetLicInfo(out string message);
        [OperationContract] bool SaveLicence(string licDomain, string licenseInfo, out string message);
        [OperationContract] LicStatus IsValidLicense(string licenceInfo, out string message);
        [OperationContract] string RefreshDomainLicense(string domainName, out string message);
        [OperationContract] bool SaveRoleSettings(string roleManagement, string domainName, out string message);
        [OperationContract] string LoadRoleSettings(string domainName, out string message);
        [OperationContract] bool AddAdmins(string domainName, List<string> admins, out string message);
        [OperationContract] bool AdminLogin(string userName, string password, string domainName, out string message);
        [OperationContract] void RefreshDBManagement(out string message);
        [OperationContract] bool UserExistInAdmins(string userName, string domainName, out string message);
        [OperationContract] DataTable SearchData(string domainName, ReportType reportType, ReportFilter reportFilter, string reportItem, DateTime? startDate, DateTime? endDate, string column, string condition, string searchkey, out string message);
        [OperationContract] DataTable SearchDataForDC(string domainName, ReportType reportType, ReportFilter reportFilter, int[] reportItem, DateTime? startDate, DateTime? endDate, string column, string condition, string searchkey, out string message);
    }

    /// <summary>The client proxy of the logon service at net.tcp://host:port/LogonService, over the service's binding.</summary>
    public class ServiceClient
    {
        private readonly string host;
        private readonly string port;

        public ServiceClient(string host, string port)
        {
            this.host = host;
            this.port = port;
        }

        /// <summary>The service's net.tcp binding (security none, large quotas, no receive timeout and the longest send timeout a socket takes, reliable session where the runtime has one).</summary>
        public static NetTcpBinding CreateBinding()
        {
            NetTcpBinding binding = new NetTcpBinding();
            binding.MaxReceivedMessageSize = 2147483647;
            binding.MaxBufferPoolSize = 2147483647;
            if (binding.ReliableSession != null)
            {
                binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                binding.ReliableSession.Enabled = true;
            }
            binding.ReceiveTimeout = TimeSpan.MaxValue;
            binding.SendTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
            binding.ReaderQuotas.MaxDepth = 100;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.Security.Mode = SecurityMode.None;
            binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
            return binding;
        }

        public ILogonClient GetLogonClient(out string message)
        {
            message = string.Empty;
            try
            {
                NetTcpBinding binding = CreateBinding();
                EndpointAddress address = new EndpointAddress(string.Format("net.tcp://{0}:{1}/LogonService", host, port));
                // Mono's net.tcp listener can miss a connection that comes in just as it starts waiting for one, and leaves it
                // unanswered until another comes in: a channel that is not open after a while is opened again.
                for (int attempt = 1; attempt <= 6; attempt++)
                {
                    ILogonClient client = new ChannelFactory<ILogonClient>(binding, address).CreateChannel();
                    IClientChannel channel = (IClientChannel)client;
                    IAsyncResult opening = channel.BeginOpen(null, null);
                    if (opening.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5)))
                    {
                        channel.EndOpen(opening);
                        return client;
                    }
                    channel.Abort();
                }
                throw new TimeoutException(string.Format("The logon service at {0}:{1} does not answer.", host, port));
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return null;
            }
        }
    }
}
