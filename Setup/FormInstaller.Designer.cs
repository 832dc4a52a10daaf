using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LogonCommonLibrary;
using Setup.Properties;

namespace Setup
{
    // The designer half of FormInstaller: one row per component (service, reporting, logon agent) with its version and
    // install / repair / uninstall / launch buttons, and the links below.
    public partial class FormInstaller
    {
        private LinkLabel llblMsg;

        private void InitializeComponent()
        {
            components = new Container();
            tlpInstaller = new TableLayoutPanel();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            splitContainer3 = new SplitContainer();
            splitContainer4 = new SplitContainer();
            panel1 = new Panel(); panel2 = new Panel(); panel3 = new Panel(); panel4 = new Panel(); panel5 = new Panel(); panel6 = new Panel();
            pictureBox1 = new PictureBox(); pictureBox2 = new PictureBox(); pictureBox3 = new PictureBox(); pictureBox4 = new PictureBox();
            label1 = new Label(); label2 = new Label(); label3 = new Label(); label4 = new Label(); label5 = new Label(); label6 = new Label();
            label7 = new Label(); label8 = new Label(); label9 = new Label(); label11 = new Label(); label12 = new Label(); label13 = new Label();
            label14 = new Label(); label15 = new Label();
            lblSvcInstalledVer = new Label(); lblUserInstVer = new Label(); lblProductTitle = new Label();
            btnSvcInst = new Button(); btnSvcRepair = new Button(); btnSvcUninst = new Button(); btnLaunchService = new Button();
            btnWebInst = new Button(); btnWebRepair = new Button(); btnWebUninst = new Button(); btnWebConfig = new Button();
            btnGinaInst = new Button(); btnGinaRepair = new Button(); btnGinaUninst = new Button(); btnLaunchGina = new Button();
            llblMsg = new LinkLabel(); llblVideoLink = new LinkLabel(); llblLiveDemo = new LinkLabel(); llblAdminDownload = new LinkLabel();
            llblHDDownload = new LinkLabel(); linkLabel1 = new LinkLabel();
            bgwLoad = new BackgroundWorker(); bgwUpdateChecker = new BackgroundWorker(); bgwAdminDownload = new BackgroundWorker();
            bgwHelpdeskDownload = new BackgroundWorker(); bgwServiceUninst = new BackgroundWorker(); bgwWebUninst = new BackgroundWorker();
            bgwRepoterInstallation = new BackgroundWorker();
            SuspendLayout();

            // header: logo, product title and the update message
            pictureBox4.Image = Resources.apm_logo;
            pictureBox4.SetBounds(8, 8, 48, 48);
            pictureBox4.SizeMode = PictureBoxSizeMode.StretchImage;
            lblProductTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lblProductTitle.SetBounds(64, 10, 400, 24);
            lblProductTitle.Text = LogonCommonVariables.ApplicationName;
            llblMsg.SetBounds(64, 38, 400, 16);
            llblMsg.Text = "A new version is available.";
            llblMsg.Visible = false;
            panel4.Controls.AddRange(new Control[] { pictureBox4, lblProductTitle, llblMsg });
            panel4.Dock = DockStyle.Fill;

            // one row per component
            InitializeRow(splitContainer2, panel1, pictureBox1, Resources.service, label1, "AD Logon Reporting Service", label2,
                "Collects the logon events of the domain controllers.", lblSvcInstalledVer, btnSvcInst, btnSvcRepair, btnSvcUninst, btnLaunchService, "Configure");
            InitializeRow(splitContainer3, panel2, pictureBox2, Resources.webcomponent, label3, "AD Logon Reporting", label4,
                "Reports on the collected logon events.", lblUserInstVer, btnWebInst, btnWebRepair, btnWebUninst, btnWebConfig, "Configure");
            InitializeRow(splitContainer4, panel3, pictureBox3, Resources.gina, label5, "Logon Agent", label6,
                "Reports the logons of the workstations.", label15, btnGinaInst, btnGinaRepair, btnGinaUninst, btnLaunchGina, "Launch");
            btnSvcInst.Click += new EventHandler(llblSvcInst_Click);
            btnSvcRepair.Click += new EventHandler(llblSvcRepair_Click);
            btnSvcUninst.Click += new EventHandler(llblSvcUninst_Click);
            btnLaunchService.Click += new EventHandler(llblLaunchService_Click);
            btnWebInst.Click += new EventHandler(llblUserInst_LinkClicked);
            btnWebRepair.Click += new EventHandler(llblUserRepair_LinkClicked);
            btnWebUninst.Click += new EventHandler(llblUserUninst_LinkClicked);

            // links
            label7.Text = "Learn more:";
            llblVideoLink.Text = "Video";
            llblLiveDemo.Text = "Live demo";
            label8.Text = "Downloads:";
            llblAdminDownload.Text = "Administration tool";
            llblHDDownload.Text = "Helpdesk tool";
            linkLabel1.Text = "Help";
            llblVideoLink.LinkClicked += new LinkLabelLinkClickedEventHandler(llblVideoLink_LinkClicked);
            llblLiveDemo.LinkClicked += new LinkLabelLinkClickedEventHandler(llblLiveDemo_LinkClicked);
            panel6.Controls.AddRange(new Control[] { label7, llblVideoLink, llblLiveDemo, label8, llblAdminDownload, llblHDDownload, linkLabel1 });
            for (int i = 0; i < panel6.Controls.Count; i++)
            {
                panel6.Controls[i].AutoSize = true;
                panel6.Controls[i].Location = new Point(8 + (i % 4) * 140, 6 + (i / 4) * 22);
            }
            panel6.Dock = DockStyle.Fill;

            tlpInstaller.ColumnCount = 1;
            tlpInstaller.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpInstaller.RowCount = 5;
            tlpInstaller.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            tlpInstaller.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
            tlpInstaller.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
            tlpInstaller.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
            tlpInstaller.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpInstaller.Controls.Add(panel4, 0, 0);
            tlpInstaller.Controls.Add(panel1, 0, 1);
            tlpInstaller.Controls.Add(panel2, 0, 2);
            tlpInstaller.Controls.Add(panel3, 0, 3);
            tlpInstaller.Controls.Add(panel6, 0, 4);
            tlpInstaller.Dock = DockStyle.Fill;
            tlpInstaller.Name = "tlpInstaller";

            bgwUpdateChecker.DoWork += new DoWorkEventHandler(bgwUpdateChecker_DoWork);
            bgwServiceUninst.DoWork += new DoWorkEventHandler(bgwServiceUninst_DoWork);
            bgwServiceUninst.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwUninst_RunWorkerCompleted);
            bgwWebUninst.DoWork += new DoWorkEventHandler(bgwWebUninst_DoWork);
            bgwWebUninst.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwUninst_RunWorkerCompleted);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(600, 420);
            Controls.Add(tlpInstaller);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FormInstaller";
            ResumeLayout(false);
        }

        private static void InitializeRow(SplitContainer row, Panel host, PictureBox picture, Image image, Label title, string titleText,
            Label description, string descriptionText, Label version, Button install, Button repair, Button uninstall, Button launch, string launchText)
        {
            picture.Image = image;
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            row.Panel1.Controls.Add(picture);
            title.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            title.Text = titleText;
            title.SetBounds(4, 4, 300, 18);
            description.Text = descriptionText;
            description.SetBounds(4, 24, 400, 16);
            version.Text = "Not Installed";
            version.SetBounds(4, 44, 200, 16);
            install.Text = "Install";
            repair.Text = "Repair";
            uninstall.Text = "Uninstall";
            launch.Text = launchText;
            Button[] buttons = { install, repair, uninstall, launch };
            for (int i = 0; i < buttons.Length; i++)
                buttons[i].SetBounds(4 + i * 80, 62, 75, 23);
            repair.Enabled = uninstall.Enabled = launch.Enabled = false;
            row.Panel2.Controls.AddRange(new Control[] { title, description, version, install, repair, uninstall, launch });
            row.Dock = DockStyle.Fill;
            row.FixedPanel = FixedPanel.Panel1;
            row.SplitterDistance = 80;
            host.Controls.Add(row);
            host.Dock = DockStyle.Fill;
        }

        private void bgwServiceUninst_DoWork(object sender, DoWorkEventArgs e)
        {
            UninstallService();
        }

        private void bgwWebUninst_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new EventHandler(delegate { this.Uninstall(this.WindowsComponentName); }));
        }

        private void bgwUninst_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.formProgress.Close();
        }

        /// <summary>The folder of the configuration programs: this program's own, with a closing separator.</summary>
        private string FindDirectory()
        {
            return LogonCommonVariables.GetExeDirectory + Path.DirectorySeparatorChar;
        }
    }
}
