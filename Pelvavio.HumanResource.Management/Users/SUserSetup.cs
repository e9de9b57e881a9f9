/*
 * Manages user setup rows through a per-instance context, with the usual list, insert, update and
 * delete plus two password operations. ChangePassword looks the user up by name and current
 * password and saves through Update, while ResetPassword writes a fixed password directly.
 */
using System.Linq;
using Pelvavio.Services.Common;
using Pelvavio.HumanResource.Entity;
using Pelvavio.DB;

namespace Pelvavio.HumanResource.Management.Users
{
    public class SUserSetup : IBaseService<EUserSetup>
    {
        DalvovanDBContext db = null;
        public SUserSetup()
        {
            db = new DalvovanDBContext();
        }
        public ServiceResult<IQueryable<EUserSetup>> List()
        {
            return new ServiceResult<IQueryable<EUserSetup>>()
            {
                Data = db.Usersetup,
                Message = "",
                Status = ResultStatus.SUCCESS
            };
        }
        public ServiceResult<EUserSetup> Add(EUserSetup model)
        {
            model = db.Usersetup.Add(model);
            db.SaveChanges();

            return new ServiceResult<EUserSetup>()
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.SUCCESS
            };
        }
         
        public ServiceResult<EUserSetup> Update(EUserSetup model)
        {
            // Every property is marked modified, so the row loaded by ChangePassword is written
            // back in full with only Pwd changed.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<EUserSetup>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.SUCCESS
            };
        }

        public ServiceResult<int> Remove(EUserSetup model)
        {
            model = db.Usersetup.Remove(db.Usersetup.Find(model.Id));
            db.SaveChanges();
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.SUCCESS
            };
        }

        public ServiceResult<EUserSetup> ChangePassword(string UserName, string OldPassword, string NewPassword)
        {
            // Name and old password must both equal the stored values exactly, because Pwd is
            // compared directly in the query; the first match is used.
            var model = db.Usersetup.Where(x => x.UserName == UserName && x.Pwd == OldPassword).FirstOrDefault();
            if (model == null)
            {
                // A wrong name and a wrong password give the same FAILED result with no Data.
                return new ServiceResult<EUserSetup>()
                {
                    Message = "Invalid Username or Password",
                    Status = ResultStatus.FAILED
                };
            }
            else
            {
                model.Pwd = NewPassword;
                return Update(model);
            }
        }

        public bool ResetPassword(int id)
        {
            // Sets Pwd to a fixed default and clears UserType; Find returns null for an unknown
            // id, so the id must exist. Returns true whenever the save completes.
            var user = db.Usersetup.Find(id);
            user.Pwd = "admin";
            user.UserType = null;
         
            db.Entry(user).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            return true;
        }
    }
}
