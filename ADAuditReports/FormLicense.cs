/*
 * Lets the user pick a license XML file, shows its details, validates it in the background and
 * then registers it with the stored license list. Choosing a file parses it into regdLicenseInfo,
 * disables the locate button and starts backgroundWorker1. The worker asks formMain.logOnClient to
 * check the license, then on the UI thread re-enables locating, shows the returned message and
 * enables Register only on LicStatus.Success. Register fetches the stored list, adds the license
 * or, after confirmation, replaces the entry for the same domain, then saves the list. Both XML
 * loaders share one reader setup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
	public class FormLicense : FormBase
	{
		private Label lblMessage;

		private Label label1;

		private TextBox txtDomainName;

		private Label label2;

		private TextBox txtNoOfLics;

		private Button btnLocateFile;

		private Button btnRegister;

		private Label label3;

		private TextBox txtLicNo;

		private TextBox txtValidFrom;

		private TextBox txtValidTill;

		private Label label5;

		private Label label6;

		private BackgroundWorker backgroundWorker1;

		/// <summary>
		/// Holds the license read from the chosen file, and stays null until one is loaded;
		/// btnRegister_Click returns at once while it is null.
		/// </summary>
		private LicenseInfo regdLicenseInfo;

		/// <summary>
		/// Written on the worker thread by backgroundWorker1_DoWork.
		/// </summary>
		private LicStatus licStatus;

		public string SetMessage
		{
			set
			{
				lblMessage.Text = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblMessage = new Label();
			label1 = new Label();
			txtDomainName = new TextBox();
			label2 = new Label();
			txtNoOfLics = new TextBox();
			btnLocateFile = new Button();
			btnRegister = new Button();
			label3 = new Label();
			txtLicNo = new TextBox();
			txtValidFrom = new TextBox();
			txtValidTill = new TextBox();
			label5 = new Label();
			label6 = new Label();
			backgroundWorker1 = new BackgroundWorker();
			SuspendLayout();
			lblMessage.Font = new Font(ResourceLookup.StringTable.GetString(4896), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMessage.ForeColor = Color.Red;
			lblMessage.Location = new Point(12, 9);
			lblMessage.Name = ResourceLookup.StringTable.GetString(4940);
			lblMessage.Size = new Size(385, 53);
			lblMessage.TabIndex = 0;
			lblMessage.TextAlign = ContentAlignment.MiddleLeft;
			label1.AutoSize = true;
			label1.Location = new Point(12, 117);
			label1.Name = "label1";
			label1.Size = new Size(72, 13);
			label1.TabIndex = 1;
			label1.Text = ResourceLookup.StringTable.GetString(4978);
			txtDomainName.Location = new Point(132, 114);
			txtDomainName.Name = ResourceLookup.StringTable.GetString(5004);
			txtDomainName.ReadOnly = true;
			txtDomainName.Size = new Size(235, 20);
			txtDomainName.TabIndex = 2;
			label2.AutoSize = true;
			label2.Location = new Point(12, 70);
			label2.Name = ResourceLookup.StringTable.GetString(5024);
			label2.Size = new Size(107, 13);
			label2.TabIndex = 3;
			label2.Text = ResourceLookup.StringTable.GetString(5040);
			txtNoOfLics.Location = new Point(132, 67);
			txtNoOfLics.Name = "txtNoOfLics";
			txtNoOfLics.ReadOnly = true;
			txtNoOfLics.Size = new Size(235, 20);
			txtNoOfLics.TabIndex = 4;
			btnLocateFile.Location = new Point(373, 65);
			btnLocateFile.Name = ResourceLookup.StringTable.GetString(5106);
			btnLocateFile.Size = new Size(24, 23);
			btnLocateFile.TabIndex = 5;
			btnLocateFile.Text = ResourceLookup.StringTable.GetString(5128);
			btnLocateFile.UseVisualStyleBackColor = true;
			btnLocateFile.Click += new EventHandler(btnLocateFile_Click);
			btnRegister.Enabled = false;
			btnRegister.Location = new Point(132, 244);
			btnRegister.Name = ResourceLookup.StringTable.GetString(5138);
			btnRegister.Size = new Size(235, 23);
			btnRegister.TabIndex = 6;
			btnRegister.Text = ResourceLookup.StringTable.GetString(5164);
			btnRegister.UseVisualStyleBackColor = true;
			btnRegister.Click += new EventHandler(btnRegister_Click);
			label3.AutoSize = true;
			label3.Location = new Point(12, 145);
			label3.Name = ResourceLookup.StringTable.GetString(5200);
			label3.Size = new Size(97, 13);
			label3.TabIndex = 7;
			label3.Text = ResourceLookup.StringTable.GetString(5216);
			txtLicNo.Location = new Point(132, 142);
			txtLicNo.Name = "txtLicNo";
			txtLicNo.ReadOnly = true;
			txtLicNo.Size = new Size(235, 20);
			txtLicNo.TabIndex = 9;
			txtValidFrom.Location = new Point(132, 168);
			txtValidFrom.Name = "txtValidFrom";
			txtValidFrom.ReadOnly = true;
			txtValidFrom.Size = new Size(235, 20);
			txtValidFrom.TabIndex = 10;
			txtValidTill.Location = new Point(132, 194);
			txtValidTill.Name = ResourceLookup.StringTable.GetString(5304);
			txtValidTill.ReadOnly = true;
			txtValidTill.Size = new Size(235, 20);
			txtValidTill.TabIndex = 11;
			label5.AutoSize = true;
			label5.Location = new Point(12, 171);
			label5.Name = ResourceLookup.StringTable.GetString(5326);
			label5.Size = new Size(53, 13);
			label5.TabIndex = 13;
			label5.Text = ResourceLookup.StringTable.GetString(5342);
			label6.AutoSize = true;
			label6.Location = new Point(12, 197);
			label6.Name = ResourceLookup.StringTable.GetString(5366);
			label6.Size = new Size(52, 13);
			label6.TabIndex = 14;
			label6.Text = ResourceLookup.StringTable.GetString(5382);
			backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(408, 276);
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(txtValidTill);
			Controls.Add(txtValidFrom);
			Controls.Add(txtLicNo);
			Controls.Add(label3);
			Controls.Add(btnRegister);
			Controls.Add(btnLocateFile);
			Controls.Add(txtNoOfLics);
			Controls.Add(label2);
			Controls.Add(txtDomainName);
			Controls.Add(label1);
			Controls.Add(lblMessage);
			FormBorderStyle = FormBorderStyle.Fixed3D;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = ResourceLookup.StringTable.GetString(5408);
			Text = ResourceLookup.StringTable.GetString(5434);
			ResumeLayout(false);
			PerformLayout();
		}

		public FormLicense()
		{
			regdLicenseInfo = null;
			licStatus = default(LicStatus);
			InitializeComponent();
			// The title is filled from a resource format with the application name and the
			// executing assembly's version.
			Text = string.Format(ResourceLookup.StringTable.GetString(5532), LogonCommonVariables.ApplicationName, Assembly.GetExecutingAssembly().GetName().Version.ToString());
		}

		private void btnLocateFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = ResourceLookup.StringTable.GetString(5588);
			// Cancelling the dialog leaves the loaded license and all fields as they were.
			if (DialogResult.OK != openFileDialog.ShowDialog())
			{
				return;
			}
			XElement xElement = LoadXmlFile(openFileDialog.FileName);
			regdLicenseInfo = LicenseInfo.ConvertLicKeyStrToClass(xElement.ToString());
			txtNoOfLics.Text = openFileDialog.FileName;
			txtDomainName.Text = regdLicenseInfo.DomainName;
			txtLicNo.Text = regdLicenseInfo.NoOfLics.ToString();
			txtValidFrom.Text = regdLicenseInfo.ValidFrom.ToLongDateString();
			txtValidTill.Text = regdLicenseInfo.ValidUntil.ToLongDateString();
			lblMessage.Text = ResourceLookup.StringTable.GetString(5644);
			// Locating stays off until the worker's UI callback turns it back on, so
			// RunWorkerAsync is not called again while the worker is still busy.
			btnLocateFile.Enabled = false;
			backgroundWorker1.RunWorkerAsync();
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			if (regdLicenseInfo == null || formMain.logOnClient == null)
			{
				return;
			}
			string message = string.Empty;
			Licenses licenses = new Licenses();
			string licensesXml = formMain.logOnClient.GetLicenseInfo(out message);
			// If the reply is empty or fails to parse, the newly constructed Licenses object is
			// used instead.
			if (!string.IsNullOrEmpty(licensesXml))
			{
				try
				{
					licenses = Licenses.GetLicensesFromXml(ParseXml(licensesXml));
				}
				catch
				{
				}
			}
			// Domain names match ignoring case, so "Corp.Local" matches "corp.local".
			LicenseInfo regd = licenses.RegdLicenses.Find(IsSameDomain);
			if (regd == null)
			{
				licenses.RegdLicenses.Add(regdLicenseInfo);
			}
			else
			{
				if (DialogResult.Yes != MessageBox.Show(string.Format(ResourceLookup.StringTable.GetString(5732), regd.DomainName), LogonCommonVariables.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					return;
				}
				// The existing entry is overwritten at its own index, so the list keeps its order.
				licenses.RegdLicenses[licenses.RegdLicenses.IndexOf(regd)] = regdLicenseInfo;
			}
			formMain.logOnClient.SaveLicence(txtDomainName.Text, licenses.GetXmlFromInstance().ToString(), out message);
			MessageBox.Show(ResourceLookup.StringTable.GetString(5892), LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			// Setting DialogResult closes the modal form and returns OK to the caller.
			DialogResult = DialogResult.OK;
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			string message;
			// This runs off the UI thread, and the license is serialized back to key XML for the
			// server check.
			licStatus = formMain.logOnClient.IsValidLicense(regdLicenseInfo.ConvertClassObjToLicKeyXml().ToString(), out message);
			bool allowRegister = licStatus == LicStatus.Success;
			// Invoke runs the control updates on the UI thread, which owns the controls; message
			// and allowRegister are captured from the worker.
			Invoke(new EventHandler(delegate
			{
				btnLocateFile.Enabled = true;
				lblMessage.Text = message;
				btnRegister.Enabled = allowRegister;
			}));
		}

		private bool IsSameDomain(LicenseInfo e)
		{
			return e.DomainName.Equals(regdLicenseInfo.DomainName, StringComparison.InvariantCultureIgnoreCase);
		}

		private static XmlReaderSettings CreateSafeXmlSettings()
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			// A document that contains a DOCTYPE throws while loading, and with no resolver no
			// external resource is fetched.
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			settings.IgnoreWhitespace = true;
			return settings;
		}

		private static XElement LoadXmlFile(string fileName)
		{
			using (FileStream stream = File.OpenRead(fileName))
			using (XmlReader reader = XmlReader.Create(stream, CreateSafeXmlSettings()))
			{
				// XElement.Load reads the whole element before the using blocks close the reader
				// and the file.
				return XElement.Load(reader);
			}
		}

		private static XElement ParseXml(string xml)
		{
			using (XmlReader reader = XmlReader.Create(new StringReader(xml), CreateSafeXmlSettings()))
			{
				return XElement.Load(reader);
			}
		}
	}
}
