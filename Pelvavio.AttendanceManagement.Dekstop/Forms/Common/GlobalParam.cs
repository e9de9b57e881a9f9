using Pelvavio.Company.Configuration.Entries;
using Pelvavio.HumanResource.Entity;
using System;
using System.Drawing;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    public static class GlobalParam
    {
        /// <summary>
        /// The calendar the screens show and take dates in; set at start from the configuration.
        /// </summary>
        public static OperationDate OperationDate { get; set; }

        public static Color darkColor = Color.DarkGray;

        /// <summary>
        /// Today as "dd/MM/yyyy" text, in the Bikram Sambat calendar when the operation date is BS.
        /// </summary>
        public static string GetCurrentDate()
        {
            switch (OperationDate)
            {
                case OperationDate.BS:
                    return new SDateTable().ConvertToNepDate(DateTime.Today, "dd/MM/yyyy");
                default:
                    return DateTime.Today.ToString("dd/MM/yyyy");
            }
        }
    }
}
