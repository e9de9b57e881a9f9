/*
 * Keeps category records with the same pattern as the other setup services: a deferred list,
 * immediate saves on Add and Update, and a Remove that refuses while employees still carry the
 * category. Remove returns exceptions as Error or Failed results.
 */
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;
using System.Data.SqlClient;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Category setup service; each instance owns a DalvovanDBContext that tracks what it returns.
    /// </summary>
    public class SCategory : IBaseService<ECategory>
    {
        private DalvovanDBContext db;
        public SCategory() { db = new DalvovanDBContext(); }

        /// <summary>
        /// No database call happens here; the returned DbSet is queried only when it is enumerated.
        /// </summary>
        public ServiceResult<IQueryable<ECategory>> List()
        {
            return new ServiceResult<IQueryable<ECategory>>
            {
                Data = db.Category,
                Message = "",
                Status = ResultStatus.OK
            };
        }

        public ServiceResult<ECategory> Add(ECategory model)
        {
            model = db.Category.Add(model);
            db.SaveChanges();
            return new ServiceResult<ECategory>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.OK
            };

        }

        public ServiceResult<ECategory> Update(ECategory model)
        {
            // Marks all properties modified, so nulls or defaults in model replace the stored
            // values.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return new ServiceResult<ECategory>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.OK
            };

        }

        public ServiceResult<int> Remove(ECategory model)
        {
            try
            {
                // Only employees block deletion; with zero matches the code goes on to delete.
                int count = db.Employee.Count(x => x.CategoryId == model.Id);
                if (count > 0)
                {
                    // For a count of 4 the text is 'There are 4 employees on this category...',
                    // and for 1 it uses 'is'.
                    return new ServiceResult<int>
                    {
                        Data = 1,
                        Message = string.Format("There {1} {0} employees on this category. Category Can't be deleted.", count, count == 1 ? "is" : "are"),
                        Status = ResultStatus.Error,
                    };

                }

                // Deletes the instance that Find loads for the Id, not the caller's object. If no
                // row exists, the null makes Remove throw.
                model = db.Category.Remove(db.Category.Find(model.Id));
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
                // Database errors map to Error and the other exceptions below map to Failed; Data
                // stays 1 either way.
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
