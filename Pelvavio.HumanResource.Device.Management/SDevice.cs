/*
 * Offers list, add, update and remove for device records through a database context that each
 * service instance creates and keeps. Every write is committed with SaveChanges before the method
 * returns.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System.Linq;

namespace Pelvavio.HumanResource.Device.Management
{
    public class SDevice : IBaseService<EDevice>
    {
        private DalvovanDBContext db;
        public SDevice()
        {
            db = new DalvovanDBContext();
        }

        /// <summary>
        /// The set is returned as a query, so nothing runs against the database until the caller
        /// enumerates or filters it.
        /// </summary>
        public ServiceResult<IQueryable<EDevice>> List()
        {
            return new ServiceResult<IQueryable<EDevice>>()
            {
                Data = db.Device,
                Status = ResultStatus.Success
            };
        }


        public ServiceResult<EDevice> Add(EDevice model)
        {
            model = db.Device.Add(model);
            db.SaveChanges();

            return new ServiceResult<EDevice>()
            {
                Data = model,
                Message = "Added Successfully.",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<EDevice> Update(EDevice model)
        {
            // Marking the whole entity Modified writes every mapped column, so the model must
            // carry its key and every value it should keep.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<EDevice>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(EDevice model)
        {
            // The row to remove is looked up by Id, so a detached model with only its key filled
            // in is enough.
            model = db.Device.Remove(db.Device.Find(model.Id));
            db.SaveChanges();

            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }
    }
}
