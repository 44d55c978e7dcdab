using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;


namespace TMS.Core.Common
{
    /// <summary>
    /// Holds one HTML message built in the constructor plus the SMTP settings used later by Send;
    /// attachments must be added before Send is called.
    /// </summary>
    public class MyEmail
    {
        /// <summary>
        /// Member Variable : Sets up the email message
        /// </summary>
        private MailMessage mMailMessage;

        /// <summary>
        /// Member Variable : SMTP client to send the email
        /// </summary>
        private SmtpClient mSmtpClient;

        /// <summary>
        /// Member variable to store the SMTP Port Number Detail
        /// </summary>
        private int mSenderPort;

        /// <summary>
        /// Member variable to store the SMTP Server Hostname Detail
        /// </summary>
        private string mSenderServerHost;

        /// <summary>
        /// Member variable to store the Sender Email Password Detail
        /// </summary>
        private string mSenderPassword;

        /// <summary>
        /// Member variable to store the Sender Username Detail
        /// </summary>
        private string mSenderUsername;

        /// <summary>
        /// Member variable to store the SSL Required Status Detail
        /// </summary>
        private bool mEnableSsl;

        /// <summary>
        /// Member variable to store the Password Authentication Required Status Detail
        /// </summary>
        private bool mEnablePwdAuthentication;
        
        /// <summary>
        /// Constructor to set up the email message and the SMTP settings
        /// </summary>
        public MyEmail(string server, string toMail, string fromMail, string subject, string emailBody, string username, string password, string port, bool sslEnable, bool pwdCheckEnable)
        {
            // Any failure here, such as a malformed address or a non-numeric port, is only written
            // to the console, so the object can come back half built with mMailMessage set but
            // later fields left at their defaults.
            try
            {
                // Initialize the MailMessage mMailMessage to be sent
                mMailMessage = new MailMessage();

                // Set to email address to be sent
                mMailMessage.To.Add(toMail);

                // Set from email address
                mMailMessage.From = new MailAddress(fromMail);

                // Set the email subject detail
                mMailMessage.Subject = subject;

                // Set the email body detail
                mMailMessage.Body = emailBody;

                // Set that the email body is in HTML format
                mMailMessage.IsBodyHtml = true;

                // Set the mail message body encoding to UTF8
				mMailMessage.BodyEncoding = Encoding.UTF8;

                // Set mail message sending priority as normal
                mMailMessage.Priority = MailPriority.Normal;

                // Set the SMTP Hostname detail
                mSenderServerHost = server;

                // Set the Sender Username Detail
                mSenderUsername = username;

                // Set the Sender Password Detail
                mSenderPassword = password;

                // Set the SMTP Port Number detail
                mSenderPort = Convert.ToInt32(port);

                // Set if SSL enable detail
                mEnableSsl = sslEnable;

                // Set if password authentication enable detail
                mEnablePwdAuthentication = pwdCheckEnable;
            }
            catch (Exception e)
            {
                // Write exception as console message
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Method to add email attachments
        /// </summary>
        /// <param name="attachmentsPath">Attachment file paths separated by ';'</param>
        public void AddAttachments(string attachmentsPath)
        {
            // The path list is split on ';' with no trimming or skipping of empty entries, so a
            // trailing ';' or a space after it yields a path that fails; the first failing file
            // stops the loop but keeps any attachments already added.
            try
            {
                // Split the attachment path detail by ';'
                string[] attachArray = attachmentsPath.Split(';');

                // Loop through the attachment array split whereever ';' found
                for (int i = 0; i < attachArray.Length; i++)
                {
                    // Initialize the attachment
                    Attachment attachmentFile = new Attachment(attachArray[i], MediaTypeNames.Application.Octet);

                    // Set the attachment file additional detail if any i.e. file content disposition
                    ContentDisposition disposition = attachmentFile.ContentDisposition;

					// Set the attachment file Creation Date
					disposition.CreationDate = File.GetCreationTime(attachArray[i]);

					// Set the attachment file Modification Date
					disposition.ModificationDate = File.GetLastWriteTime(attachArray[i]);

					// Set the attachment file Read Date
					disposition.ReadDate = File.GetLastAccessTime(attachArray[i]);

                    // Add the attachment to mail message property
                    mMailMessage.Attachments.Add(attachmentFile);
                }
            }
            catch (Exception e)
            {
                // Write exception as console message
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Method to send the email message
        /// </summary>
        public void Send()
        {
            // Errors from connecting or sending are written to the console and then passed on to
            // the caller, so a failed send is not mistaken for a delivered message.
            try
            {
                // Check the mail message detail is not null
                if (mMailMessage != null)
                {
                    // Initialize the SmtpClient Object
                    mSmtpClient = new SmtpClient();

                    // Set the SMTP Client Hostname Detail
                    mSmtpClient.Host = mSenderServerHost;

                    // Set the SMTP Client Port Number detail
                    mSmtpClient.Port = mSenderPort;

                    // Set the Smtp Client use default credential detail
                    mSmtpClient.UseDefaultCredentials = false;

                    // Set the SSL required detail
                    mSmtpClient.EnableSsl = mEnableSsl;

                        // Both branches supply the username and password; when the flag is set the
                        // credential is looked up for the "NTLM" scheme against this host and
                        // port, otherwise the plain credential is handed over as is.
                        if (mEnablePwdAuthentication == true)
                        {
                            // Set the Credential detail to send the mail ie. username and password
                            NetworkCredential nwCred = new NetworkCredential(mSenderUsername, mSenderPassword);

                            // Set the cred client credentials
                            mSmtpClient.Credentials = nwCred.GetCredential(mSmtpClient.Host, mSmtpClient.Port, "NTLM");
                        }
                        else
                        {
                            // Set the Credential detail to send the mail ie. username and password
                            mSmtpClient.Credentials = new NetworkCredential(mSenderUsername, mSenderPassword);
                        }

                    // Set the delivery method to send email
                    mSmtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

                    // Send the email message
                    mSmtpClient.Send(mMailMessage);
                }
            }
            catch (Exception e)
            {
                // Write exception as console message
                Console.WriteLine(e.ToString());
                throw;
            }
        }
    }   
}
