using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.ServiceModel;
using ILogonManager;
using LogonCommonLibrary;

namespace LogonSuite.Tests
{
    /// <summary>
    /// Runs the logon service as its README says (console mode, `mono LogonService.exe port`) with a free port written to its
    /// ServiceSetting.xml: from a copy of the built programs in a folder of its own (a new install, with its own ConfigDir), or,
    /// for SharedLogonServiceHost, from the tests' folder, so that the tests' own calls to the store meet the service's.
    /// </summary>
    public class LogonServiceHost : IDisposable
    {
        public readonly string Folder;
        public readonly int Port;
        private readonly Process process;
        private readonly bool copied;

        public LogonServiceHost() : this(true)
        {
        }

        /// <summary>
        /// With copy false the service runs in the tests' own folder and shares their store.
        /// </summary>
        protected LogonServiceHost(bool copy)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            copied = copy;
            Folder = copy ? Path.Combine(Path.GetTempPath(), "logonservice-" + Guid.NewGuid().ToString("N")) : bin;
            // The service needs ConfigDir in both modes. In the copied folder it is created before
            // the files are copied into it.
            Directory.CreateDirectory(Path.Combine(Folder, "ConfigDir"));
            if (copy)
            {
                foreach (string file in Directory.GetFiles(bin))
                    File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
                foreach (string file in Directory.GetFiles(Path.Combine(bin, "ConfigDir")))
                    File.Copy(file, Path.Combine(Folder, "ConfigDir", Path.GetFileName(file)));
            }

            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // service can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            new ServiceSetting { TcpPort = Port, Host = "localhost" }.Save(Path.Combine(Folder, LogonCommonVariables.SERVICE_SETTING_FILE));

            var start = new ProcessStartInfo("mono", "LogonService.exe " + Port) { WorkingDirectory = Folder, UseShellExecute = false };
            // MONO_IOMAP=all lets Mono resolve file paths without regard to case or slash
            // direction.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(start);
            // Wait for the service with a call of its own: a bare TCP connection that closes before the net.tcp preamble can
            // leave Mono's listener waiting on it.
            for (int i = 0; i < 300; i++)
            {
                Thread.Sleep(100);
                // No client call is made until the port is seen listening.
                if (!IsListening())
                    continue;
                string message;
                ILogonClient client = Client();
                if (client != null && client.ServiceVersion(out message).Length > 0)
                {
                    ((ICommunicationObject)client).Close();
                    return;
                }
            }
            throw new TimeoutException("The logon service did not open its port.");
        }

        private bool IsListening()
        {
            foreach (IPEndPoint endPoint in System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners())
                if (endPoint.Port == Port)
                    return true;
            return false;
        }

        public string ConfigDir
        {
            get { return Path.Combine(Folder, "ConfigDir"); }
        }

        public ILogonClient Client()
        {
            string message;
            return new ServiceClient("localhost", Port.ToString()).GetLogonClient(out message);
        }

        public void Dispose()
        {
            // The service is killed only if it is still running. The wait releases its files
            // before the folder is deleted.
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            // Only a copied folder is deleted; the tests' own folder stays.
            if (copied)
                Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Used where tests write store files directly that the service must then read.
    /// </summary>
    public class SharedLogonServiceHost : LogonServiceHost
    {
        public SharedLogonServiceHost() : base(false)
        {
        }
    }
}
