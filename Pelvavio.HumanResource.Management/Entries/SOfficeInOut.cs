/*
 * Stores office in/out entries through a database context that each service instance creates and
 * keeps for its whole lifetime. Every write method applies one change and calls SaveChanges
 * straight away, and List hands back the table query without running it. Unlike the manual punch
 * service, it touches no device log rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Data.Entity;

namespace Pelvavio.HumanResource.Management.Entries
{
    public class SOfficeInOut : IBaseService<EOfficeOut>
    {
        /// <summary>
        /// All methods of this instance share it, so an entity loaded by one call stays tracked for
        /// the next.
        /// </summary>
        DalvovanDBContext db = null;
        public SOfficeInOut()
        {
            db = new DalvovanDBContext();
        }

        public ServiceResult<IQueryable<EOfficeOut>> List()
        {
            return new ServiceResult<IQueryable<EOfficeOut>>
            {
                Data = db.OfficeInOut,
                Message = "",
                Status = ResultStatus.Success
            };
        }



        public ServiceResult<EOfficeOut> Add(EOfficeOut model)
        {
            model = db.OfficeInOut.Add(model);           
            db.SaveChanges();

            return new ServiceResult<EOfficeOut>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<EOfficeOut> Update(EOfficeOut model)
        {
            // Marking the attached model Modified updates every column of the row that matches its
            // key.
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<EOfficeOut>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<EOfficeOut> Update(EOfficeOut model, DateTime PreviousDateTime)
        {
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();
            
          
            return new ServiceResult<EOfficeOut>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(EOfficeOut model)
        {
            // The entity is re-read by Id so the context removes its own tracked instance; Data is
            // always 1.
            model = db.OfficeInOut.Remove(db.OfficeInOut.Find(model.Id));
            db.SaveChanges();

            return new ServiceResult<int>
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(EOfficeOut model, DateTime PreviousDateTime)
        {
            // Deletes by Id exactly as the single-argument overload does.
            model = db.OfficeInOut.Remove(db.OfficeInOut.Find(model.Id));

            db.SaveChanges();

            return new ServiceResult<int>
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }

    }
}
