/*
 * Manages branch records: listing returns a deferred query, and Add and Update save at once.
 * Remove is blocked while any employee belongs to the branch, and it reports exceptions as Error
 * (for SqlException) or Failed results.
 */
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;
using System.Data.SqlClient;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Branch setup service; each instance owns its own DalvovanDBContext, so returned entities stay
    /// tracked by it.
    /// </summary>
    public class SBranch : IBaseService<EBranch>
    {
        private DalvovanDBContext db;
        public SBranch() { db = new DalvovanDBContext(); }

        /// <summary>
        /// The DbSet is handed out unexecuted, so filtering and enumeration happen later against
        /// this instance's context.
        /// </summary>
        public ServiceResult<IQueryable<EBranch>> List()
        {
            return new ServiceResult<IQueryable<EBranch>>
            {
                Data = db.Branch,
                Message = "",
                Status = ResultStatus.OK
            };
        }

        public ServiceResult<EBranch> Add(EBranch model)
        {
            model = db.Branch.Add(model);
            db.SaveChanges();
            return new ServiceResult<EBranch>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.OK
            };

        }

        public ServiceResult<EBranch> Update(EBranch model)
        {
            // Every column is written from model, so the caller must send a fully populated
            // branch.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return new ServiceResult<EBranch>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.OK
            };

        }

        /// <summary>
        /// Returns 1 in Data whatever happens, so only Status and Message distinguish success,
        /// refusal and failure.
        /// </summary>
        public ServiceResult<int> Remove(EBranch model)
        {
            try
            {
                // Counts employees whose BranchId matches; any nonzero count stops the delete
                // before the branch row is touched.
                int count = db.Employee.Count(x => x.BranchId == model.Id);
                if (count > 0)
                {
                    // Picks the verb from the count: 1 gives 'There is 1 employees...', and 2
                    // gives 'There are 2 employees...'.
                    return new ServiceResult<int>
                    {
                        Data = 1,
                        Message = string.Format("There {1} {0} employees on this branch. Branch Can't be deleted.", count, count == 1 ? "is" : "are"),
                        Status = ResultStatus.Error,
                    };

                }

                // Find fetches the tracked row by key. A missing Id makes Remove receive null and
                // throw, which is reported as Failed.
                model = db.Branch.Remove(db.Branch.Find(model.Id));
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
