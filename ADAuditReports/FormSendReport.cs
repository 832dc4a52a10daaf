using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeneralLib;
using GeneralLib.MailUtil;
using LogonCommonLibrary;
using WelleTor;

namespace ADAuditReports
{
    /// <summary>
    /// The send report panel of the report screen (in the "SendReport" drop down): mails the rows of the report shown,
    /// as a CSV attachment, through the domain's mail server settings.
    /// </summary>
    public class FormSendReport : UserControl
    {
        /// <summary>
        /// Supplies the rows of the report shown. It must be set before Send is clicked, because it
        /// is called without a check.
        /// </summary>
        public delegate DataTable GetReportData();

        public GetReportData DelGetReportData;

        /// <summary>The window that owns the messages of the panel (set by formMain.RegisterSendReportControl).</summary>
        internal Form OwnerForm;

        private TextBox txtTo;
        private TextBox txtSubject;
        private TextBox txtBody;
        /// <summary>
        /// Set by SetReportDetails. It picks the domain folder of the mail server settings.
        /// </summary>
        private string domainName = string.Empty;

        public FormSendReport()
        {
            Size = new Size(360, 210);
            txtTo = new TextBox { Location = new Point(80, 8), Size = new Size(270, 20), Name = "txtTo" };
            txtSubject = new TextBox { Location = new Point(80, 36), Size = new Size(270, 20), Name = "txtSubject" };
            txtBody = new TextBox { Location = new Point(80, 64), Size = new Size(270, 100), Multiline = true, Name = "txtBody" };
            Button btnSend = new Button { Location = new Point(270, 175), Size = new Size(80, 25), Text = "Send", Name = "btnSend" };
            btnSend.Click += new EventHandler(btnSend_Click);
            Controls.AddRange(new Control[] {
                new Label { Location = new Point(5, 11), Size = new Size(70, 20), Text = "To:" }, txtTo,
                new Label { Location = new Point(5, 39), Size = new Size(70, 20), Text = "Subject:" }, txtSubject,
                new Label { Location = new Point(5, 67), Size = new Size(70, 20), Text = "Message:" }, txtBody, btnSend });
        }

        public void SetReportDetails(string subject, string domain, string content)
        {
            txtSubject.Text = subject;
            domainName = domain;
            txtBody.Text = content;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            List<string> recipients = txtTo.Text.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).ToList();
            if (recipients.Count == 0)
            {
                MessageBox.Show(OwnerForm, "Enter the mail address of a recipient.", LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string message = string.Empty;
            string settings = formMain.logOnClient.LoadSettings(Path.Combine(domainName, "MailServerSettings.xml"), out message);
            // Empty settings are not parsed. The service's message is shown if there is one,
            // otherwise a generic text.
            MailServerConfiguration server = string.IsNullOrEmpty(settings) ? null : MailServerConfiguration.ConvertXmlToInstance(settings);
            if (server == null)
            {
                MessageBox.Show(OwnerForm, string.IsNullOrEmpty(message) ? "The mail server settings of the domain are not configured." : message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The file always has the same name in the temp folder, so each send overwrites it. It
            // is deleted once the mail has gone.
            string fileName = Path.Combine(Path.GetTempPath(), "LogonReport.csv");
            ExportParameter parameter = new ExportParameter();
            parameter.tableDataSource = DelGetReportData();
            parameter.FileType = FileType.CSV;
            parameter.FileName = fileName;
            parameter.ReportTitle = txtSubject.Text;
            if (!new ExportLib(parameter).Export(out message))
            {
                MessageBox.Show(OwnerForm, message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            MailClient client = new MailClient(server.HostName, server.Port, server.LoginMailId, server.LoginPassword, server.EnableSSL);
            client.AddAttachmentFile(fileName);
            client.SendMail(server.SenderId, recipients, txtSubject.Text, txtBody.Text, false, out message);
            // The client is released before its attachment file is deleted.
            client.ReleaseResources();
            File.Delete(fileName);
            // Whatever text SendMail returned is shown as is.
            MessageBox.Show(OwnerForm, message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
