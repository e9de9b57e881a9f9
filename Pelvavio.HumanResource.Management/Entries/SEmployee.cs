/*
 * Employee records are read, added, updated and removed through one Entity Framework context,
 * which each service instance creates in its constructor and keeps for every later call.
 * Spreadsheet rows become unsaved employees by resolving grade group, category and branch codes to
 * ids. A name reported by a device either renames the employee with that device code or creates a
 * new employee, using the first row of each lookup table as defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;

namespace Pelvavio.HumanResource.Management.Entries
{
    public class SEmployee : IBaseService<EEmployee>
    {
        /// <summary>
        /// Created once per service instance and shared by all its methods, so an entity loaded in
        /// one call stays tracked for the next; each write method commits with its own SaveChanges
        /// call.
        /// </summary>
        DalvovanDBContext db = null;
        public SEmployee()
        {
            db = new DalvovanDBContext();
        }
        public ServiceResult<IQueryable<EEmployee>> List()
        {
            return new ServiceResult<IQueryable<EEmployee>>()
            {
                Data = db.Employee,
                Message = "",
                Status = ResultStatus.Ok
            };
        }
        /// <summary>
        /// Adds the employee only when no stored employee has the same DeviceCode; a duplicate gets
        /// an Error result with no Data, and nothing is saved.
        /// </summary>
        public ServiceResult<EEmployee> Add(EEmployee model)
        {
            // A zero here means no match was found, as getEmployeeToSave produces for unmatched
            // codes, so the optional branch and category links are stored as null instead of Id 0.
            if (model.BranchId == 0)
            {
                model.BranchId = null;
            }
            if (model.CategoryId == 0)
            {
                model.CategoryId = null;
            }
            int cEmployee = db.Employee.Where(x => x.DeviceCode == model.DeviceCode).Count();
            if (cEmployee == 0)
            {
                model = db.Employee.Add(model);
                db.SaveChanges();
                return new ServiceResult<EEmployee>()
                {
                    Data = model,
                    Message = "Added Successfully",
                    Status = ResultStatus.Ok
                };
            }
            else
            {
                return new ServiceResult<EEmployee>()
                {
                    Message = "Duplicate Device Id",
                    Status = ResultStatus.Error
                };
            }
        }
        /// <summary>
        /// Marks every property of the passed entity as changed, so all columns are written from
        /// the model, including any the caller left at default values.
        /// </summary>
        public ServiceResult<EEmployee> Update(EEmployee model)
        {
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return new ServiceResult<EEmployee>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Ok
            };
        }
        /// <summary>
        /// Loads the stored row by Id before deleting it, so only the key of the passed model
        /// matters; Data is 1 whenever the call returns.
        /// </summary>
        public ServiceResult<int> Remove(EEmployee model)
        {
            model = db.Employee.Remove(db.Employee.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Ok
            };
        }
        public EEmployee Find(int id)
        {
            return db.Employee.Find(id);
        }
        /// <summary>
        /// Builds unsaved employees from spreadsheet rows. The grade group join is inner, so a row
        /// whose GradeGroupCode matches no grade group is dropped. The category and branch joins
        /// are outer and give 0 when nothing matches. Example: grade code G1 (Id 4), an unknown
        /// category code and branch code B2 (Id 7) give GradeGroupId 4, CategoryId 0 and BranchId
        /// 7. Because list is held in memory, the join reads each table whole.
        /// </summary>
        public List<EEmployee> getEmployeeToSave(List<EmployeExcellFormat> list)
        {
            List<EEmployee> listToSave = (from c in list
                                          join d in db.GradeGroup on c.GradeGroupCode equals d.Code
                                          join e in db.Category on c.CategoryCode equals e.Code into s from j in s.DefaultIfEmpty()
                                          join f in db.Branch on c.BranchCode equals f.Code into t  from bj in t.DefaultIfEmpty()
                                          select new EEmployee()
                                          {
                                              Code = c.IdCardNo,
                                              DeviceCode = c.UserId,
                                              Name = c.Name,
                                              GradeGroupId = d.Id,
                                              CategoryId = j == null ? 0 : j.Id,
                                              BranchId = bj == null ? 0 : bj.Id,
                                              ShiftTypeId = c.ShiftTypeCode,
                                              TwoPunch = true,
                                              Mobile = c.Mobile,
                                              Email = c.Email,
                                              TemporaryAddress = c.TAddress,
                                              PermanentAddress = c.PAddress,
                                          }).ToList();
            return listToSave;
        }
        /// <summary>
        /// An employee with this DeviceCode gets the new name; otherwise a new employee is created
        /// whose Code is the device code as text, so 17 gives "17".
        /// </summary>
        public void UpdateName(int DeviceCode, string username)
        {
            DateTime? date = DateTime.Now;
            // The first row of each lookup table becomes the default for a new employee; an empty
            // table leaves that link null.
            EShift dbdefaultshift = db.Shift.FirstOrDefault();
            EGradeGroup dbgradeGroup = db.GradeGroup.FirstOrDefault();
            ECategory dbCategory = db.Category.FirstOrDefault();
            EBranch dbBranch = db.Branch.FirstOrDefault();
            EEmployee employee = db.Employee.Where(x => x.DeviceCode == DeviceCode).FirstOrDefault();
            if (employee != null)
            {
                employee.Name = username;

                db.Entry(employee).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
            }
            else
            {

                var entEmployee = new EEmployee
                {
                    Code = DeviceCode.ToString(),
                    DeviceCode = DeviceCode,
                    Name = username,
                    GradeGroupId = dbgradeGroup == null ? null : (int?)dbgradeGroup.Id,
                    CategoryId = dbCategory == null ? null : (int?)dbCategory.Id,
                    BranchId = dbBranch == null ? null : (int?)dbBranch.Id,
                    ShiftTypeId = dbdefaultshift == null ? null : (int?)dbdefaultshift.Id,
                    TwoPunch = true,
                    Mobile = "",
                    Email = "",
                    TemporaryAddress = "",
                    PermanentAddress = "",
                    DateOfJoin = date,
                };
                db.Employee.Add(entEmployee);
                db.SaveChanges();
            }
        }
    }
    /// <summary>
    /// Holds one spreadsheet row for import. getEmployeeToSave maps UserId to DeviceCode and
    /// IdCardNo to Code, and uses the grade group, category and branch codes for lookups.
    /// </summary>
    public class EmployeExcellFormat
    {
        public int UserId { get; set; }
        public string IdCardNo { get; set; }
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string GradeGroupCode { get; set; }
        public string CategoryCode { get; set; }
        public string BranchCode { get; set; }
        public string ShiftCode { get; set; }
        public int ShiftTypeCode { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string PAddress { get; set; }
        public string TAddress { get; set; }
    }
}
