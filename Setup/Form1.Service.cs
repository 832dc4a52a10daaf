/*
 * Drives the service side of the setup form: it reads the Windows service state to pick between an
 * installed layout and an install layout, installs or restarts the service, and filters keystrokes
 * in the port box. Port settings travel through a ServiceSetting file under
 * FormDemo.serviceExePath, and installing also writes a copy under FormDemo.windowsExePath. When
 * the service is found, or after a successful install, the form fields servClient and logonClient
 * are rebuilt from that file. The fields installed and missedconfig record which setup step is
 * still pending. InstallService and RestartService reload the database settings through Invoke
 * once the service is up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

using GeneralLib.Install;
using GeneralLib.FormUtil;
using GeneralLib.RegUtil;

using ILogonManager;
using LogonCommonLibrary;
using ValriRix;

namespace Setup
{
    public partial class Form1 : FormBase
    {
        /// <summary>
        /// Switches the form between the after-install layout and the install layout based on the
        /// current service state; any exception only ends up as text in lblInfo.
        /// </summary>
        public void LoadServiceDetails()
        {
            // Fallback port, shown as the suggested port in the install layout when the service
            // does not exist.
            int port = GetUnusedPort(8884);
            try
            {
                //Service detaisl tabpage 
                ServiceState serviceState = ServiceHelper.GetServiceState(LogonCommonVariables.ServiceName);

                // Running, Paused and Stopped all mean the service exists; any other state leads
                // to the install layout.
                if (serviceState == ServiceState.Running || serviceState == ServiceState.Paused || serviceState == ServiceState.Stopped)
                {
                    ServiceController ctrl = new ServiceController(LogonCommonVariables.ServiceName);

                    // A readable settings file wins over the probed port; without one, the port is
                    // probed again from 8884.
                    ServiceSetting setting = ServiceSetting.Load(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath));

                    if (setting != null)
                    {
                        port = setting.TcpPort;
                    }
                    else
                    {
                        port = GetUnusedPort(8884);
                    }

                    // Example: a Stopped service enables only Start, and a Running or Paused one
                    // enables only Stop.
                    btnStart.Enabled = serviceState == ServiceState.Stopped;
                    btnStop.Enabled = serviceState == ServiceState.Running || serviceState == ServiceState.Paused;

                    tbServiceName.Text = lblServiceName.Text = ctrl.ServiceName;
                    tbDisplayName.Text = lblDisplayName.Text = ctrl.DisplayName;
                    lblStatus.ForeColor = GetSuccessColor();
                    lblStatus.Text = tbStatus.Text = ctrl.Status.ToString();

                    tbPort.Text = port.ToString();

                    pnlAfterInstall.Visible = true;
                    pnlInstall.Visible = false;
                    tlpMain.RowStyles[1].Height = 270;

                    // The domains tab is cleared and rebuilt on each call so repeated loads do not
                    // stack embedded forms; TopLevel must be false before a Form can be added as a
                    // child control.
                    tcContainer.TabPages[1].Controls.Clear();
                    formDomains domainsForm = new formDomains();
                    domainsForm.Dock = DockStyle.Fill;
                    domainsForm.TopLevel = false;
                    tcContainer.TabPages[1].Controls.Add(domainsForm);
                    domainsForm.Show();
                    domainsForm.SetControlStyles();

                    Height = 580;
                    lblInstalledPortInfo.Text = string.Format("Service is running at port {0}.", port);

                    // Marks setup as complete, with no configuration step pending.
                    installed = true;
                    missedconfig = MissingConfiguration.None;

                    btMainCancel.Visible = true;
                    lblServiceInfo.Visible = false;

                    string serName = string.Empty;
                    // The settings are read again to open a client to the service at its saved
                    // host and port; the name returned in serName is not used here.
                    ServiceSetting serv = ServiceSetting.Load(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath));
                    servClient = new ILogonManager.ServiceClient(serv.Host, serv.TcpPort.ToString());
                    logonClient = servClient.GetLogonClient(out serName);
                }
                else
                {
                    // Install layout: hides the service controls, shows the header and Next
                    // button, and collapses rows so the database configuration fills the window.
                    lblServiceInfo.Visible = true;
                    btnStart.Visible = false;
                    pnlHeader.Visible = true;
                    rbService.Checked = true;
                    Height = 580;
                    btnStop.Visible = false;
                    lblMainInfo.Visible = true;

                    tableLayoutPanel1.RowStyles[1].Height = 20;
                    tableLayoutPanel1.RowStyles[2].Height = 30;
                    tableLayoutPanel1.RowStyles[3].Height = 50;
                    tableLayoutPanel1.RowStyles[4].Height = 0;
                    // Row 5 becomes 100 percent so it takes all the space left by the fixed-height
                    // rows above it.
                    tableLayoutPanel1.RowStyles[5].SizeType = SizeType.Percent;
                    tableLayoutPanel1.RowStyles[5].Height = 100;

                    tlpMain.RowStyles[2].Height = 0;
                    tlpMain.RowStyles[3].Height = 0;

                    ucdbConfiguration1.ShowOnApplicationStart();

                    pnlFooter.Visible = false;
                    lblSliter.Visible = false;
                    btnNext.Visible = true;
                    btMainCancel.Visible = false;
                    SetShowHeader(formNewDomain1, false);
                    HideHeader();
                    btnCancel.Visible = false;
                    btnReStart.Visible = false;

                    tbServiceName.Text = lblServiceName.Text = LogonCommonVariables.ServiceName;
                    tbDisplayName.Text = lblDisplayName.Text = LogonCommonVariables.DisplayName;
                    lblStatus.ForeColor = GetErrorColor();
                    tbStatus.Text = lblStatus.Text = serviceState.ToString();
                    tbServiceport.Text = port.ToString();

                    pnlAfterInstall.Visible = false;
                    pnlInstall.Visible = true;
                    btnReStart.Text = "Install";
                    lblIntallPortInfo.Text = string.Format("Port number is already set to {0}, so enter the new port number.", port);

                    installed = false;
                    // Records the port as the missing configuration step.
                    missedconfig = MissingConfiguration.Port;
                }
            }
            catch (Exception err)
            {
                lblInfo.Text = err.Message;
            }
        }

        /// <summary>
        /// Writes the chosen port to both settings files, kills LogonService processes, installs
        /// the service and, if it then reports Running or Paused, registers the application and
        /// connects to it; returns whether the service came up.
        /// </summary>
        private bool InstallService()
        {
            bool state = false;

            ServiceSetting setting = ServiceSetting.Load(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath));

            int port = 0;

            //Invoke action that starts running...
            Invoke(new EventHandler(delegate
                {
                    // Invoke runs this block on the form's thread and waits for it, so port is set
                    // before the settings are saved below.
                    lblServiceInfo.Visible = true;
                    pnlFooter.Visible = false;

                    try
                    {
                        // Example: "abc" fails to parse and "0" parses to 0; both leave port at 0,
                        // which becomes LogonCommonVariables.DefaultTcpPort.
                        port = int.Parse(tbServiceport.Text);
                    }
                    catch
                    {
                        //nothing to do
                    }

                    if (port == 0)
                    {
                        port = LogonCommonVariables.DefaultTcpPort;
                    }
                }
                )
            );

            string serName = string.Empty;

            try
            {
                try
                {
                    // A missing settings file gives a fresh ServiceSetting; errors writing either
                    // file are ignored and installation continues.
                    setting = (setting == null) ? new ServiceSetting() : setting;
                    setting.TcpPort = port;
                    setting.Host = "localhost";
                    setting.Save(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath));
                    setting.Save(Path.Combine(FormDemo.windowsExePath, LogonCommonVariables.ServiceConfigPath));
                }
                catch
                {
                    // nothing to do
                }

                try
                {
                    // Processes named LogonService are killed before installing; any error while
                    // doing so is swallowed.
                    Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("LogonService.exe"));
                    foreach (var process in processes)
                    {
                        process.Kill();

                        if (processes.Length != 0)
                        {
                            break;
                        }
                    }
                }
                catch
                {
                    //nothing to do
                }

                // Fixed two-second pauses separate installing from querying the state; no retry is
                // made if the service has not started yet.
                Thread.Sleep(2000);
                ServiceHelper.InstallService(LogonCommonVariables.ServiceName, LogonCommonVariables.DisplayName, Path.Combine(FormDemo.serviceExePath, "LogonService.exe"));
                Thread.Sleep(2000);

                ServiceState serviceState = ServiceHelper.GetServiceState(LogonCommonVariables.ServiceName);
                Thread.Sleep(2000);

                // Only Running or Paused count as success; a service still Stopped after install
                // makes the method return false and skips registration and connection.
                if (serviceState == ServiceState.Running || serviceState == ServiceState.Paused)
                {
                    state = true;

                    Invoke(new EventHandler(delegate
                        {
                            lblServiceInfo.Visible = false;
                        })
                    );

                    ChangeToDeployMode();
                }

                try
                {
                    if (state)
                    {
                        Dictionary<string, string> values = new Dictionary<string, string>();

                        // Invariant culture keeps the stored install date independent of the
                        // user's regional format.
                        values[LogonCommonVariables.InstallDateVariable] = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                        values[LogonCommonVariables.VersionVariable] = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        values[LogonCommonVariables.ServiceInstallPathVariable] = FormDemo.serviceExePath;

                        // A registry failure does not reset state; its message goes to lblInfo and
                        // the connection step below still runs.
                        RegUtils.RegisterApplication(LogonCommonVariables.ApplicationName, InstallMode.Release.ToString(), values);
                    }
                }
                catch (Exception e)
                {
                    Invoke(new EventHandler(delegate
                    {
                        lblInfo.Text = e.Message;
                    }
                    ));
                }

                if (state)
                {
                    serName = string.Empty;
                    ServiceSetting serv = ServiceSetting.Load(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath));
                    servClient = new ILogonManager.ServiceClient(serv.Host, serv.TcpPort.ToString());
                    logonClient = servClient.GetLogonClient(out serName);

                    // AllSettingsConfigured reports the missing configuration; anything other than
                    // Port is turned into Scoop, so after install missedconfig is either Port or
                    // Scoop.
                    logonClient.AllSettingsConfigured(out missedconfig, out serName);

                    if (missedconfig != MissingConfiguration.Port)
                    {
                        missedconfig = MissingConfiguration.Scoop;
                    }

                    Invoke(new EventHandler(delegate
                    {
                        ucdbConfiguration1.LoadDBSettings();
                    }));
                }
            }
            catch (Exception err)
            {
                // Errors from installing or connecting are shown in lblMainInfo, and state keeps
                // the value it had when the exception was thrown: if connecting fails after the
                // service reported Running, the method still returns true.
                Invoke(new EventHandler(delegate
                {
                    lblMainInfo.Text = err.Message;
                }));
            }

            return state;
        }

        /// <summary>
        /// Saves the port from tbPort to the service settings file, then stops and starts the
        /// service with two-second pauses; returns true once Start has been issued, and false if
        /// anything outside the inner save block throws.
        /// </summary>
        private bool RestartService()
        {
            bool state = false;

            try
            {
                ServiceSetting setting = ServiceSetting.Load(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath));
                ServiceController sercnt = new ServiceController(LogonCommonVariables.ServiceName);

                try
                {
                    setting = (setting == null) ? new ServiceSetting() : setting;
                    // A non-numeric tbPort throws here, skipping the save, the label update and
                    // the changesOccur reset, but the restart still runs with the old port. Only
                    // the copy under serviceExePath is updated, and Host is left as loaded.
                    setting.TcpPort = int.Parse(tbPort.Text);
                    setting.Save(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath));
                    lblInstalledPortInfo.Text = string.Format("Service is running at port {0}.", setting.TcpPort);
                    changesOccur = false;
                }
                catch
                {
                    //nothing to do
                }

                // If Stop or Start throws, for example when the service cannot be stopped in its
                // current state, the catch shows the message and returns false.
                sercnt.Stop();
                System.Threading.Thread.Sleep(2000);
                sercnt.Start();
                System.Threading.Thread.Sleep(2000);
                state = true;

                Invoke(new EventHandler(delegate
                {
                    // Database settings are reloaded on the form's thread once the restart has
                    // been issued.
                    ucdbConfiguration1.LoadDBSettings();
                }));
            }
            catch (Exception err)
            {
                lblInfo.Text = err.Message;
                state = false;
            }
           
            return state;
        }

        /// <summary>
        /// Lets only digits and backspace (char 8) into the port box; any other key is replaced
        /// with the null character, so typing '5' passes and 'a' does not.
        /// </summary>
        private void tbPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            string value = "1234567890";

            if (!value.Contains(e.KeyChar) && e.KeyChar != 8)
            {
                e.KeyChar = '\0';
            }
        }
    }
}
