/*
 * Reads and writes leave application log rows with the same pattern: one context per instance and
 * a save on every call. SLeaveApplication.GetRemainingLeave subtracts these rows' LeaveCount
 * values, so changes made here alter that balance.
 */
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using System.Data.Entity;

namespace Pelvavio.HumanResources.Leave.Management.Entries
{
    public class SleaveApplitaionLog : IBaseService<EleaveApplicationLog>
    {
        DalvovanDBContext db = null;
        public SleaveApplitaionLog()
        {
            db = new DalvovanDBContext();
        }
        public ServiceResult<IQueryable<EleaveApplicationLog>> List()
        {
            return new ServiceResult<IQueryable<EleaveApplicationLog>>() { Data = db.leaveApplicationLog, Message = "", Status = ResultStatus.Successful };
        }

        public ServiceResult<EleaveApplicationLog> Add(EleaveApplicationLog model)
        {
            model = db.leaveApplicationLog.Add(model);
            db.SaveChanges();
            return new ServiceResult<EleaveApplicationLog>() { Data = model, Message = "Added Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<EleaveApplicationLog> Update(EleaveApplicationLog model)
        {
            // Overwrites every column, so editing LeaveCount here changes the remaining leave
            // reported for that application's employee and type.
            db.Entry<EleaveApplicationLog>(model).State = EntityState.Modified;

            db.SaveChanges();
            return new ServiceResult<EleaveApplicationLog>() { Data = model, Message = "Updated Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<int> Remove(EleaveApplicationLog model)
        {
            // Looks the row up by model.Id only, and Data is always 1.
            model = db.leaveApplicationLog.Remove(db.leaveApplicationLog.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>() { Data = 1, Message = "Removed Successfully", Status = ResultStatus.Successful };
        }
    }
}
