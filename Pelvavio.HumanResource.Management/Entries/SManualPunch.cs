/*
 * Persists manual attendance punches and keeps a matching row in the device log table in step with
 * them, keyed by the employee's device code and the punch time. Each service instance creates one
 * database context and keeps it, so entities that one call loads or attaches stay tracked for
 * later calls on the same instance. Add writes the punch and its log row in a single save. The
 * overloads that take a previous time edit or delete the log row stored at that time, while the
 * plain Update and Remove touch only the punch table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq.Expressions;
using System.Data.Entity;


namespace Pelvavio.HumanResource.Management.Entries
{
    public class SManualPunch: IBaseService<EManualPunch>
    {
        DalvovanDBContext db = null;
        public SManualPunch()
        {
            db = new DalvovanDBContext();
        }

        public ServiceResult<IQueryable<EManualPunch>> List()
        {
            return new ServiceResult<IQueryable<EManualPunch>>
            {
                Data = db.ManualPunch,
                Message = "",
                Status = ResultStatus.Success
            };
        }

      

        public ServiceResult<EManualPunch> Add(EManualPunch model)
        {
            model = db.ManualPunch.Add(model);

            var employeeData = db.Employee.Find(model.EmployeeId);
            // The log row is staged next to the punch, so the single SaveChanges below commits
            // both.
            db.GLogData.Add(new EGLogData {
                EnrollId = employeeData.DeviceCode,
                DateTime = model.DateTime,
                VerifyMode = 0,
                Remark="Manual"
            });

            db.SaveChanges();
            return new ServiceResult<EManualPunch>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<EManualPunch> Update(EManualPunch model)
        {
            // Attaching the model and marking it Modified writes every column of the row with the
            // model's key; if this context already tracks a different instance with the same key,
            // EF throws.
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<EManualPunch>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }


        public ServiceResult<EManualPunch> Update(EManualPunch model, DateTime PreviousDateTime)
        {
            db.Entry(model).State = EntityState.Modified;
            // The punch is saved before the log lookup, so the punch change is already stored when
            // the log row is handled.
            db.SaveChanges();

            var employeeData = db.Employee.Find(model.EmployeeId);
            // The log row is found by device code and the old time: a punch moved from 09:00 to
            // 09:15 looks up the 09:00 row, and with no match a new log row marked Manual is
            // added.
            var gLog = db.GLogData.Where(x=> x.EnrollId==employeeData.DeviceCode && x.DateTime==PreviousDateTime).FirstOrDefault();
            if (gLog != null)
            {
                gLog.DateTime = model.DateTime;
                gLog.Remark = model.Remark;
                db.Entry(gLog).State = EntityState.Modified;
            }
            else
            {
                db.GLogData.Add(new EGLogData
                {
                    EnrollId = employeeData.DeviceCode,
                    DateTime = model.DateTime,
                    VerifyMode = 0,
                    Remark = "Manual"
                });
            }            
            db.SaveChanges();

            return new ServiceResult<EManualPunch>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(EManualPunch model)
        {
            model = db.ManualPunch.Remove(db.ManualPunch.Find(model.Id));           
            db.SaveChanges();

            return new ServiceResult<int>
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(EManualPunch model, DateTime PreviousDateTime)
        {
            // The punch is re-read by Id so the context removes its own tracked instance; the log
            // row that matches the previous time is then deleted in a second save.
            model = db.ManualPunch.Remove(db.ManualPunch.Find(model.Id));

            db.SaveChanges();

            var employeeData = db.Employee.Find(model.EmployeeId);
            var gLog = db.GLogData.Where(x => x.EnrollId == employeeData.DeviceCode && x.DateTime == PreviousDateTime).FirstOrDefault();
            
            if (gLog != null)
            {
                db.GLogData.Remove(gLog);
            }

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
