/*
 * Manages company records and seeds each new company with a default chain, all named Standard: a
 * department under the company, a section under that department and a grade group under that
 * section. Each level is saved before the next is built because the child needs the parent's key.
 * Remove refuses while any department references the company, including the one Add created.
 * GetCompanyName reads the first stored company.
 */
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;
using System.Data.SqlClient;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Company setup service; each instance owns a DalvovanDBContext that tracks returned entities.
    /// </summary>
    public class SCompany : IBaseService<ECompany>
    {
        private DalvovanDBContext db;
        public SCompany() { db = new DalvovanDBContext(); }

        /// <summary>
        /// Returns the unexecuted DbSet; the query runs when the caller enumerates it.
        /// </summary>
        public ServiceResult<IQueryable<ECompany>> List()
        {
            return new ServiceResult<IQueryable<ECompany>>
            {
                Data = db.Company,
                Message = "",
                Status = ResultStatus.OK
            };
        }

        public ServiceResult<ECompany> Add(ECompany model)
        {
            model = db.Company.Add(model);
            db.SaveChanges();
            // model.Id is read only after SaveChanges, so the department's CompanyId is the key
            // that save produced.
            EDepartment department = new EDepartment { Code = "DC01", Name = "Standard", CompanyId = model.Id, Alias = "s01" };
            db.Department.Add(department);
            // Each step commits separately, so if a later save fails, the company and the levels
            // already saved stay in the database.
            db.SaveChanges();
            ESection section = new ESection { Code = "SC01", Name = "Standard", DepartmentId = department.Id, Alias = "s01" };
            db.Section.Add(section);
            db.SaveChanges();
            EGradeGroup group = new EGradeGroup { Code = "GC01", Name = "Standard", SectionId = section.Id, Alias = "s01" };
            db.GradeGroup.Add(group);
            db.SaveChanges();

            return new ServiceResult<ECompany>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.OK
            };

        }

        public ServiceResult<ECompany> Update(ECompany model)
        {
            // All columns are written from model, so missing values overwrite stored ones.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return new ServiceResult<ECompany>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.OK
            };

        }

        public ServiceResult<int> Remove(ECompany model)
        {
            try
            {
                int count = db.Department.Count(x => x.CompanyId == model.Id);
                if (count > 0)
                {
                    // With a count of 1 the message reads 'There is 1 departments on this
                    // company...'; any other count uses 'are'.
                    return new ServiceResult<int>
                    {
                        Data = 1,
                        Message = string.Format("There {1} {0} departments on this company. Company Can't be deleted.", count, count == 1 ? "is" : "are"),
                        Status = ResultStatus.Error,
                    };

                }
                // A missing Id makes Find return null, so Remove throws and the Failed branch
                // reports it.
                model = db.Company.Remove(db.Company.Find(model.Id));
                db.SaveChanges();

                return new ServiceResult<int>
                {
                    Data = 1,
                    Message = "Removed Successfully",
                    Status = ResultStatus.OK,
                };
            }
            catch (SqlException ex)
            {
                return new ServiceResult<int>
                {
                    Data = 1,
                    Message = ex.Message,
                    Status = ResultStatus.Error
                };
            }
            catch (System.Exception ex)
            {
                return new ServiceResult<int>
                {
                    Data = 1,
                    Message = ex.Message,
                    Status = ResultStatus.Failed
                };
            }
        }

        public string GetCompanyName()
        {
            // When no company is stored, this returns the Name of a fresh ECompany instead of
            // throwing.
            return (db.Company.FirstOrDefault() ?? new ECompany()).Name;
        }
    }
}
