using System;
using System.ComponentModel;
using LogonCommonLibrary;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Security.Permissions;
using System.ServiceModel.Channels;

namespace LogonService
{
    /// <summary>
    /// Windows service that hosts the logon WCF service.
    /// </summary>
    class LogonServiceManager : ServiceBase
    {
        private IContainer components = null;
        private ServiceHostBase logonHost = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogonServiceManager"/> class. 
        /// </summary>
        public LogonServiceManager()
        {
            InitializeComponent();
            logonHost = null;
        }

        /// <summary>
        /// Executes when a Start command is sent to the service by the Service Control Manager (SCM) 
        /// or when the operating system starts (for a service that starts automatically).
        /// </summary>
        /// <param name="args">Data passed by the start command.</param>
        protected override void OnStart(string[] args)
        {
            // The settings file is read from the executable's directory, and only its TCP port is
            // used here. It becomes part of the host's base address.
            ServiceSetting serviceSettings = ServiceSetting.Load(Path.Combine(LogonCommonVariables.GetExeDirectory, Constants.LogonServiceSettingsFileName));
            StartService(serviceSettings.TcpPort.ToString());
        }
        
        /// <summary>
        /// Starts the WCF service
        /// </summary>
        /// <param name="port"></param>
        public void StartService(string port)
        {
            ServiceHost selfHost = null;
            Uri baseAddress = new Uri(string.Format("net.tcp://localhost:{0}/LogonService", port));
            

            // The host is created only once and reused on later calls. The field is typed
            // ServiceHostBase, so the cast recovers the ServiceHost.
            if (null == logonHost)
            {
                selfHost = new ServiceHost(typeof(LogonManager), baseAddress);
                logonHost = selfHost;
            }
            else
            {
                selfHost = (ServiceHost)logonHost;
            }

            //
            // Remove connection concurrency limits.
            //
            ServiceThrottlingBehavior throttleBehavior =
                new ServiceThrottlingBehavior();
            // Setting all three limits to int.MaxValue effectively removes call, instance and
            // session throttling.
            throttleBehavior.MaxConcurrentCalls = int.MaxValue;
            throttleBehavior.MaxConcurrentInstances = int.MaxValue;
            throttleBehavior.MaxConcurrentSessions = int.MaxValue;

            //
            // Create a TCP binding.
            //
            NetTcpBinding binding = ILogonManager.ServiceClient.CreateBinding();

            //
            // Add an endpoint.
            //
            selfHost.AddServiceEndpoint(typeof(ILogonManager.ILogonClient), binding, "");

            // Set the timeout to long time since this will take a while
            selfHost.OpenTimeout = TimeSpan.FromMinutes(3.0);

            // This bounds how long Close, called from OnStop, waits before giving up on open
            // sessions.
            selfHost.CloseTimeout = TimeSpan.FromSeconds(3.0);
            // Behaviors in the description take effect when the host opens, so this must come
            // before Open.
            selfHost.Description.Behaviors.Add(throttleBehavior);
            selfHost.Open();

            // This runs only if Open succeeds; an exception from Open propagates out of OnStart.
            ServiceHelper.ServiceStartup();
        }

        /// <summary>
        /// Executes when a Stop command is sent to the service by the Service Control Manager (SCM).
        /// </summary>
        protected override void OnStop()
        {
            CloseHosts();
        }
        
        /// <summary>
        /// Closes any opened host
        /// </summary>
        private void CloseHosts()
        {
            // Stop can arrive before any host was created, so a null host is skipped.
            if (null != logonHost)
            {
                logonHost.Close();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base class is disposed whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "Fenrevia Active Directory Logon Service (ADALService)";
        }
    }
}
