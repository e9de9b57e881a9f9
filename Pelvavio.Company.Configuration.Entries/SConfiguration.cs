/*
 * Reads and writes configuration rows: the operation date lives on the first row found, while
 * product keys are stored per ComputerId. Each setter updates the matching row if one exists or
 * adds a new one, and returns the count that SaveChanges reports.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using System.Linq;

namespace Pelvavio.Company.Configuration.Entries
{
    public class SConfiguration
    {
        private DalvovanDBContext db;
        public SConfiguration()
        {
            db = new DalvovanDBContext();
        }

        public int SetOprDate(OperationDate OperationDate)
        {
            EConfiguratioin configuration = db.Configuration.FirstOrDefault() ?? new EConfiguratioin();
            configuration.OperationDate = OperationDate;
            // Id 0 marks the fallback entity created because no row existed, so it is inserted
            // instead of updated.
            if (configuration.Id == 0)
            {
                db.Configuration.Add(configuration);
            }
            else
            {
                db.Entry(configuration).State = System.Data.Entity.EntityState.Modified;
            }
            return db.SaveChanges();
        }

        public int SetKey(string key, int ComputerId)
        {
            EConfiguratioin configuration = db.Configuration.Where(x => x.ComputerId == ComputerId).FirstOrDefault() ?? new EConfiguratioin();
            configuration.ProductKey = key;
            configuration.ComputerId = ComputerId;
            if (configuration.Id == 0)
            {
                db.Configuration.Add(configuration);
            }
            else
            {
                db.Entry(configuration).State = System.Data.Entity.EntityState.Modified;
            }
            return db.SaveChanges();
        }

        public OperationDate GetOprDate()
        {
            // An empty table yields OperationDate.Nepali as the default.
            return (db.Configuration.FirstOrDefault() ?? new EConfiguratioin { OperationDate = OperationDate.Nepali }).OperationDate;
        }


        public string GetProductKey(int ComputerId)
        {
            try
            {
                // First throws when no row matches this ComputerId, and the catch turns that, or
                // any other error, into an empty string.
                return (db.Configuration.Where(x => x.ComputerId == ComputerId).First() ?? new EConfiguratioin()).ProductKey;
            }
            catch
            {
                return "";
            }
        }
    }
}
