using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using GeneralLib.Install;
using GeneralLib.WebServerUtil;
using ILogonManager;
using LogonCommonLibrary;
using ValriRix;

namespace Setup
{
    // The main part of Form1 (its InitializeComponent is in Form1.Designer.cs): constructor, controls, state,
    // the handlers the designer wires and the helpers the other parts call.
    public partial class Form1 : FormBase
    {
        /// <summary>
        /// The texts are kept as constants; the methods shown here take theirs from Information
        /// instead.
        /// </summary>
        private const string Exit_the_program = "Do you want to exit the configuration?";
        private const string Save_port_with_other_setting = "Saving the port...";
        private const string Install_service = "Installing the service...";
        private const string Install_database = "Creating the database...";
        private const string Create_scoop = "Configuring the domain...";
        private const string Cancel_configuration_installation = "Do you want to cancel the configuration?";
        private const string Restart_service = "Restarting the service...";
        private const string _Save_configuration = "Save";

        internal static ILogonClient logonClient;
        internal bool _fromDemo;
        private ServiceClient servClient;
        private FormProgress formProgress;
        private HLTabControl InstallTabs;
        private bool installed;
        private bool changesOccur;
        private MissingConfiguration missedconfig;
        private int _scopeStep;

        private TableLayoutPanel tlpMain;
        private Label lblHeader;
        private Panel pnlContainer;
        private Label lblInfo;
        private Panel pnlInstall;
        private Button btnPortavailability;
        private RadioButton rbDefualt;
        private TextBox tbServiceport;
        private Label lblIntallPortInfo;
        private RadioButton rbManul;
        private Button btnStop;
        private Button btnStart;
        private TextBox tbStatus;
        private TextBox tbDisplayName;
        private TextBox tbServiceName;
        private Label lblStatus;
        private Label lblDisplayName;
        private Panel pnlAfterInstall;
        private Button btnInstalledPortAvailability;
        private Label lblInstalledPortInfo;
        private TextBox tbPort;
        private Label label6;
        private Label label5;
        private Label label3;
        private Label lblServiceName;
        private Label label1;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnReStart;
        private Label lblSliter;
        private Label lblServiceInfo;
        private BackgroundWorker bgwRestart;
        private BackgroundWorker bgwPortAvailability;
        private GeneralLib.FormUtil.BELLARIATabControl tcContainer;
        private TabPage tpServiceControl;
        private TabPage tpScopeConfig;
        private TabPage tbDBConfig;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlLastFooter;
        private Button btMainCancel;
        private Button btnNext;
        private Panel pnlHeader;
        private RadioButton rbScope;
        private RadioButton rbDatabase;
        private RadioButton rbService;
        private Label lblMainInfo;
        private BackgroundWorker bgwDbInst;
        private BackgroundWorker bgwScope;
        private BackgroundWorker bgwLoad;
        private formNewDomain formNewDomain1;
        private UCDBConfiguration ucdbConfiguration1;
        private LinkLabel lnkReportConsole;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the form and the TCP port read from the installed service's settings, for the
        /// closures that update the install page from the UI thread.
        /// </summary>
        private sealed class InstallContext
        {
            public Form1 bc;
            public int port;
        }

        private sealed partial class InstallHandler
        {
            public InstallContext Owner;
            public ServiceState serviceState;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The service details are loaded by LoadServiceDetails (from the splash, or from Form1_Shown).
        }

        private void lblHeader_Paint(object sender, PaintEventArgs e)
        {
            PaintHeaderLabel(sender, e);
        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged when the choice flips, and either one runs the
        /// same check, because only rbManul.Checked decides the state.
        /// </summary>
        private void rbDefualt_CheckedChanged(object sender, EventArgs e)
        {
            rbManul_CheckedChanged(sender, e);
        }

        private void rbManul_CheckedChanged(object sender, EventArgs e)
        {
            // A custom port can be typed and checked only in manual mode.
            tbServiceport.Enabled = btnPortavailability.Enabled = rbManul.Checked;
        }

        private void btnPortavailability_Click(object sender, EventArgs e)
        {
            CheckPortAvailability(tbServiceport.Text);
        }

        private void btnInstalledPortAvailability_Click(object sender, EventArgs e)
        {
            CheckPortAvailability(tbPort.Text);
        }

        /// <summary>
        /// Non-numeric text shows the "port required" message. A click made while a check is still
        /// running is dropped, because RunWorkerAsync throws on a busy worker.
        /// </summary>
        private void CheckPortAvailability(string text)
        {
            int port;
            if (!int.TryParse(text, out port))
                lblInfo.SetText(Information.port_IsRequired);
            else if (!bgwPortAvailability.IsBusy)
                bgwPortAvailability.RunWorkerAsync(port);
        }

        private void bgwPortAvailability_DoWork(object sender, DoWorkEventArgs e)
        {
            int port = (int)e.Argument;
            // Pairs the requested port with the port IISUtil offers. Equal values mean the port is
            // free: asking for 8080 and getting 8080 reports "free", while getting 8081 shows an
            // error naming both ports.
            e.Result = new int[] { port, GetUnusedPort(port) };
        }

        private void bgwPortAvailability_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first because reading Result on a failed worker rethrows the
            // failure.
            if (e.Error != null)
            {
                lblInfo.ForeColor = GetErrorColor();
                lblInfo.Text = e.Error.Message;
                return;
            }
            int[] ports = (int[])e.Result;
            lblInfo.ForeColor = ports[0] == ports[1] ? GetSuccessColor() : GetErrorColor();
            lblInfo.Text = ports[0] == ports[1] ? string.Format("Port {0} is free.", ports[0]) : string.Format(Information.invalid_port, ports[0], ports[1]);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            var serviceController = new System.ServiceProcess.ServiceController(LogonCommonVariables.ServiceName);

            serviceController.Start();
            // The UI thread waits a fixed 2000 ms (2 s) before the status is read.
            System.Threading.Thread.Sleep(2000);

            var statusText = serviceController.Status.ToString();
            this.lblStatus.SetText(statusText);
            this.tbStatus.SetText(statusText);

            // The buttons swap only when the service reports Running; otherwise they stay as they
            // were.
            if (ServiceState.Running == ServiceHelper.GetServiceState(LogonCommonVariables.ServiceName))
            {
                this.tbStatus.ForeColor = GetSuccessColor();
                this.btnStop.SetEnabled(true);
                this.btnStart.SetEnabled(false);
            }
        }

        // Install (wizard) or restart the service; the closures of Form1.Closures.cs show the outcome on the page.
        private void bgwRestart_DoWork(object sender, DoWorkEventArgs e)
        {
            // Created outside the try so the outer catch can report through the same context.
            InstallContext context = new InstallContext { bc = this };
            try
            {
                if (installed)
                {
                    RestartContext restart = new RestartContext { Owner = this, sercnt = new ServiceController(LogonCommonVariables.ServiceName) };
                    // CheckServiceStatus runs only when the restart succeeded but the controller
                    // does not yet report Running.
                    if (RestartService() && restart.sercnt.Status != ServiceControllerStatus.Running)
                        Invoke(new EventHandler(restart.CheckServiceStatus));
                }
                else if (InstallService())
                {
                    // The port comes from the service's own config file, written during
                    // installation.
                    context.port = ServiceSetting.Load(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.ServiceConfigPath)).TcpPort;
                    InstallHandler handler = new InstallHandler { Owner = context, serviceState = ServiceHelper.GetServiceState(LogonCommonVariables.ServiceName) };
                    try
                    {
                        // An exception thrown inside the invoked delegate comes back through
                        // Invoke. This inner catch reports page-update failures apart from install
                        // failures.
                        Invoke(new EventHandler(handler.UpdateInstallPage));
                    }
                    catch (Exception ex)
                    {
                        Invoke(new EventHandler(new ConfigureErrorReport { InstallStep = handler, Owner = context, Error = ex }.ShowErrorInfo));
                    }
                }
            }
            catch (Exception ex)
            {
                Invoke(new EventHandler(new InstallErrorReport { Owner = context, Error = ex }.ShowMainError));
            }
        }

        // The service installed, the wizard goes on to the step that InstallService found missing (the scope page).
        private void bgwRestart_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Tab 1 is selected only when the scope is the missing configuration. The progress
            // form closes in every case.
            if (missedconfig == MissingConfiguration.Scoop)
                InstallTabs.SelectedIndex = 1;
            formProgress.Close();
        }

        private void ShowResult(bool success, string message)
        {
            // Runs on the calling thread, not through Invoke.
            new DbInstallState { Owner = this, success = success, message = message }.ShowResult(this, EventArgs.Empty);
        }

        private static void SetShowHeader(formNewDomain control, bool show)
        {
            control.ShowHeader = show;
        }

        private static int GetUnusedPort(int port)
        {
            return IISUtil.GetUnusedSitePort(port);
        }

        private static Color GetInfoBackColor() { return Color.Transparent; }
        private static Color GetTabBorderColor() { return themeManager.MenuButtonSelectedBorderColor; }
        private static Color GetTabCloserColor() { return themeManager.LabelHeaderForeColor; }
        private static Color GetTabTextColor() { return themeManager.LabelHeaderForeColor; }
        private static Color GetTabPageBackColor() { return Color.White; }
        private static Color GetModeButtonBackColor() { return themeManager.HeaderItemHoverBackColor; }
        private static Color GetMainInfoForeColor() { return themeManager.LabelHeaderForeColor; }
        private static Color GetServiceInfoForeColor() { return Color.SlateGray; }
        private static Color GetErrorColor() { return Color.Red; }
        private static Color GetSuccessColor() { return Color.Green; }
    }
}
