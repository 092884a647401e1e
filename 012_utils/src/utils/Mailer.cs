/*
 * Sends e-mail through SmtpClient using the sender, server, port, credentials, SSL and timeout
 * fixed at construction. The text overload forwards with a null file name, meaning no attachment.
 * The Bitmap overload first saves the image to a temporary file and forwards that path. The
 * file-name overload builds the MailMessage, attaches the file if given, and sends it. Failures
 * saving the image come back as the returned message text. Address and send failures are rethrown
 * as a plain Exception carrying a resource message, with the original exception dropped.
 */
using System;
using System.Net.Mail;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Net;

namespace utils
{
    public class Mailer
    {
        private string mailFrom = "";
        private string smtpServer = "";
        private int port = 25;
        private bool useAutentication = false;
        private string login = "";
        private string password = "";
        private bool useSSL = false;
        private int timeOut = 100000;
        /// <summary>
        /// The constructor always overwrites this default with its fileFormat argument.
        /// </summary>
        private string fileFormat = Properties.Resources.Mailer_png;

        public Mailer(string mailFrom, string smtpServer, int port, bool useAutentication, string login, string password, bool useSSL, int timeOut, string fileFormat)
        {
            this.mailFrom = mailFrom;
            this.smtpServer = smtpServer;
            this.port = port;
            this.useAutentication = useAutentication;
            this.login = login;
            this.password = password;
            this.useSSL = useSSL;
            this.timeOut = timeOut;
            this.fileFormat = fileFormat;
        }

        public string Send(string sendTo, string subject, string message)
        {
            return Send(sendTo, subject, message, (string)null);
        }

        public string Send(string sendTo, string subject, string message, Bitmap bitMap)
        {
            // Each read of TmpFileName builds a fresh name, so the path is read once and reused
            // for both saving and attaching.
            string path = TmpFileName;
            try
            {
                string ext = Path.GetExtension(path);
                // This extension is the one TmpFileName appended from fileFormat, so the file name
                // and the save format both derive from that field.
                System.Drawing.Imaging.ImageFormat format = Utils.GetImageFormat(ext);
                bitMap.Save(path, format);
            }
            catch (Exception e)
            {
                // Returns the error text rather than throwing, so callers receive either this or
                // the success string from the same return value.
                return e.Message; 
            }
            return Send(sendTo, subject, message, path);
        }

        public string Send(string sendTo, string subject, string message, string fileName)
        {
            // We use MailMessage object to send pictures &  messages,MailMessage class provides the ability to attach binary as well as text Attachments to an e-mail message. 
            // When an e-mail message includes an attachment, its .Net MailMessage type creates a collection of MIME-encoded attachments.

            MailMessage Message = new MailMessage();
            string[] to = sendTo.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            //MAIL FROM
            try
            {
                Message.From = new MailAddress(this.mailFrom);
            }
            catch (Exception)
            {
                throw new Exception(Properties.Resources.Mailer_Send_MailFromFormatException);
            }

            //Mail To
            try
            {
                foreach (String ToEmail in to)
                {
                    Message.To.Add(ToEmail);
                }
            }
            catch (Exception)
            {
                // One unparsable recipient aborts the whole send before any connection is made.
                throw new Exception(Properties.Resources.Mailer_Send_MailToError);
            }

            //Add Subject and your message.
            Message.Subject = subject;
            Message.Body = message;

            //Add Attachment and its Description  
            if (fileName  != null)
            {
                // The MIME type comes from a fixed resource and does not depend on the attached
                // file's contents.
                Attachment attach = new Attachment(fileName, Properties.Resources.Mailer_Send_ImageMimeType);
                // Create  the file attachment for this e-mail message.
                System.Net.Mime.ContentDisposition disposition = attach.ContentDisposition;
                // The disposition's dates are copied from the file's own timestamps on disk.
                disposition.CreationDate = File.GetCreationTime(fileName);
                disposition.ModificationDate = File.GetLastWriteTime(fileName);
                disposition.ReadDate = File.GetLastAccessTime(fileName);
                Message.Attachments.Add(attach);
            }

            SmtpClient mailClient = new SmtpClient(smtpServer);
            if (useAutentication)
            {
                // Credentials are set only when authentication is enabled; otherwise the client
                // keeps its default, which sends none.
                mailClient.Credentials = new NetworkCredential(login, password);
            }
            mailClient.EnableSsl = this.useSSL;
            mailClient.Port = port;
            // SmtpClient.Timeout is in milliseconds, so the field default of 100000 allows 100
            // seconds.
            mailClient.Timeout = timeOut;

            // Final step is to send it
            try
            {
                mailClient.Send(Message);
            }
            catch (Exception)
            {
                throw new Exception(Properties.Resources.Mailer_Send_EmailClientSendException);
            }
            return  Properties.Resources.Mailer_Send_MailSent;
        }

        public string TmpFileName
        {
            get
            {
                // Sleeping 2 ms advances DateTime.Now.Ticks (100 ns units) by at least 20000, so
                // two quick consecutive reads get different names. Path.GetTempPath ends with a
                // separator, so plain concatenation forms a valid path.
                Thread.Sleep(2);
                return Path.GetTempPath() + DateTime.Now.Ticks.ToString() + Utils.GetImageFileExtention(fileFormat);
            }
        }
    }
}
