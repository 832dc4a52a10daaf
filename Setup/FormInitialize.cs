/*
 * Shows a borderless splash form while the setup program gets ready, then hands off to a main
 * form. On load it chooses that form: Form1 when the installer mode file says "download",
 * otherwise FormDemo, in which case it first quits if another Setup process is running. A
 * background worker then waits, unpacks setup.zip if needed and runs configuration on the UI
 * thread. When the worker finishes, the main form is shown and this form hides. Closing the main
 * form closes this form too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;
using System.IO;
using System.Diagnostics;

namespace Setup
{
    public partial class FormInitialize : FormBase
    {

        Form formMain;
        bool demo = false;
        int SW_SHOW = 5;
        public FormInitialize()
        {
            InitializeComponent();
            // Keeps this form's icon in the static FormBase.FormIco so it can be reached outside
            // this instance.
            FormBase.FormIco = this.Icon;
        }

        private void FormInitialize_Load(object sender, EventArgs e)
        {
            Process[] ps ;

            // Without the Tools\Installer file, InstallerMode is never loaded and the demo path is
            // taken.
            if (File.Exists(Path.Combine(LogonCommonVariables.GetExeDirectory, "Tools\\Installer")))
            {
                InstallerMode im = InstallerMode.Load();
                // Download mode skips the single-instance check and all demo configuration.
                if (im.Mode == "download")
                {
                    demo = false;
                    formMain = new Form1();
                }
                else
                {
                    // The lookup by "Setup" includes this process, so a count above 1 means
                    // another copy is already running.
                    Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("Setup.exe"));
                    if (processes.Length > 1)
                    {
                        Application.Exit();
                        return;
                    }

                    formMain = new FormDemo();
                    demo = true;
                }
            }
            else
            {
                ps = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("Setup.exe"));
                if (ps.Length > 1)
                {
                    Application.Exit();
                    return;
                }

                formMain = new FormDemo();
                demo = true;
            }
            // Closing the main form also closes this hidden splash form.
            formMain.FormClosed += new FormClosedEventHandler(formMain_FormClosed);

            lblText.Text = "Installing ...";
            // Must start after formMain and demo are set, because DoWork reads both.
            bgwIntialize.RunWorkerAsync();
        }
       
        void formMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            
            this.Close();
        }

        private void bgwIntialize_DoWork(object sender, DoWorkEventArgs e)
        {
            // The two-second pause keeps the splash visible before any work starts.
            System.Threading.Thread.Sleep(2000);
            // DoWork runs on a worker thread, so label changes are marshalled to the UI thread
            // through Invoke.
            this.Invoke(new EventHandler(delegate(object s, EventArgs o)
            {
                lblText.Text = "Updating ...";
            }));

            string path = LogonCommonVariables.GetExeDirectory;
            string setupFile = Path.Combine(path, "setup.zip");
            string setupFolder = Path.Combine(path, "setup");

            // Extracts only when the archive exists and the folder does not, so an already
            // extracted folder is left as it is.
            if (File.Exists(setupFile) && !Directory.Exists(setupFolder))
            {
                GeneralLib.FileUtil.CompressUtil.ExtractZip(setupFile, setupFolder);
            }

            // Configuration also runs inside Invoke, on the UI thread, since it calls methods of
            // formMain.
            this.Invoke(new EventHandler(delegate(object s, EventArgs o)
            {
                lblText.Text = "Configuring ...";

                if (demo)
                {
                    string message = string.Empty;
                    // Each step's message overwrites the last one and none is checked, so failures
                    // here do not stop the sequence.
                    this.SaveUnUsedPort(out message);
                    this.StartService(out message);
                    (formMain as FormDemo).InsertLocalScope(out message);
                }
                else
                {
                    (formMain as Form1).LoadServiceDetails();
                }
            }));

            this.Invoke(new EventHandler(delegate(object s, EventArgs o)
            {
                lblText.Text = "";
            }));
        }

        /// <summary>
        /// Raised on the UI thread once DoWork ends.
        /// </summary>
        private void bgwIntialize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            formMain.Show();
            this.Hide();
          
        }

        private void llblCance_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.Exit();
        }

        public void SaveUnUsedPort(out string message)
        {
            message = string.Empty;
            try
            {
                // Settings are written only when the service settings file is absent.
                if (!File.Exists(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.SERVICE_SETTING_FILE)))
                {
                    int port = int.Parse("8080");
                    // The search for a free site port starts from 8080.
                    int iisport = GeneralLib.WebServerUtil.IISUtil.GetUnusedSitePort(port);

                    ServiceSetting obj = new ServiceSetting();
                    if (File.Exists(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.SERVICE_SETTING_FILE)))
                    {
                        obj = ServiceSetting.Load(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.SERVICE_SETTING_FILE));
                    }
                    obj.TcpPort = iisport;
                    obj.Host = "localhost";

                    // Writing the same settings to both folders gives the service and the Windows
                    // side the same host and port.
                    obj.Save(Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.SERVICE_SETTING_FILE));
                    obj.Save(Path.Combine(FormDemo.windowsExePath, LogonCommonVariables.SERVICE_SETTING_FILE));
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }


        }

        public void StartService(out string message)
        {
            message = string.Empty;
            try
            {
                // Runs LogonService.exe with "install" only when no LogonService process is
                // running.
                if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension("LogonService.exe")).Length == 0)
                {
                    Process.Start(Path.Combine(FormDemo.serviceExePath, "LogonService.exe"),@"install");
                }
             }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }
    }

}
