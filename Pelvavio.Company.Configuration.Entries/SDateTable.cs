using Pelvavio.DB;
using System;
using System.Linq;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Converts between Gregorian and Bikram Sambat dates through the day table (DateTable). A BS
    /// date is kept as text: its months can have 32 days, which DateTime cannot hold.
    /// </summary>
    public class SDateTable
    {
        private DalvovanDBContext db;
        public SDateTable() { db = new DalvovanDBContext(); }

        /// <summary>
        /// Writes the BS date of the given day in the format, whose yyyy, MM and dd are replaced
        /// (e.g. "dd/MM/yyyy" gives "01/01/2080"); a day not in the table gives "".
        /// </summary>
        public string ConvertToNepDate(DateTime date, string format)
        {
            DateTime day = date.Date, next = day.AddDays(1);
            string nepDate = db.DateTable.Where(x => x.EngDate >= day && x.EngDate < next).Select(x => x.NepDate).FirstOrDefault();
            if (nepDate == null)
                return "";
            string[] parts = nepDate.Split('/');
            return format.Replace("yyyy", parts[0]).Replace("MM", parts[1]).Replace("dd", parts[2]);
        }

        /// <summary>
        /// Reads a BS date typed as "dd/MM/yyyy"; a text that is no such date, or a date not in the
        /// table, gives null.
        /// </summary>
        public DateTime? ConvertToEngDate(string text)
        {
            string[] parts = (text ?? "").Split('/');
            int day, month, year;
            if (parts.Length != 3 || !int.TryParse(parts[0], out day) || !int.TryParse(parts[1], out month) || !int.TryParse(parts[2], out year))
                return null;
            string nepDate = string.Format("{0:0000}/{1:00}/{2:00}", year, month, day);
            return db.DateTable.Where(x => x.NepDate == nepDate).Select(x => (DateTime?)x.EngDate).FirstOrDefault();
        }
    }
}
