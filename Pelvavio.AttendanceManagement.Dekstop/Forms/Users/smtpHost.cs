/*
 * Maps each mail provider to its SMTP host name, which sits in the Description attribute and which
 * MailCommon.GetValueAsString returns as text.
 */
using System.ComponentModel;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Users
{
    public enum smtpHost
    {
        [Description("smtp.gmail.com")]
        gmail
    }
}
