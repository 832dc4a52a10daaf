using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;

namespace GeneralLib.Install
{
    /// <summary>State of a Windows service as the service control manager reports it (its values are the SCM's).</summary>
    public enum ServiceState
    {
        NotInstalled = 0,
        Stopped = 1,
        /// <summary>
        /// These aliases share values, so ToString may return either name.
        /// </summary>
        STOPPED = Stopped,
        START_PENDING = 2,
        Running = 4,
        RUNNING = Running,
        Paused = 7
    }

    /// <summary>Installs a Windows service and reads its state from the service control manager (without one, see InstallService).</summary>
    public static class ServiceHelper
    {
        // Where there is no service control manager (Mono on Linux), the services that InstallService ran in their console mode.
        private static readonly Dictionary<string, Process> consoleServices = new Dictionary<string, Process>();

        public static ServiceState GetServiceState(string serviceName)
        {
            Process console;
            // A console process that has exited is not reported as Running; the SCM is asked
            // instead.
            if (consoleServices.TryGetValue(serviceName, out console) && !console.HasExited)
                return ServiceState.Running;
            try
            {
                foreach (ServiceController service in ServiceController.GetServices())
                {
                    // Matches the service name, not the display name.
                    if (string.Equals(service.ServiceName, serviceName, System.StringComparison.OrdinalIgnoreCase))
                        return (ServiceState)service.Status;
                }
            }
            catch
            {
                // no service control manager to ask
            }
            // Also returned when the SCM query throws.
            return ServiceState.NotInstalled;
        }

        /// <summary>Registers the executable as an automatic service with the SCM (sc.exe) and starts it.</summary>
        public static void InstallService(string serviceName, string displayName, string exePath)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // No service control manager: the service runs in its console mode (any argument).
                consoleServices[serviceName] = Process.Start(new ProcessStartInfo(exePath, "console") { UseShellExecute = false });
                return;
            }
            // sc.exe needs the space after "binPath=", "DisplayName=" and "start=". Quoting the
            // path keeps paths with spaces intact.
            using (Process sc = Process.Start(new ProcessStartInfo("sc.exe",
                string.Format("create \"{0}\" binPath= \"{1}\" DisplayName= \"{2}\" start= auto", serviceName, exePath, displayName))
                { UseShellExecute = false, CreateNoWindow = true }))
            {
                // Waits so the service exists before Start. The exit code is not read; if create
                // failed, Start throws InvalidOperationException.
                sc.WaitForExit();
            }
            using (ServiceController service = new ServiceController(serviceName))
            {
                // Start does not wait; the state may still read START_PENDING.
                service.Start();
            }
        }
    }

    /// <summary>Reads and starts other Windows services (e.g. SQL Server's).</summary>
    public static class WinServiceInstallUtil
    {
        public static ServiceState GetServiceStatus(string serviceName)
        {
            return ServiceHelper.GetServiceState(serviceName);
        }

        public static void StartService(string serviceName)
        {
            // Throws InvalidOperationException if the service is missing or already running.
            using (ServiceController service = new ServiceController(serviceName))
            {
                service.Start();
            }
        }
    }

    /// <summary>The registry type under which an installed application registers (RegUtils.RegisterApplication).</summary>
    public enum InstallMode
    {
        Release
    }
}
