/*
 * Lists, inserts, updates and deletes SMS credential rows over a context owned by each service
 * instance, saving every write immediately.
 */
using System.Linq;
using Pelvavio.Services.Common;
using Pelvavio.HumanResource.Entity;
using Pelvavio.DB;

namespace Pelvavio.HumanResource.Management.SMS
{
    public class SSMSCredential : IBaseService<ESMSCredential>
    {
        DalvovanDBContext db = null;
        public SSMSCredential()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Deferred query bound to this instance's context.
        /// </summary>
        public ServiceResult<IQueryable<ESMSCredential>> List()
        {
            return new ServiceResult<IQueryable<ESMSCredential>>()
            {
                Data = db.SMSCredential,
                Message = "",
                Status = ResultStatus.SUCCESS
            };
        }

        /// <summary>
        /// Always inserts; unlike SSMSConfiguration.Add there is no redirect to Update for a
        /// nonzero Id.
        /// </summary>
        public ServiceResult<ESMSCredential> Add(ESMSCredential model)
        {
            model = db.SMSCredential.Add(model);
            db.SaveChanges();

            return new ServiceResult<ESMSCredential>()
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.SUCCESS
            };
        }

        public ServiceResult<ESMSCredential> Update(ESMSCredential model)
        {
            // Marks the whole detached object modified, so every column is overwritten with its
            // values.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<ESMSCredential>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.SUCCESS
            };
        }

        public ServiceResult<int> Remove(ESMSCredential model)
        {
            // Deletes the row found by model.Id; the other fields of model are ignored, and Data
            // is always 1.
            model = db.SMSCredential.Remove(db.SMSCredential.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.SUCCESS
            };
        }
    }
}
