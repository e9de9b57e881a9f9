/*
 * Keeps leave types and answers two questions used when counting leave days. The first is whether
 * a leave type counts weekly offs or holidays. The second is whether a date falls within a holiday
 * assigned to a given employee. Both use raw SQL with {0}/{1} placeholders, which SqlQuery sends
 * as parameters.
 */
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using System.Data.Entity;

namespace Pelvavio.HumanResources.Leave.Management.Entries
{
    public class SLeaveMaster : IBaseService<ELeaveMaster>
    {
        DalvovanDBContext db = null;
        public SLeaveMaster()
        {
            db = new DalvovanDBContext();
        }
        public ServiceResult<IQueryable<ELeaveMaster>> List()
        {
            return new ServiceResult<IQueryable<ELeaveMaster>>() { Data = db.LeaveMaster, Message = "", Status = ResultStatus.Successful };
        }

        public ServiceResult<ELeaveMaster> Add(ELeaveMaster model)
        {
            model = db.LeaveMaster.Add(model);
            db.SaveChanges();
            return new ServiceResult<ELeaveMaster>() { Data = model, Message = "Added Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<ELeaveMaster> Update(ELeaveMaster model)
        {
            db.Entry<ELeaveMaster>(model).State = EntityState.Modified;

            db.SaveChanges();
            return new ServiceResult<ELeaveMaster>() { Data = model, Message = "Updated Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<int> Remove(ELeaveMaster model)
        {
            model = db.LeaveMaster.Remove(db.LeaveMaster.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>() { Data = 1, Message = "Removed Successfully", Status = ResultStatus.Successful };
        }


        /// <summary>
        /// type 1 reads WeeklyOffInclude, and any other value reads HolidayInclude. An unknown
        /// LeaveId returns false.
        /// </summary>
        public bool PopulateLeaveMaster(int LeaveId,int type)
        {
      
            var LeaveInformationList = db.Database.SqlQuery<ELeaveMaster>("select * from ELeaveMasters where Id={0}", LeaveId).ToList();
            
            bool IsInclude = false;
            // Only the first returned row is read.
            if (LeaveInformationList != null && LeaveInformationList.Count > 0)
            {
                if(type ==1) { 
                if (LeaveInformationList.FirstOrDefault().WeeklyOffInclude)
                    IsInclude = true;
                else
                    IsInclude = false;
                }
                else
                {
                    if (LeaveInformationList.FirstOrDefault().HolidayInclude)
                        IsInclude = true;
                    else
                        IsInclude = false;
                }

            }

            return IsInclude;
        }

        /// <summary>
        /// Only holidays linked to the employee through EHolidayEmployees count, so a holiday with
        /// no links returns false for everyone.
        /// </summary>
        public bool GetIsHoliday(int EmployeeId,DateTime dt)

        {
            // The time is removed so that the check compares calendar days. Example: a holiday
            // from the 10th to the 12th, with the dates stored at midnight, and dt on the 12th at
            // 15:30 gives the 12th at 00:00. BETWEEN is inclusive, so this returns true.
            var day = dt.Date;

         
            int TotalCount =db.Database.SqlQuery<int>("select isnull(count(1),0)TotalCount from EHolidays h inner join EHolidayEmployees he on h.Id=he.HolidayId where {0} between BeginDate and EndDate and he.EmployeeId={1}", day, EmployeeId).FirstOrDefault();

            bool IsInclude = false;

            // Overlapping holidays give a count above 1, which still means true.
            if (TotalCount > 0)
            {
                IsInclude = true;
            }
            else
            {
                IsInclude = false;
            }




            return IsInclude;
        }



    }
}
