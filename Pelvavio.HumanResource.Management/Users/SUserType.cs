/*
 * Manages user type records and their menu rights through one context created in the constructor
 * and shared by all methods, returning results wrapped as successful ServiceResults. Each write
 * method saves at once, so entities tracked in one call stay tracked for later calls on the same
 * instance. GrantPermission and RemovePermission match a right by its menu and user type pair,
 * adding it only when absent and removing it only when present.
 */
using System.Collections.Generic;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;

namespace Pelvavio.HumanResource.Management.Users
{
    public class SUserType : IBaseService<EUserType>
    {
        DalvovanDBContext db = null;
        public SUserType() {
            db = new DalvovanDBContext();
        }
        public ServiceResult<IQueryable<EUserType>> List() {
            // The set is returned as an unexecuted query, so the caller's filters run in the
            // database while this instance's context is alive.
            return new ServiceResult<IQueryable<EUserType>> {
                Data = db.UserType,
                Message = "",
                Status = ResultStatus.Successfull
            };
        }
        public ServiceResult<EUserType> Add(EUserType model)
        {
            model = db.UserType.Add(model);
            db.SaveChanges();

            return new ServiceResult<EUserType>
            {
                Data = model,
                Message = "Added Successfully",
                Status = ResultStatus.Successfull
            };
        }
        public ServiceResult<EUserType> Update(EUserType model)
        {
            // Setting the state to Modified attaches a detached model and makes SaveChanges write
            // all of its properties, not just changed ones.
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<EUserType>
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Successfull
            };
        }
        public ServiceResult<int> Remove(EUserType model) 
        {
            // Looks the entity up by Id first, so a model object not tracked by this context can
            // still be removed.
            model = db.UserType.Remove(db.UserType.Find(model.Id));
            db.SaveChanges();

            // Data is 1 on every successful removal.
            return new ServiceResult<int>
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = ResultStatus.Successfull
            };
        }

        public void GrantDefaultPermission(int userTypeId)
        {
            // Each call adds a new row for menu 23 without checking whether one already exists.
            db.UserGroupMenuRight.Add(new EUserGroupMenuRight
            {
                MenuId = 23,
                UserTypeId = userTypeId
            });

            db.SaveChanges();
        }

        public void GrantPermission(EUserGroupMenuRight model)
        {
            var existing = db.UserGroupMenuRight.Where(x => x.MenuId == model.MenuId && x.UserTypeId == model.UserTypeId).FirstOrDefault();
            if(existing == null)
            {
                db.UserGroupMenuRight.Add(model);
                db.SaveChanges();
            }
        }
        public void RemovePermission(EUserGroupMenuRight model)
        {
            var existing = db.UserGroupMenuRight.Where(x => x.MenuId == model.MenuId && x.UserTypeId == model.UserTypeId).FirstOrDefault();
            if (existing != null)
            {
                db.UserGroupMenuRight.Remove(existing);
                db.SaveChanges();
            }
        }

        public IQueryable<EUserGroupMenuRight> GetPermissionList(int UserTypeId)
        {
            // The query is deferred and runs only when the caller enumerates it.
            return db.UserGroupMenuRight.Where(x => x.UserTypeId == UserTypeId);
        }
        
    }
}
