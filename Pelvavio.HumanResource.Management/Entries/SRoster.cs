/*
 * Manages dated roster assignments and weekly roster patterns for employees through one database
 * context per service instance. Dated and weekly rows are deleted by matching employee, shift and
 * date or day rather than by key. The bulk methods add a whole list with a single save. Every
 * remove returns success with Data 1, whether or not a row matched.
 */
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Data.Entity;

namespace Pelvavio.HumanResource.Management.Entries
{
    public class SRoster : IBaseService<ERoster>
    {
        DalvovanDBContext db = null;
        public SRoster()
        {
            db = new DalvovanDBContext();
        }

        public ServiceResult<IQueryable<ERoster>> List()
        {
            return new ServiceResult<IQueryable<ERoster>>
            {
                Data = db.Roster,
                Message = "",
                Status = ResultStatus.Success
            };
        }

        /// <summary>
        /// Returns the weekly pattern table as a query that has not run yet; it runs when
        /// enumerated, against this instance's context.
        /// </summary>
        public ServiceResult<IQueryable<EWeeklyRoster>> GetWeeklyRoster()
        {
            return new ServiceResult<IQueryable<EWeeklyRoster>>
            {
                Data = db.WeeklyRoster,
                Message = "",
                Status = ResultStatus.Success
            };
        }


        public ServiceResult<ERoster> Add(ERoster model)
        {
            model = db.Roster.Add(model);
            db.SaveChanges();

            return new ServiceResult<ERoster>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<ERoster> Update(ERoster model)
        {
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<ERoster>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(ERoster model)
        {
            
            // Only the first row with the same employee, shift and date is removed. For example,
            // employee 5 on shift 2 on one date deletes that single assignment, and with no match
            // nothing is saved.
            model = db.Roster.Where(x => x.EmployeeId==model.EmployeeId && x.ShiftId==model.ShiftId && x.Date==model.Date).FirstOrDefault();
            if (model != null)
            {
                db.Roster.Remove(model);
                db.SaveChanges();
            }    

            return new ServiceResult<int>
            {                
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> AddRange(List<ERoster> dataToSave)
        {
            // AddRange stages all the rows and SaveChanges inserts them together; the result comes
            // back with no properties set.
            db.Roster.AddRange(dataToSave);
            db.SaveChanges();

            return new ServiceResult<int>();

        }

        public ServiceResult<int> RemoveWeekly(EWeeklyRoster model)
        {

            // Matches on employee, shift and weekday, so only the first matching pattern row is
            // removed.
            model = db.WeeklyRoster.Where(x => x.EmployeeId == model.EmployeeId && x.ShiftId == model.ShiftId && x.Day == model.Day).FirstOrDefault();
            if (model != null)
            {
                db.WeeklyRoster.Remove(model);
                db.SaveChanges();
            }

            return new ServiceResult<int>
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> RemoveAllWeekly(int employeeId)
        {
            List<EWeeklyRoster> list = db.WeeklyRoster.Where(x => x.EmployeeId == employeeId).ToList();
            // ToList never returns null, so the count check is what skips the save for an employee
            // with no weekly rows.
            if (list != null && list.Count>0)
            {
                db.WeeklyRoster.RemoveRange(list);
                db.SaveChanges();
            }

            return new ServiceResult<int>
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }

        public void AddWeeklyRosterRange(List<EWeeklyRoster> dataToSave)
        {
            // Inserts the whole list in one save and returns nothing to the caller.
            db.WeeklyRoster.AddRange(dataToSave);
            db.SaveChanges();            
        }
    }
}
