using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LogonCommonLibrary;
using Setup;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>The setup program's splash (FormInitialize) and dashboard (FormDemo), run in the tests' folder as Setup.exe's.</summary>
    public class SetupTests
    {
        /// <summary>
        /// Setup's folders and the Mode.xml file are placed relative to this folder, which is
        /// shared with the other test classes.
        /// </summary>
        private static readonly string exeDir = LogonCommonVariables.GetExeDirectory;

        /// <summary>
        /// Only fields declared on the object's runtime type are found. A wrong name fails with a
        /// NullReferenceException, not an assertion.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Pumps this thread's message loop so form handlers and BackgroundWorker completions can
        /// run. It gives up after 60 seconds and then fails on the last check.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Checks once more, so a condition met exactly at the deadline still passes.
            Assert.True(done());
        }

        // Shows the splash and returns the form it shows when its work is done.
        private static Form RunSplash(FormInitialize splash)
        {
            splash.Show();
            // formMain stays null until the splash creates it, so both the field and its
            // visibility are awaited.
            PumpUntil(() => Field<Form>(splash, "formMain") != null && Field<Form>(splash, "formMain").Visible);
            return Field<Form>(splash, "formMain");
        }

        private static void CloseDashboard(Form demo)
        {
            // The tray icon is disposed on its own, ahead of the form, so it does not stay shown
            // after the test.
            Field<NotifyIcon>(demo, "trayIcon").Dispose();
            demo.Dispose();
        }

        [Fact]
        public void SplashShowsTheDashboardAfterWritingAFreePortToTheServiceSettings()
        {
            string serviceDir = FormDemo.serviceExePath, windowsDir = FormDemo.windowsExePath;
            Directory.CreateDirectory(serviceDir);
            Directory.CreateDirectory(windowsDir);
            // Holding 8080 means the splash cannot take it and must write a higher port, which the
            // assertion below checks.
            TcpListener held = new TcpListener(IPAddress.Any, 8080);
            try { held.Start(); } catch (SocketException) { held = null; }   // 8080 already in use elsewhere: as good
            var splash = new FormInitialize();
            try
            {
                Form main = RunSplash(splash);
                Assert.IsType<FormDemo>(main);

                ServiceSetting service = ServiceSetting.Load(Path.Combine(serviceDir, LogonCommonVariables.SERVICE_SETTING_FILE));
                ServiceSetting console = ServiceSetting.Load(Path.Combine(windowsDir, LogonCommonVariables.SERVICE_SETTING_FILE));
                Assert.True(service.TcpPort > 8080, service.TcpPort.ToString());
                Assert.Equal("localhost", service.Host);
                Assert.Equal(service.TcpPort, console.TcpPort);
                Assert.Equal(service.Host, console.Host);
                // Start throws if the port is still bound, so this shows the splash released the
                // port it probed.
                var free = new TcpListener(IPAddress.Any, service.TcpPort);
                free.Start();
                free.Stop();
                CloseDashboard(main);
            }
            finally
            {
                // held is null when another process already had 8080.
                if (held != null)
                    held.Stop();
                splash.Dispose();
                Directory.Delete(serviceDir, true);
                Directory.Delete(windowsDir, true);
            }
        }

        [Fact]
        public void SplashShowsTheWizardWhenTheInstallerIsInDownloadMode()
        {
            string tools = Path.Combine(exeDir, "Tools");
            string mode = Path.Combine(exeDir, "Mode.xml");
            Directory.CreateDirectory(tools);
            // An empty file is enough here; only its presence under Tools is set up.
            File.WriteAllText(Path.Combine(tools, "Installer"), "");
            new InstallerMode { Mode = "download" }.Save();
            var splash = new FormInitialize();
            try
            {
                Form main = RunSplash(splash);
                Assert.IsType<Form1>(main);
                Assert.False(Directory.Exists(FormDemo.serviceExePath));   // the wizard takes no port at start
                main.Dispose();
            }
            finally
            {
                splash.Dispose();
                Directory.Delete(tools, true);
                // Save() wrote Mode.xml next to the tests, and removing it keeps the other splash
                // test off the wizard path.
                File.Delete(mode);
            }
        }

        [Fact]
        public void DashboardShowsTheRunningServiceAndThePolicyStatusAndStopsTheService()
        {
            // The service runs in its console mode from a copy of the built programs. The dashboard finds it by its process
            // name, as Windows names it after its exe: Mono names a process after the runtime's file, so it runs under a copy
            // of the runtime named LogonService.
            string folder = Path.Combine(Path.GetTempPath(), "setup-service-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(exeDir))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(folder, "ConfigDir"));
            string runtime = Path.Combine(folder, "LogonService");
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, runtime);
            // The copy is made executable before it is started, and the start waits for chmod to
            // finish.
            Process.Start("chmod", "+x " + runtime).WaitForExit();

            // Port 0 lets the system pick a free loopback port. It is released at once so the
            // service can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            new ServiceSetting { TcpPort = port, Host = "localhost" }.Save(Path.Combine(folder, LogonCommonVariables.SERVICE_SETTING_FILE));
            var start = new ProcessStartInfo(runtime, "LogonService.exe " + port) { WorkingDirectory = folder, UseShellExecute = false };
            // With MONO_IOMAP=all, Mono ignores case and path-separator differences in the
            // service's file paths.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process service = Process.Start(start);
            FormDemo demo = null;
            try
            {
                // The service is ready once it accepts a TCP connection on the port.
                PumpUntil(() => { try { using (new TcpClient("localhost", port)) return true; } catch (SocketException) { return false; } });

                // A domain configured on the service: the splash's check finds it there and the dashboard hides "Configure Domain".
                Directory.CreateDirectory(FormDemo.serviceExePath);
                // The dashboard reads the port and host from this file in Service/.
                new ServiceSetting { TcpPort = port, Host = "localhost" }.Save(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.SERVICE_SETTING_FILE));
                string message;
                Assert.True(new ILogonManager.ServiceClient("localhost", port.ToString()).GetLogonClient(out message).InsertDomain(
                    "dash.test", "dc=dash,dc=test", "admin", "pw", new System.Collections.Generic.Dictionary<string, bool>(), out message), message);

                demo = new FormDemo();
                demo.InsertLocalScope(out message);
                demo.Show();
                // Waits for the background load and its progress form to finish, so the labels
                // hold the loaded values.
                PumpUntil(() => !Field<System.ComponentModel.BackgroundWorker>(demo, "bgwLoad").IsBusy && !Field<Form>(demo, "_formProgress").Visible);
                Assert.Equal("Service is running.", Field<Label>(demo, "lblServiceStatus").Text);
                Assert.False(Field<LinkLabel>(demo, "llblDomainConfig").Visible);
                // No WMI under Mono: the audit policy query fails and its message is shown.
                Assert.Equal(new NotImplementedException().Message, Field<Label>(demo, "lblInfo").Text);

                LinkLabel stop = Field<LinkLabel>(demo, "llblStop");
                Assert.Equal("Stop Service", stop.Text);
                // The handler is called directly with null event args.
                typeof(FormDemo).GetMethod("llblStop_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(demo, new object[] { stop, null });
                Assert.True(service.WaitForExit(10000));
                Assert.Equal("No Service is running.", Field<Label>(demo, "lblServiceStatus").Text);
            }
            finally
            {
                if (demo != null)
                    CloseDashboard(demo);
                // The service is still running if an assertion failed first. Waiting for its exit
                // lets the folder holding its files be deleted.
                if (!service.HasExited)
                    service.Kill();
                service.WaitForExit();
                Directory.Delete(folder, true);
                if (Directory.Exists(FormDemo.serviceExePath))
                    Directory.Delete(FormDemo.serviceExePath, true);
            }
        }
    }
}
