/*
 * Stores and edits leave accrual rows through Entity Framework, and builds a per-employee list of
 * opening balances for every leave type. Each instance creates its own context in the constructor
 * and keeps it for its lifetime. Every write calls SaveChanges at once, so each call is its own
 * save. PopulateLeaveList left-joins all leave masters to one employee's accruals.
 */
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using System.Data.Entity;

namespace Pelvavio.HumanResources.Leave.Management.Entries
{
    public class SAccrual : IBaseService<EAccrual>
    {
        DalvovanDBContext db = null;
        public SAccrual()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Returns the DbSet itself, so no query runs here; it runs when the caller enumerates it,
        /// against this instance's context.
        /// </summary>
        public ServiceResult<IQueryable<EAccrual>> List()
        {
            return new ServiceResult<IQueryable<EAccrual>>() { Data = db.Accrual, Message = "", Status = ResultStatus.Successful };
        }

        public ServiceResult<EAccrual> Add(EAccrual model)
        {
            model = db.Accrual.Add(model);
            db.SaveChanges();
            return new ServiceResult<EAccrual>() { Data = model, Message = "Added Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<EAccrual> Update(EAccrual model)
        {
            // Marking the whole entity Modified writes every column from the model, so model.Id
            // must match an existing row.
            db.Entry<EAccrual>(model).State = EntityState.Modified;

            db.SaveChanges();
            return new ServiceResult<EAccrual>() { Data = model, Message = "Updated Successfully", Status = ResultStatus.Successful };
        }

        public ServiceResult<int> Remove(EAccrual model)
        {
            // Only model.Id is used: the row is looked up by key, and Data is always 1.
            model = db.Accrual.Remove(db.Accrual.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>() { Data = 1, Message = "Removed Successfully", Status = ResultStatus.Successful };
        }

        public List<EAccrual> PopulateLeaveList(int id)
        {
            // Both sides are loaded with ToList before joining, so the join runs in memory. For a
            // master with no accrual, e is the fresh EAccrual from DefaultIfEmpty, not null.
            // Example: masters 1, 2 and 3, and an accrual only for master 2, give 3 rows; rows 1
            // and 3 take Id and OpeningBalance from a new EAccrual. Two accruals for one master
            // give two rows.
            var accruals = from c in db.LeaveMaster.ToList()
                          join d in db.Accrual.Where(x => x.EmployeeId == id).ToList()
                            on c.Id equals d.LeaveMasterId into joined
                          from e in joined.DefaultIfEmpty(new EAccrual())
                        
                          select new EAccrual()
                          {
                              Id = e == null ? 0 : e.Id,
                              LeaveMaster = c,
                              LeaveMasterId = c.Id,
                              EmployeeId = id,
                              Employee = e ==null?null:e.Employee,
                              OpeningBalance = (e == null) ? (decimal)0.00 : e.OpeningBalance
                          };

            return accruals.ToList();
        }




    }
}
