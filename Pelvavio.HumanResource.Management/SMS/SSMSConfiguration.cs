/*
 * Reads and writes SMS configuration rows through a DalvovanDBContext that each service instance
 * creates and keeps for its lifetime. Every write calls SaveChanges at once, and Add turns into
 * Update when the model already has an Id.
 */
using System.Linq;
using Pelvavio.Services.Common;
using Pelvavio.HumanResource.Entity;
using Pelvavio.DB;

namespace Pelvavio.HumanResource.Management.SMS
{
    public class SSMSConfiguration : IBaseService<ESMSConfiguration>
    {
        DalvovanDBContext db = null;
        public SSMSConfiguration()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// The IQueryable is not run here but when it is enumerated, which needs this instance's
        /// context still alive.
        /// </summary>
        public ServiceResult<IQueryable<ESMSConfiguration>> List()
        {
            return new ServiceResult<IQueryable<ESMSConfiguration>>()
            {
                Data = db.SMSConfiguration,
                Message = "",
                Status = ResultStatus.SUCCESS
            };
        }
        public ServiceResult<ESMSConfiguration> Add(ESMSConfiguration model)
        {
            // A nonzero Id is treated as an existing row, so Add doubles as save-or-update.
            if(model.Id != 0)
            {
                return Update(model);
            }
            model = db.SMSConfiguration.Add(model);
            db.SaveChanges();

            return new ServiceResult<ESMSConfiguration>()
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.SUCCESS
            };
        }

        public ServiceResult<ESMSConfiguration> Update(ESMSConfiguration model)
        {
            // Attaches the given object and marks every property modified, so all columns are
            // written from it.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<ESMSConfiguration>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.SUCCESS
            };
        }

        public ServiceResult<int> Remove(ESMSConfiguration model)
        {
            // Loads the row by Id first so that the tracked instance is removed; Data is always 1.
            model = db.SMSConfiguration.Remove(db.SMSConfiguration.Find(model.Id));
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
