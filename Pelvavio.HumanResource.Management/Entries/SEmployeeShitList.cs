/*
 * Employee shift-list rows are listed, stored and deleted through an Entity Framework context that
 * each service instance creates once and reuses in every method. Rows are added and updated
 * exactly as passed in. They are removed either one at a time by Id or all together for one
 * employee, and each write is committed by its own SaveChanges call.
 */
using System.Linq;
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;

namespace Pelvavio.HumanResource.Management.Entries
{
    public class SEmployeeShitList : IBaseService<EEmployeeShitList>
    {
        DalvovanDBContext db = null;

        public SEmployeeShitList()
        {
            db = new DalvovanDBContext();
        }

        public ServiceResult<IQueryable<EEmployeeShitList>> List()
        {
            return new ServiceResult<IQueryable<EEmployeeShitList>>()

            {
                Data = db.EmployeeShitList,
                Message = "",
                Status = ResultStatus.Ok
            };
        }
        /// <summary>
        /// No duplicate check is made; the model is saved as passed, and Data carries the tracked
        /// entity.
        /// </summary>
        public ServiceResult<EEmployeeShitList> Add(EEmployeeShitList model)
        {
            model = db.EmployeeShitList.Add(model);
            db.SaveChanges();
            return new ServiceResult<EEmployeeShitList>()
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Ok
            };
        }
        /// <summary>
        /// Every column is overwritten from the passed model, because the whole entity is marked
        /// modified.
        /// </summary>
        public ServiceResult<EEmployeeShitList> Update(EEmployeeShitList model)
        {
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return new ServiceResult<EEmployeeShitList>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Ok
            };
        }
        /// <summary>
        /// Re-reads the row by Id on this context and then deletes it, so only the key of the
        /// passed model matters; Data is 1 whenever the call returns.
        /// </summary>
        public ServiceResult<int> Remove(EEmployeeShitList model)
        {
            model = db.EmployeeShitList.Remove(db.EmployeeShitList.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Ok
            };
        }
        /// <summary>
        /// Loads every row for the employee, marks each one deleted and commits them together in
        /// one SaveChanges. If no row matches, nothing is deleted, but the result is still Ok with
        /// Data 1.
        /// </summary>
        public ServiceResult<int> RemoveByEmployee(int EmployeeId)
        {
            var removedEmployeeShiftList = db.EmployeeShitList.Where(x => x.EmployeeId == EmployeeId).ToList();
            foreach (var item in removedEmployeeShiftList)
            {
                db.EmployeeShitList.Remove(item);
            }
            db.SaveChanges();
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Ok
            };
        }
    }
}
