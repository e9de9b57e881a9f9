/*
 * Stores leave applications and works out how much leave an employee has left for a leave type.
 * Add saves each application and then logs its day count. GetRemainingLeave subtracts the logged
 * counts from the summed opening balances. The balance is built from log rows, so it reflects the
 * days as they were logged.
 */
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using System.Data.Entity;

namespace Pelvavio.HumanResources.Leave.Management.Entries
{
    public class SLeaveApplication : IBaseService<ELeaveApplication>
    {
        DalvovanDBContext db = null;
        public SLeaveApplication()
        {
            db = new DalvovanDBContext();
        }
        public ServiceResult<IQueryable<ELeaveApplication>> List()
        {
            return new ServiceResult<IQueryable<ELeaveApplication>>() { Data = db.LeaveApplication, Message = "", Status = ResultStatus.Successful };
        }

        public ServiceResult<ELeaveApplication> Add(ELeaveApplication model)
        {
            // This save must come first, because the log row needs the generated model.Id. UserId
            // is stored as 0.
            model = db.LeaveApplication.Add(model);
            db.SaveChanges();
            // Counts both end days: From 3rd to 5th gives 2 + 1 = 3 days. Weekly offs and holidays
            // are not subtracted, and the time of day is ignored.
            db.leaveApplicationLog.Add(new EleaveApplicationLog() { Id = 0, LeaveApplicationId = model.Id, LeaveCount = model.To.Date.Subtract(model.From.Date).Days + 1, UserId = 0 });
            db.SaveChanges();
            return new ServiceResult<ELeaveApplication>() { Data = model, Message = "Added Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<ELeaveApplication> Update(ELeaveApplication model)
        {
            // The log row is not recalculated, so changing From or To leaves the logged day count
            // as it was.
            db.Entry<ELeaveApplication>(model).State = EntityState.Modified;

            db.SaveChanges();
            return new ServiceResult<ELeaveApplication>() { Data = model, Message = "Updated Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<int> Remove(ELeaveApplication model)
        {
            // Deletes only the application. Its log rows drop out of the balance anyway, since the
            // join only finds logs of existing applications.
            model = db.LeaveApplication.Remove(db.LeaveApplication.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>() { Data = 1, Message = "Removed Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<decimal> GetRemainingLeave(int EmployeeId, int LeaveMasterId)
        {
            // All accrual rows for the pair are summed, not just the first. Example: openings 10
            // and 2 with logged counts 3 and 1 give 12 - 4 = 8. With no accruals the result is
            // negative once leave is logged.
            var accruallist = db.Accrual.Where(x => x.EmployeeId == EmployeeId && x.LeaveMasterId == LeaveMasterId).ToList();
            var opening = accruallist.Sum(x => x.OpeningBalance);
            // ToList runs the join in SQL and sums in memory, so with no matches Sum returns 0
            // rather than a SQL null.
            var leaveapplied = (from c in db.LeaveApplication.Where(x => x.EmployeeId == EmployeeId && x.LeaveMasterId == LeaveMasterId)
                                join d in db.leaveApplicationLog
                                on c.Id equals d.LeaveApplicationId
                                select d.LeaveCount).ToList().Sum();
            return new ServiceResult<decimal>() { Data = opening - leaveapplied, Status = ResultStatus.Successful };
        }






    }
}
