/*
 * Lists, adds, updates and removes bank records through this instance's own context, wrapping each
 * outcome in a ServiceResult. Remove refuses deletion while any PayRollSetup row references the
 * bank, and it turns exceptions into Error or Failed results instead of throwing.
 */
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;
using System.Data.SqlClient;
using Pelvavio.HumanResource.Entity.PayRoll;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Bank setup service; each instance owns its own DalvovanDBContext, so entities returned here
    /// stay tracked by that context.
    /// </summary>
    public class SBank : IBaseService<EBank>
    {
        private DalvovanDBContext db;
        public SBank() { db = new DalvovanDBContext(); }

        /// <summary>
        /// Returns the DbSet itself, so no query runs here. The query executes when the caller
        /// enumerates it, which needs this instance's context still alive.
        /// </summary>
        public ServiceResult<IQueryable<EBank>> List()
        {
            return new ServiceResult<IQueryable<EBank>>
            {
                Data = db.Bank,
                Message = "",
                Status = ResultStatus.OK
            };
        }

        public ServiceResult<EBank> Add(EBank model)
        {
            model = db.Bank.Add(model);
            db.SaveChanges();
            return new ServiceResult<EBank>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.OK
            };

        }

        public ServiceResult<EBank> Update(EBank model)
        {
            // Marking the whole entity Modified makes SaveChanges write every column from model,
            // so unset properties overwrite stored values.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return new ServiceResult<EBank>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.OK
            };

        }

        /// <summary>
        /// Data is 1 on every path, including refusals and failures, so callers must read Status to
        /// tell the outcome.
        /// </summary>
        public ServiceResult<int> Remove(EBank model)
        {
            try
            {
                int count = db.PayRollSetup.Count(x => x.BankId == model.Id);
                if (count > 0)
                {
                    // With a count of 1 the message reads 'There is 1 PayRollSetup...', and with 3
                    // it reads 'There are 3 PayRollSetup...'.
                    return new ServiceResult<int>
                    {
                        Data = 1,
                        Message = string.Format("There {1} {0} PayRollSetup on this Bank. Bank Can't be deleted.", count, count == 1 ? "is" : "are"),
                        Status = ResultStatus.Error,
                    };

                }
                // Reloads the bank by Id, so a detached model works. An Id with no row passes null
                // to Remove, which throws and ends in the Failed branch.
                model = db.Bank.Remove(db.Bank.Find(model.Id));
                db.SaveChanges();

                return new ServiceResult<int>
                {
                    Data = 1,
                    Message = "Removed Successfully",
                    Status = ResultStatus.OK,
                };
            }
            catch (SqlException ex)
            {
                return new ServiceResult<int>
                {
                    Data = 1,
                    Message = ex.Message,
                    Status = ResultStatus.Error
                };
            }
            catch (System.Exception ex)
            {
                return new ServiceResult<int>
                {
                    Data = 1,
                    Message = ex.Message,
                    Status = ResultStatus.Failed
                };
            }
        }


    }
}
