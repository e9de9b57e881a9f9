/*
 * Stores and edits employee weekly-off rows through one Entity Framework context that the service
 * creates for itself. Add works as an upsert keyed on employee plus off day, while the two Remove
 * overloads delete either one row by Id or every row of one employee. Each write method saves at
 * once and wraps its outcome in a ServiceResult.
 */
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Data.Entity;

namespace Pelvavio.HumanResource.Management.Entries
{
    public class SEmployeeWOList : IBaseService<EEmployeeWOList>
    {
        /// <summary>
        /// All methods share this one context, so rows read by one call stay tracked for later
        /// calls on the same instance.
        /// </summary>
        DalvovanDBContext db = null;
        public SEmployeeWOList()
        {
            db = new DalvovanDBContext();
        }

        public ServiceResult<IQueryable<EEmployeeWOList>> List()
        {
            // The query is deferred, so it runs only when the caller enumerates it.
            return new ServiceResult<IQueryable<EEmployeeWOList>>
            {
                Data = db.EmployeeWOList,
                Message = "",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<EEmployeeWOList> Add(EEmployeeWOList model)
        {
            // A second Add for the same employee and off day changes only AfterDays on the stored
            // row.
            var existingEmployeeWOList = db.EmployeeWOList.Where(x => x.EmployeeId == model.EmployeeId && x.OffDayId == model.OffDayId).FirstOrDefault();
            if (existingEmployeeWOList == null)
            {
                model = db.EmployeeWOList.Add(model);
            }
            else
            {
                existingEmployeeWOList.AfterDays = model.AfterDays;
                db.Entry(existingEmployeeWOList).State = EntityState.Modified;                
            }
            db.SaveChanges();

            return new ServiceResult<EEmployeeWOList>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<EEmployeeWOList> Update(EEmployeeWOList model)
        {
            // Attaching as Modified writes every column from the given model, not just the changed
            // ones.
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();
            return new ServiceResult<EEmployeeWOList>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(EEmployeeWOList model)
        {
            // When no row has this Id, Find returns null, and Remove then throws instead of
            // returning a result.
            model = db.EmployeeWOList.Remove(db.EmployeeWOList.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }
        public void Remove(int EmployeeId)
        {
            var EmployeeWOLists = db.EmployeeWOList.Where(x => x.EmployeeId == EmployeeId);
            // Enumerating the query loads and tracks each matching row before RemoveRange marks
            // them deleted; with no matches nothing is deleted.
            foreach(var weeklyOff in EmployeeWOLists)
            {
                weeklyOff.Employee = null;
            }

            db.EmployeeWOList.RemoveRange(EmployeeWOLists);
            db.SaveChanges();
        }
    }
}
