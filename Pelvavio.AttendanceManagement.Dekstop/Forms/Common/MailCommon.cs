/*
 * Builds HTML mail messages and sends them through a fixed SMTP host on port 587 with SSL, using
 * credentials the caller supplies. Callers first build a message with one of the three
 * CreateMessage overloads, which differ only in whether an attachment is added by file path, as an
 * object or not at all. They then pass the message to SendEmail. A static helper turns an smtpHost
 * value into its Description attribute text, falling back to the value's name.
 */
using Pelvavio.AttendanceManagement.Dekstop.Forms.Users;
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Reflection;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    class MailCommon
    {
        public static string GetValueAsString(smtpHost host)
        {
            // Reflection looks up the field whose name equals the value's ToString, so the value
            // must be a single declared member for fieldInfo to be found.
            FieldInfo fieldInfo = host.GetType().GetField(host.ToString());
            object[] attribArray = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attribArray.Length > 0)
            {
                return (attribArray[0] as DescriptionAttribute).Description;
            }
            else
            {
                return host.ToString();
            }
        }
        public MailMessage CreateMessage(MailAddress FromMailAddress, MailAddress ToMailAddress, string Subject, string Body, string AttachmentPath)
        {
            MailMessage Message = new MailMessage();
            Message.From = FromMailAddress;
            Message.To.Add(ToMailAddress);
            Message.Subject = Subject;
            Message.Body = Body;
            // In all three overloads Body is sent as HTML, so plain text in it is rendered as
            // markup.
            Message.IsBodyHtml = true;
            Message.Attachments.Add(new Attachment(AttachmentPath));
            return Message;
        }
        public MailMessage CreateMessage(MailAddress FromMailAddress, MailAddress ToMailAddress, string Subject, string Body)
        {
            MailMessage Message = new MailMessage();
            Message.From = FromMailAddress;
            Message.To.Add(ToMailAddress);
            Message.Subject = Subject;
            Message.Body = Body;
            Message.IsBodyHtml = true;
            return Message;
        }
        public MailMessage CreateMessage(MailAddress FromMailAddress, MailAddress ToMailAddress, string Subject, string Body, Attachment attachment)
        {
            MailMessage Message = new MailMessage();
            Message.From = FromMailAddress;
            Message.To.Add(ToMailAddress);
            Message.Subject = Subject;
            Message.Body = Body;
            Message.IsBodyHtml = true;
            Message.Attachments.Add(attachment);
            return Message;
        }
        public void SendEmail(MailMessage msgMail,NetworkCredential cred)
        {
            try
            {
                using (SmtpClient sendMail = new SmtpClient("smtp.gmail.com", 587))
                {
                    // Default credentials are switched off so that cred alone authenticates, and
                    // the using block disposes the client after each send.
                    sendMail.UseDefaultCredentials = false;
                    sendMail.EnableSsl = true;
                    sendMail.Credentials = cred;
                    sendMail.Send(msgMail);
                }

            }
            catch (Exception)
            {
                // Passed on, so the caller learns that the mail was not sent.
                throw;
            }
        }
    }
}
