/*
 * Manages holidays and the link rows that assign each holiday to employees. Add saves the holiday
 * first, then inserts one link per employee using the new holiday's Id. The two-argument Update
 * overwrites the holiday and replaces all of its links with the given list. The one-argument
 * Update leaves links alone. HolidayExcellFormat carries one holiday with its dates as text.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pelvavio.HumanResources.Leave.Management.Entries
{
    public class SHoliday : IBaseService<EHoliday>
    {
        DalvovanDBContext db = null;
        public SHoliday()
        {
            db = new DalvovanDBContext();
        }
        public ServiceResult<IQueryable<EHoliday>> List()
        {
            return new ServiceResult<IQueryable<EHoliday>>() { Data = db.Holiday, Message = "", Status = ResultStatus.Successful };
        }


        /// <summary>
        /// Exposes the link rows as a deferred query, the same way List exposes holidays.
        /// </summary>
        public ServiceResult<IQueryable<EHolidayEmployee>> ListHolidayEmployee()
        {
            return new ServiceResult<IQueryable<EHolidayEmployee>>() { Data = db.HolidayEmployee, Message = "", Status = ResultStatus.Successful };
        }


        public ServiceResult<EHoliday> Add(EHoliday model, List<EEmployee> Employees)
        {
            // The first save has to come before the loop, because model.Id is read for each link's
            // HolidayId. Because the save happens in two steps, the holiday stays saved even if
            // the link save fails.
            model = db.Holiday.Add(model);
            db.SaveChanges();
            foreach (EEmployee employee in Employees)
            {
                db.HolidayEmployee.Add(new EHolidayEmployee() { HolidayId = model.Id, EmployeeId = employee.Id});

            }
            // Skips the second save when there are no employees to link.
            if (Employees.Count() > 0)
                db.SaveChanges();


            return new ServiceResult<EHoliday>() { Data = model, Message = "Added Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<EHoliday> Update(EHoliday model, List<EEmployee> Employees)
        {
            db.Entry<EHoliday>(model).State = EntityState.Modified;

            db.SaveChanges();

            // Links are replaced, not merged. Example: links to employees 1 and 2, updated with
            // [2, 3], delete both links and then add 2 and 3. An empty list leaves the holiday
            // with no links.
            var EmployeeToBeRemove = db.HolidayEmployee.Where(x => x.HolidayId == model.Id).ToList();

            foreach (var item in EmployeeToBeRemove)
            {
                item.Holiday = null;
                item.Employee = null;
            }
            db.HolidayEmployee.RemoveRange(EmployeeToBeRemove);
            if (EmployeeToBeRemove.Count > 0)
                db.SaveChanges();

            foreach (EEmployee employee in Employees)
            {
                db.HolidayEmployee.Add(new EHolidayEmployee() { HolidayId = model.Id, EmployeeId = employee.Id});

            }
            if (Employees.Count() > 0)
                db.SaveChanges();


            return new ServiceResult<EHoliday>() { Data = model, Message = "Updated Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<int> Remove(EHoliday model)
        {
            model = db.Holiday.Remove(db.Holiday.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>() { Data = 1, Message = "Removed Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<EHoliday> Add(EHoliday model)
        {
            // Delegates with an empty list, so the holiday is saved with no employee links.
            return Add(model, new List<EEmployee>());
        }

        /// <summary>
        /// Unlike the two-argument overload, existing link rows are not read or changed.
        /// </summary>
        public ServiceResult<EHoliday> Update(EHoliday model)
        {
            db.Entry<EHoliday>(model).State = EntityState.Modified;

            db.SaveChanges();
            return new ServiceResult<EHoliday>() { Data = model, Message = "Updated Successfully", Status = ResultStatus.Successful };
        }


        /// <summary>
        /// Inserts all holidays with one save and creates no employee links.
        /// </summary>
        public ServiceResult<List<EHoliday>> AddRange(List<EHoliday> holidayModels)
        {
            db.Holiday.AddRange(holidayModels);
            db.SaveChanges();
            return new ServiceResult<List<EHoliday>>() { Data = holidayModels, Status = ResultStatus.Successful };
        }

    }
    /// <summary>
    /// Holds a holiday name and its dates as plain strings, with no parsing.
    /// </summary>
    public class HolidayExcellFormat
    {
        public string HolidayName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
