/*
 * Manages fingerprint records with list, add, update and remove, plus a bulk load that replaces a
 * machine's stored records with a new batch. Each service instance owns its database context, and
 * every write is committed before the method returns.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System.Collections.Generic;
using System.Linq;

namespace Pelvavio.HumanResource.Device.Management
{
    public class SFingerPrint : IBaseService<FingerPrint>
    {
        private DalvovanDBContext db;
        public SFingerPrint()
        {
            db = new DalvovanDBContext();
        }

        public ServiceResult<IQueryable<FingerPrint>> List()
        {
            return new ServiceResult<IQueryable<FingerPrint>>()
            {
                Data = db.FingerPrint,
                Status = ResultStatus.Success
            };
        }


        public ServiceResult<FingerPrint> Add(FingerPrint model)
        {
            model = db.FingerPrint.Add(model);
            db.SaveChanges();

            return new ServiceResult<FingerPrint>()
            {
                Data = model,
                Message = "Added Successfully.",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> AddRange(List<FingerPrint> models)
        {
            // The machine to clear is taken from the first item only, so records of other machines
            // named later in the batch are kept. An empty list falls back to a new FingerPrint's
            // default Machine value and then adds nothing.
            var model = models.FirstOrDefault() ?? new FingerPrint();

            // The whole table is loaded and then filtered in memory by Machine equality.
            var list = db.FingerPrint.ToList().Where(x=> x.Machine == model.Machine).ToList();
            db.FingerPrint.RemoveRange(list);

            // The deletions are committed on their own before the new rows are added, so if the
            // second save fails the machine's old records are already gone.
            db.SaveChanges();

            db.FingerPrint.AddRange(models);

            db.SaveChanges();

            return new ServiceResult<int>()
            {
                Data = 0,
                Message = "Added Successfully.",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<FingerPrint> Update(FingerPrint model)
        {
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<FingerPrint>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(FingerPrint model)
        {
            model = db.FingerPrint.Remove(db.FingerPrint.Find(model.Id));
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
