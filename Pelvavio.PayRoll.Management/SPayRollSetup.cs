/*
 * Stores payroll setup records and their additional allowances through one Entity Framework
 * context that each instance creates and keeps. The single-argument Add, Update and Remove work on
 * setup rows alone, while the overloads that take an allowance list also write child rows keyed by
 * the setup's Id. Those overloads save the setup row before its allowances, so the Id they point
 * to is set when they are linked.
 */
using Pelvavio.HumanResource.Entity.PayRoll;
using Pelvavio.DB;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace Pelvavio.PayRoll.Management
{
    public class SPayRollSetup : IBaseService<EPayRollSetup>
    {
        /// <summary>
        /// Shared by every method, so entities attached or loaded by one call stay tracked for
        /// later calls on the same instance.
        /// </summary>
        DalvovanDBContext db = null;

        public SPayRollSetup()
        {
            db = new DalvovanDBContext();
        }

        /// <summary>
        /// Hands back the DbSet as a deferred query, so it runs only when enumerated, and the
        /// context must still be alive then.
        /// </summary>
        public ServiceResult<IQueryable<EPayRollSetup>> List()
        {
            return new ServiceResult<IQueryable<EPayRollSetup>>()
            {
                Data = db.PayRollSetup,
                Message = "",
                Status = ResultStatus.Successful
            };
        }

        public ServiceResult<EPayRollSetup> Add(EPayRollSetup model)
        {
            
            model = db.PayRollSetup.Add(model);
            db.SaveChanges();
            
            return new ServiceResult<EPayRollSetup>()
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Successful
            };

        }


        public ServiceResult<EPayRollSetup> Update(EPayRollSetup model)
        {
            
            // Attaching as Modified marks every property changed, so all columns are written from
            // the passed model.
            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();
            
            return new ServiceResult<EPayRollSetup>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Successful
            };


        }

        public ServiceResult<int> Remove(EPayRollSetup model)
        {

            
            // Loads the tracked row by Id so a detached model from the caller can be removed; Data
            // is 1 regardless of the row.
            model = db.PayRollSetup.Remove(db.PayRollSetup.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Successful
            };
        }

        public ServiceResult<EPayRollSetup> Add(EPayRollSetup model,List<EPayRollAdditionalAllowance> allowances)
        {

            this.db.PayRollSetup.Add(model);
            // Saved first so model.Id holds the key that each allowance copies into PayrollId.
            db.SaveChanges();
            if (allowances.Count > 0) {

                foreach (EPayRollAdditionalAllowance e in allowances)
                {
                    e.PayrollId = model.Id;
                    this.db.PayrollAddtionalAllowance.Add(e);
                   
                }

               


            }
            db.SaveChanges();

            return new ServiceResult<EPayRollSetup>()
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Successful
            };

        }


        public ServiceResult<EPayRollSetup> Update(EPayRollSetup model , List<EPayRollAdditionalAllowance> allowances)
        {

            db.Entry(model).State = EntityState.Modified;
            db.SaveChanges();


            // Allowances are replaced as a whole: this setup's existing rows are deleted, then the
            // given list is inserted.
            var list = this.db.PayrollAddtionalAllowance.Where(x => x.PayrollId == model.Id);
            if (list.Count() > 0) {

                this.db.PayrollAddtionalAllowance.RemoveRange(list);
                this.db.SaveChanges();
            }

            if (allowances.Count > 0)
            {

                foreach (EPayRollAdditionalAllowance e in allowances)
                {
                    // Zeroing Id and clearing the Payroll navigation makes each allowance insert
                    // as a new row linked only by PayrollId, so an incoming allowance with Id 7
                    // gets a fresh key.
                    e.Id = 0;
                    e.Payroll = null;
                    e.PayrollId = model.Id;
                    this.db.PayrollAddtionalAllowance.Add(e);

                }




            }
            db.SaveChanges();
            return new ServiceResult<EPayRollSetup>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Successful
            };
        }

        public List<EPayRollAdditionalAllowance> getAllowances(int payrollId)
        {

            // ToList runs the query immediately rather than returning a deferred query.
            return this.db.PayrollAddtionalAllowance.Where(x => x.PayrollId == payrollId).ToList();
        }

    }

}
