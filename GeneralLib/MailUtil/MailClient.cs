using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;

namespace GeneralLib.MailUtil
{
    /// <summary>
    /// Mail sending Client
    /// </summary>
    public class MailClient
    {
        private string hostName;        
        private int portNumber;
        private string loginMailId;
        private string password;
        /// <summary>
        /// Never cleared: every later send attaches all files added so far.
        /// </summary>
        private List<string> attachedFilesPath;
        private SmtpClient client;
        private bool sslEnabed;
        /// <summary>
        /// One attachment kept for every send. Each send rewinds it and removes it before the
        /// message is disposed, so its stream survives.
        /// </summary>
        private Attachment attachment;                       

        /// <summary>
        /// Initializes the Mail Client
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="loginAddress"></param>
        /// <param name="password"></param>
        /// <param name="sslEnabed"></param>
        public MailClient(string host, int port, string loginAddress, string password, bool sslEnabed) 
        {
            this.hostName = host;
            this.portNumber = port;
            this.loginMailId = loginAddress;
            this.password = password;
            this.client = new SmtpClient(hostName, portNumber);
            this.client.Credentials = new NetworkCredential(loginMailId, this.password);
            this.client.EnableSsl = sslEnabed;
            // One handler for all async sends; it disposes the message passed as user state.
            this.client.SendCompleted += OnSendCompleted;
            this.sslEnabed = sslEnabed;
            this.attachedFilesPath = new List<string>();
        }

        /// <summary>
        /// Adds the attachment to the email message
        /// </summary>
        /// <param name="attachment"></param>
        public void AddAttachment(Attachment attachment) 
        {
            // Replaces any earlier attachment; only one is kept.
            this.attachment = attachment;
        }

        /// <summary>
        /// Adds the attachment file to the email message
        /// </summary>
        /// <param name="filePath"></param>
        public void AddAttachmentFile(string filePath) 
        {
            this.attachedFilesPath.Add(filePath);
        }

        /// <summary>
        /// Adds the attachment files to the email message
        /// </summary>
        /// <param name="filesPath"></param>
        public void AddAttachmentFiles(List<string> filesPath) 
        {
            this.attachedFilesPath.AddRange(filesPath);
        }

        /// <summary>
        /// Sends mail to recipents
        /// </summary>
        /// <param name="senderId"></param>
        /// <param name="recipientId"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="isHtml"></param>
        /// <param name="message">return a message either mail sent or not</param>
        public void SendMail(string senderId, string recipientId, string subject, string body, bool isHtml, out string message)
        {            
            SendMail(senderId, recipientId, subject, body, isHtml, false, out message);
        }

        /// <summary>
        /// Sends mail to recipents
        /// </summary>
        /// <param name="senderId"></param>
        /// <param name="recipientId"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="isHtml"></param>
        /// <param name="message">return a message either mail sent or not</param>
        public void SendASyncMail(string senderId, string recipientId, string subject, string body, bool isHtml, out string message)
        {
            SendMail(senderId, recipientId, subject, body, isHtml, true, out message);
        }

        /// <summary>
        /// Sends mail to recipents
        /// </summary>
        /// <param name="senderId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="isHtml"></param>
        /// <param name="message">return a message either mail sent or not</param>
        public void SendMail(string senderId, List<string> recipients, string subject, string body, bool isHtml, out string message)
        {
            SendMail(senderId, recipients, subject, body, isHtml, false, out message);
        }

        /// <summary>
        /// Sends mail to recipents
        /// </summary>
        /// <param name="senderId"></param>
        /// <param name="recipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="isHtml"></param>
        /// <param name="message">return a message either mail sent or not</param>
        public void SendASyncMail(string senderId, List<string> recipients, string subject, string body, bool isHtml, out string message)
        {
            SendMail(senderId, recipients, subject, body, isHtml, true, out message);
        }

        /// <summary>
        /// Sends mail to recipents
        /// </summary>
        /// <param name="senderId"></param>
        /// <param name="recipient"> can be string or List<string></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="isHtml"></param>
        /// <param name="isAsync"></param>
        /// <param name="message"></param>
        private void SendMail(string senderId, object recipient, string subject, string body, bool isHtml, bool isAsync, out string message) 
        {
            message = string.Empty;
            MailMessage mailMessage = null;
            bool asyncStarted = false;
            try
            {
                string toRecipients = recipient is string ? recipient.ToString() : string.Join(",", (recipient as List<string>).ToArray());
                // An empty sender falls back to the login address.
                mailMessage = new MailMessage(string.IsNullOrEmpty(senderId) ? loginMailId : senderId, toRecipients, subject, body);
                if (this.attachment != null)
                {
                    // Rewinding lets a later send read the whole stream. A non-seekable stream is
                    // complete only on the first send.
                    if (this.attachment.ContentStream.CanSeek)
                    {
                        this.attachment.ContentStream.Position = 0;
                    }
                    mailMessage.Attachments.Add(this.attachment);
                }
                foreach (string filePath in attachedFilesPath) 
                {
                    // A file attachment is created for each send and disposed with the message. A
                    // missing file throws here, the text goes to message, and finally still
                    // disposes the message.
                    mailMessage.Attachments.Add(new Attachment(filePath));
                }
                mailMessage.IsBodyHtml = isHtml;
                if (isAsync)
                {
                    // The message is the user state so OnSendCompleted can dispose it. For an
                    // async send, message stays empty. SmtpClient allows one send at a time; a
                    // second send while one is pending throws, and that text goes to message.
                    client.SendAsync(mailMessage, mailMessage);
                    asyncStarted = true;
                }
                else
                {
                    client.Send(mailMessage);
                    message = "Message Sent Successfully";
                }
            }
            catch (Exception exception)
            {
                message = exception.Message;
            }
            finally 
            {
                // asyncStarted is set only after SendAsync returns, so a message whose SendAsync
                // threw is disposed here. Otherwise the completion handler disposes it.
                if (mailMessage != null && mailMessage.Attachments != null && !asyncStarted) 
                {
                    DisposeMessage(mailMessage);
                } 
            }
        }

        private void OnSendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            MailMessage mailMessage = e.UserState as MailMessage;
            if (mailMessage != null)
            {
                DisposeMessage(mailMessage);
            }
        }

        private void DisposeMessage(MailMessage mailMessage)
        {
            if (this.attachment != null)
            {
                // Removed first so disposing the collection leaves the shared attachment usable.
                mailMessage.Attachments.Remove(this.attachment);
            }
            mailMessage.Attachments.Dispose();
            mailMessage.Dispose();
        }

        /// <summary>
        /// Releases all managed & unmanaged resources
        /// </summary>
        public void ReleaseResources() 
        {
            // Later sends on this client throw ObjectDisposedException.
            this.client.Dispose();
        }        
    }
}
