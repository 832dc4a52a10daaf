/*
 * Runs a setup and status window for a logon service: when first shown, it starts a background
 * worker that checks whether the service process is running and reads the local domain's audit
 * policy status. The worker sends its label updates back to the UI thread while a progress form is
 * displayed. Link labels stop, restart or launch the service executable, open help, a deployment
 * form or a reporting tool, and can register the local domain with the service through a client
 * built from the service's settings file. A user close hides the window to a tray icon whose
 * clicks and menu bring it back or exit. Service and tool paths are fixed subfolders of the
 * executable directory, held in static fields that the instance and static methods share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using ValriRix;
using ADLibrary;
using GeneralLib;
using ILogonManager;
using LogonCommonLibrary;

namespace Setup
{
    public class FormDemo : FormBase
    {
        /// <summary>
        /// Created with the designer's component container, so Dispose releases it along with the
        /// other components.
        /// </summary>
        ToolTip ttHelp;

        /// <summary>
        /// Computed once at type initialization from the executable directory; every launch, kill
        /// lookup and settings or default-file path in this form hangs off this folder.
        /// </summary>
        public static string serviceExePath = Path.Combine(LogonCommonVariables.GetExeDirectory, "Service");
        public static string windowsExePath = Path.Combine(LogonCommonVariables.GetExeDirectory, "Windows");
        /// <summary>
        /// Replaced on each load or refresh; bgwLoad_RunWorkerCompleted closes whichever instance
        /// this field holds when the worker finishes.
        /// </summary>
        private FormProgress _formProgress;
        /// <summary>
        /// Starts false and is set true only by InsertLocalScope when the service already reports
        /// at least one domain; bgwLoad_DoWork reads it to hide the Configure Domain link.
        /// </summary>
        bool dcconfig;
        bool minimizedToTray;

        NotifyIcon trayIcon;
        ContextMenuStrip trayMenu;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.LinkLabel llblDomainConfig;
        private BackgroundWorker bgwLoad;
        private Label lblLogon;
        private Label lblPrivilege;
        private Label label4;
        private Label label3;
        private Label lblAccountLogon;
        private Label label1;
        private LinkLabel llblRefresh;
        private LinkLabel linkLabel1;
        private Label lblInfo;
        private LinkLabel llblDeployment;
        private Label label2;
        private Label label5;
        private LinkLabel llblStop;
        private LinkLabel llblRestart;
        private Label lblStatus;
        private LinkLabel linkLabel2;
        private Label label6;
        private Label lblServiceStatus;
        private Label label7;
        private Label label8;

        public FormDemo()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it replaces the designer's window title.
            this.Text = LogonCommonVariables.ApplicationName;

            // The tray menu items are matched by their exact text in trayMenu_ItemClicked, so
            // renaming one here means changing the comparisons there.
            trayMenu = new ContextMenuStrip();
            trayMenu.ItemClicked += new ToolStripItemClickedEventHandler(trayMenu_ItemClicked);
            trayMenu.Renderer = new BELLARIARenderer();
            trayMenu.Items.Add("Open");
            trayMenu.Items.Add("Restore Service");
            trayMenu.Items.Add("Exit");

            trayIcon = new NotifyIcon();

            trayIcon.Text = ApplicationName;
            trayIcon.Icon = this.Icon;

            trayIcon.BalloonTipText = "Network Active Directory Logon Reporting Manager is minimized to system tray.";
            trayIcon.BalloonTipTitle = "Logon Reporting Manager";

            trayIcon.MouseClick += new MouseEventHandler(trayIcon_Click);
            trayIcon.BalloonTipClicked += new EventHandler(Baloon_Click);

            trayIcon.ContextMenuStrip = trayMenu;
            // The icon is shown as soon as the form is built, not only when the window is hidden
            // to the tray.
            trayIcon.Visible = true;
        }

        #region Tray Icon
        /// <summary>
        /// Any item other than "Open" or "Exit", which here is only "Restore Service", falls
        /// through to the final branch and launches the service executable.
        /// </summary>
        private void trayMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Text == "Open")
            {
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Show();
            }
            else if (e.ClickedItem.Text == "Exit")
            {
                if (System.Windows.Forms.DialogResult.OK == MessageBox.Show("Are you sure you want to stop the application?",
                                                           LogonCommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                {
                    trayMenu = null;
                    trayIcon = null;
                    // Application.Exit closes forms with a close reason other than UserClosing, so
                    // FormDemo_FormClosing does not cancel this shutdown.
                    Application.Exit();
                }
            }
            else
            {
                System.Diagnostics.Process.Start(System.IO.Path.Combine(serviceExePath, "LogonService.exe"), "stop");
            }
        }

        /// <summary>
        /// Left clicks switch only between Normal and Minimized. A window hidden by
        /// FormDemo_FormClosing keeps its Normal state, so a click then takes the Normal branch and
        /// only minimizes it; the Open menu item or the balloon shows it again.
        /// </summary>
        private void trayIcon_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                    this.Show();
                }
                else if (this.WindowState == FormWindowState.Normal)
                    this.WindowState = FormWindowState.Minimized;
            }
        }

        private void Baloon_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.Show();
        }
        #endregion

        #region CreateDomainConfig
        /// <summary>
        /// When the service already knows a domain, this only records that in dcconfig. Otherwise,
        /// if the machine belongs to the current domain, it lets the user pick domain controllers
        /// and inserts the local scope through the service client. Errors go to message, and those
        /// from exceptions or a failed insert are also shown in a box.
        /// </summary>
        public void InsertLocalScope(out string message)
        {
            message = String.Empty;

            try
            {
                ScopeManagement scope;

                ServiceSetting serviceSetting = ServiceSetting.Load(Path.Combine(serviceExePath, "ServiceSetting.xml"));

                ServiceClient sc = new ServiceClient(serviceSetting.Host, serviceSetting.TcpPort.ToString());

                // Each later call that takes message overwrites it, so only the text from the last
                // call survives.
                ILogonClient cli = sc.GetLogonClient(out message);

                if (cli != null && cli.GetAllDomains(out message).Count > 0)
                {
                    dcconfig = true;
                    return;
                }

                // If the machine is not in the current domain, the method returns silently with
                // dcconfig still false.
                if (!ADCommonMethods.CheckIsCurrentDomain())
                    return;

                scope = ADCommonMethods.GetLocalScopeManagement();


                // The dialog receives its controllers and domain name through static properties,
                // so they are set before it is constructed and shown.
                FormDomainControllers.DCs = scope.DomainControllers;
                FormDomainControllers.DomainName = scope.DomainName;

                FormDomainControllers formDC = new FormDomainControllers();
                formDC.ShowInTaskbar = false;
                if (formDC.ShowDialog() == DialogResult.OK)
                {
                    // Copying default settings happens only after a successful insert; a Cancel in
                    // the dialog leaves everything unchanged.
                    if (cli.InsertDomain(scope.DomainName, scope.Scope, scope.Username, scope.Password, formDC.GetConfiguredDcs, out message))
                    {
                        cli.DoCopyDefaultSettingsToDomainFolder(scope.DomainName, out message);
                    }
                    else
                        MessageBox.Show(String.Format("Error: {0}{1}", Environment.NewLine, message),
                            "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                MessageBox.Show(String.Format("Error: {0}{1}", Environment.NewLine, message),
                   "Error",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Seeds a domain's config folder only when that folder does not exist yet, so an existing
        /// domain is never touched. Default files are copied with a "Default_" prefix removed, for
        /// example "Default_Settings.xml" becomes "Settings.xml", and the default property files go
        /// into a new subfolder. Errors inside either copy block are swallowed, so message is set
        /// only when creating the folder or resolving its path throws.
        /// </summary>
        public static void DoCopyDefaultSettingsToDomainFolder(string domainName, out string message)
        {
            try
            {
                message = string.Empty;

                string domainFolder = LogonCommonVariables.GetDomainConfigFolder(Path.Combine(serviceExePath, "DomainsConfig", domainName));

                if (!Directory.Exists(domainFolder))
                {
                    Directory.CreateDirectory(domainFolder);

                    try
                    {
                        string[] files = Directory.GetFiles(Path.Combine(serviceExePath, "DefaultSetup"), "*", SearchOption.TopDirectoryOnly);

                        for (int i = 0; i < files.Length; i++)
                        {
                            string file = files[i];

                            // Replace removes "Default_" wherever it appears in the name, not only
                            // at the start.
                            string newFile = Path.Combine(domainFolder, Path.GetFileName(file).Replace("Default_", string.Empty));

                            if (!File.Exists(newFile))
                                File.Copy(file, newFile);
                        }
                    }
                    catch { }

                    try
                    {
                        string domainPropFilesDirFolder = Path.Combine(domainFolder, LogonCommonLibrary.LogonCommonVariables.PropertyFilesDirName);

                        Directory.CreateDirectory(domainPropFilesDirFolder);

                        string[] defaultPfFiles = Directory.GetFiles(Path.Combine(LogonCommonLibrary.LogonCommonVariables.GetConfigDirectory, LogonCommonLibrary.LogonCommonVariables.PropertyFilesDirName, LogonCommonLibrary.LogonCommonVariables.DefaultPropertyFilesDirName), "*", SearchOption.TopDirectoryOnly);

                        foreach (string f in defaultPfFiles)
                        {
                            string newFile = Path.Combine(domainPropFilesDirFolder, Path.GetFileName(f));

                            File.Copy(f, newFile, false);
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }
        #endregion


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string message = string.Empty;

            InsertLocalScope(out message);
        }

        private void FormDemo_Shown(object sender, EventArgs e)
        {
            // The progress form must exist before the worker starts, because the completion
            // handler closes it.
            _formProgress = new FormProgress("Packing Domain Controller files to deploy...", false);

            bgwLoad.RunWorkerAsync();

            FormBase.ShowChildDialog(this, _formProgress);
        }

        /// <summary>
        /// Runs on a worker thread. The process lookup and the policy query happen off the UI
        /// thread, and the label changes are made through Invoke, which blocks the worker until the
        /// UI thread has run them.
        /// </summary>
        void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            Process[] proc = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("LogonService.exe"));

            GPOStatus();

            this.Invoke(new EventHandler(delegate(object s, EventArgs ev)
            {
                // No process with the service's name means the service is reported as stopped.
                // llblStop_LinkClicked later branches on the link text set here.
                if (proc.Length == 0)
                {
                    lblServiceStatus.Text = "No Service is running.";
                    llblStop.Text = "Service is Not Running.";
                }
                else
                {
                    lblServiceStatus.Text = "Service is running.";
                    llblStop.Text = "Stop Service";
                }

                llblDomainConfig.Visible = !dcconfig;

            }));
        }

        void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _formProgress.Close();
        }

        /// <summary>
        /// Called from the worker thread, so the blocking policy query stays off the UI. An empty
        /// result shows the returned message in lblInfo instead of filling the three policy labels.
        /// </summary>
        void GPOStatus()
        {
            string message = string.Empty;

            Dictionary<LogonAuditPolicy, string> status = ADCommonMethods.GetAuditPolicyStatus(ADCommonMethods.GetLocalScopeManagement(),out message);

            this.Invoke(new EventHandler(delegate(object s, EventArgs e)
            {
                if (status.Count <= 0)
                    lblInfo.Text = message;
                else
                {
                    // A missing policy key leaves a single space rather than the label's designer
                    // placeholder text.
                    lblAccountLogon.Text = status.ContainsKey(LogonAuditPolicy.ACCOUNT_LOGON) ? status[LogonAuditPolicy.ACCOUNT_LOGON] : " ";
                    lblLogon.Text = status.ContainsKey(LogonAuditPolicy.LOGON) ? status[LogonAuditPolicy.LOGON] : " ";
                    lblPrivilege.Text = status.ContainsKey(LogonAuditPolicy.KERBEROS) ? status[LogonAuditPolicy.KERBEROS] : " ";

                    // The info label stays visible unless all three policies are present and none
                    // is "Not Configured"; for example, two entries, or three with one "Not
                    // Configured", keep it shown.
                    lblInfo.Visible = status.Count < 3 || status.ContainsValue("Not Configured");
                }
            }));
        }

        #region Buttons
        /// <summary>
        /// Uses the same sequence as FormDemo_Shown; RunWorkerAsync throws if the worker is still
        /// busy.
        /// </summary>
        private void llblRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _formProgress = new FormProgress("Please wait a while...", false);

            bgwLoad.RunWorkerAsync();

            FormBase.ShowChildDialog(this, _formProgress);
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form frm = new Form();
            frm.Icon = this.Icon;
            WebBrowser br = new WebBrowser();

            string helpFolder = Path.GetDirectoryName(Application.ExecutablePath);
            string url = Path.Combine(helpFolder, "Help");

            // Builds a file URI from the Help folder beside the running executable and opens it in
            // a new, non-modal, maximized window.
            br.Url = new Uri("FILE://"+url);
            br.Dock = DockStyle.Fill;
            frm.Text = "Help";
            frm.WindowState = FormWindowState.Maximized;
            frm.Controls.Add(br);
            frm.Show();
        }

        private void llblDeployment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form1 frm = new Form1();

            // The flag is set before Show so Form1 sees it while it loads.
            frm._fromDemo = true;

            frm.Show();
        }

        private void llblStop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link's current text is the only record of service state here: "Stop Service"
                // means a process was found at the last check, and any other text leads to a
                // launch.
                if ((sender as LinkLabel).Text == "Stop Service")
                {
                    Process[] proc = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("LogonService.exe"));

                    if (proc.Length != 0)
                    {
                        // Only the first process found with the service's name is killed.
                        proc[0].Kill();

                        lblServiceStatus.Text = "No Service is running.";
                        llblStop.Text = "Service is Not Running.";
                        lblStatus.Text = "";
                    }
                }
                else
                {
                    // The labels are updated right after the process is started, without checking
                    // that it keeps running.
                    Process.Start(Path.Combine(serviceExePath, "LogonService.exe"), "stop");
                    lblServiceStatus.Text = "Service is running.";
                    llblStop.Text = "Stop Service";
                    lblStatus.Text = "Service is Starting...";
                }

            }
            catch (Exception ex1)
            {
                lblStatus.Text = ex1.Message;
            }
        }

        /// <summary>
        /// A user close is cancelled and the window is hidden to the tray, so the form stays alive;
        /// other close reasons, such as Application.Exit, go through.
        /// </summary>
        private void FormDemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                minimizedToTray = true;
                this.ShowInTaskbar = true;
                this.Hide();

                trayIcon.BalloonTipTitle = string.Format("{0} Information", LogonCommonVariables.ApplicationName);
                trayIcon.BalloonTipText = string.Format("{0} Service is minimized to system tray.",LogonCommonVariables.ApplicationName);
                // The balloon timeout is in milliseconds, here 30 seconds, though Windows may
                // shorten how long it stays on screen.
                trayIcon.ShowBalloonTip(30000);
            }
        }

        private void llblStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Launches the executable only when no process with the service's name exists, but
                // reports "Restarting" in both cases.
                if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension("LogonService.exe")).Length == 0)
                {
                    Process.Start(Path.Combine(serviceExePath, "LogonService.exe"), "stop");
                }
             
                lblStatus.Text = "Service is Restarting...";
            }
            catch (Exception ex1)
            {
                lblStatus.Text = ex1.Message;
            }
        }

        /// <summary>
        /// Kills the first matching process if there is one, then always starts a new one, so
        /// pressing this while stopped simply starts the service.
        /// </summary>
        private void llblRestart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process[] proc = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("LogonService.exe"));

                if (proc.Length != 0)
                    proc[0].Kill();

                Process.Start(Path.Combine(serviceExePath, "LogonService.exe"), "stop");

                lblServiceStatus.Text = "Service is running.";
                llblStop.Text = "Stop Service";
                lblStatus.Text = "Service is Restarting...";
            }
            catch (Exception ex1)
            {
                lblStatus.Text = ex1.Message;
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts the reporting tool from the Windows subfolder without waiting for it; a
            // missing file throws here because there is no try block.
            Process.Start(Path.Combine(windowsExePath,"ADAuditReports.exe"));
        }
        #endregion

        #region InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handler names differ from the controls: llblDomainConfig calls
        /// linkLabel1_LinkClicked (domain setup), and linkLabel1 calls linkLabel1_LinkClicked_1
        /// (help). The Shown event starts the first background load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(FormDemo));
            this.llblDomainConfig = new System.Windows.Forms.LinkLabel();
            this.bgwLoad = new System.ComponentModel.BackgroundWorker();
            this.lblLogon = new System.Windows.Forms.Label();
            this.lblPrivilege = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAccountLogon = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.llblRefresh = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.llblDeployment = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.llblStop = new System.Windows.Forms.LinkLabel();
            this.llblRestart = new System.Windows.Forms.LinkLabel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.lblServiceStatus = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // llblDomainConfig
            // 
            this.llblDomainConfig.AutoSize = true;
            this.llblDomainConfig.Location = new System.Drawing.Point(447, 318);
            this.llblDomainConfig.Name = "llblDomainConfig";
            this.llblDomainConfig.Size = new System.Drawing.Size(97, 13);
            this.llblDomainConfig.TabIndex = 0;
            this.llblDomainConfig.TabStop = true;
            this.llblDomainConfig.Text = "Configure Domain";
            this.ttHelp.SetToolTip(this.llblDomainConfig, "Click here to configure events logging for the current domain.");
            this.llblDomainConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // bgwLoad
            // 
            this.bgwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoad_DoWork);
            this.bgwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoad_RunWorkerCompleted);
            // 
            // lblLogon
            // 
            this.lblLogon.AutoSize = true;
            this.lblLogon.Location = new System.Drawing.Point(275, 318);
            this.lblLogon.Name = "lblLogon";
            this.lblLogon.Size = new System.Drawing.Size(62, 13);
            this.lblLogon.TabIndex = 11;
            this.lblLogon.Text = "lblLogon";
            // 
            // lblPrivilege
            // 
            this.lblPrivilege.AutoSize = true;
            this.lblPrivilege.Location = new System.Drawing.Point(275, 364);
            this.lblPrivilege.Name = "lblPrivilege";
            this.lblPrivilege.Size = new System.Drawing.Size(62, 13);
            this.lblPrivilege.TabIndex = 10;
            this.lblPrivilege.Text = "lblPrivilege";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(121, 364);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Policy Privilege Use";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(119, 318);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Policy Logon Logoff";
            // 
            // lblAccountLogon
            // 
            this.lblAccountLogon.AutoSize = true;
            this.lblAccountLogon.Location = new System.Drawing.Point(275, 272);
            this.lblAccountLogon.Name = "lblAccountLogon";
            this.lblAccountLogon.Size = new System.Drawing.Size(62, 13);
            this.lblAccountLogon.TabIndex = 7;
            this.lblAccountLogon.Text = "lblAccount";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(119, 272);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Policy Account Logon Events";
            // 
            // llblRefresh
            // 
            this.llblRefresh.AutoSize = true;
            this.llblRefresh.Location = new System.Drawing.Point(348, 213);
            this.llblRefresh.Name = "llblRefresh";
            this.llblRefresh.Size = new System.Drawing.Size(44, 13);
            this.llblRefresh.TabIndex = 13;
            this.llblRefresh.TabStop = true;
            this.llblRefresh.Text = "Refresh";
            this.ttHelp.SetToolTip(this.llblRefresh, "Click here to refresh policies status");
            this.llblRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblRefresh_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(447, 283);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(200, 13);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Click here to enable logging events (help)";
            this.ttHelp.SetToolTip(this.linkLabel1, "Click here to access the Deployment Tool help files for help on this subject");
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = System.Drawing.Color.Red;
            this.lblInfo.Location = new System.Drawing.Point(34, 150);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(504, 13);
            this.lblInfo.TabIndex = 14;
            this.lblInfo.Text = "For more information about setup all domain policies, access the Management depl" +
    "oyment - help from the start/program file";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // llblDeployment
            // 
            this.llblDeployment.AutoSize = true;
            this.llblDeployment.Location = new System.Drawing.Point(447, 251);
            this.llblDeployment.Name = "llblDeployment";
            this.llblDeployment.Size = new System.Drawing.Size(195, 13);
            this.llblDeployment.TabIndex = 15;
            this.llblDeployment.TabStop = true;
            this.llblDeployment.Text = "Click here to access management tool help";
            this.ttHelp.SetToolTip(this.llblDeployment, res.GetString("llblDeployment.ToolTip"));
            this.llblDeployment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblDeployment_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(34, 209);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 17);
            this.label2.TabIndex = 16;
            this.label2.Text = "Group Policy Status";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(34, 431);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 17);
            this.label5.TabIndex = 17;
            this.label5.Text = "Management Task";
            // 
            // llblStop
            // 
            this.llblStop.AutoSize = true;
            this.llblStop.Location = new System.Drawing.Point(328, 489);
            this.llblStop.Name = "llblStop";
            this.llblStop.Size = new System.Drawing.Size(29, 13);
            this.llblStop.TabIndex = 18;
            this.llblStop.TabStop = true;
            this.llblStop.Text = "Stop";
            this.llblStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblStop_LinkClicked);
            // 
            // llblRestart
            // 
            this.llblRestart.AutoSize = true;
            this.llblRestart.Location = new System.Drawing.Point(363, 489);
            this.llblRestart.Name = "llblRestart";
            this.llblRestart.Size = new System.Drawing.Size(41, 13);
            this.llblRestart.TabIndex = 20;
            this.llblRestart.TabStop = true;
            this.llblRestart.Text = "Restart";
            this.llblRestart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblRestart_LinkClicked);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(275, 514);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 21;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.linkLabel2.Location = new System.Drawing.Point(436, 117);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(217, 17);
            this.linkLabel2.TabIndex = 22;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Launch Logon Reporting Manager";
            this.ttHelp.SetToolTip(this.linkLabel2, "Click here to access the Logon Reporting Manager application");
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(119, 488);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Service Status:";
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.AutoSize = true;
            this.lblServiceStatus.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblServiceStatus.Location = new System.Drawing.Point(275, 488);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(29, 13);
            this.lblServiceStatus.TabIndex = 24;
            this.lblServiceStatus.Text = "N/A";
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(423, 220);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(1, 282);
            this.label7.TabIndex = 25;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Italic);
            this.label8.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.label8.Location = new System.Drawing.Point(37, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(608, 104);
            this.label8.TabIndex = 26;
            this.label8.Text = res.GetString("label8.Text");
            // 
            // ttHelp
            // 
            this.ttHelp.IsBalloon = true;
            // 
            // FormDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 555);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblServiceStatus);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.llblRestart);
            this.Controls.Add(this.llblStop);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.llblDeployment);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.llblRefresh);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblLogon);
            this.Controls.Add(this.lblPrivilege);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblAccountLogon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.llblDomainConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormDemo";
            this.Text = "Logon Reporting Manager Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDemo_FormClosing);
            this.Shown += new System.EventHandler(this.FormDemo_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
