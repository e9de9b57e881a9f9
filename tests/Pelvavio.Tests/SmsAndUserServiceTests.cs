/*
 * Tests the SMS configuration, SMS credential, user setup and user type services against the
 * database that DatabaseTest supplies. Each call builds a fresh service instance, so every step
 * sees only what earlier steps saved to the database, never any in-memory state. The tests cover
 * add, update, list and remove, along with password handling and menu permission grants.
 */
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management.SMS;
using Pelvavio.HumanResource.Management.Users;
using Pelvavio.Services.Common;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    public class SmsAndUserServiceTests : DatabaseTest
    {
        [Fact]
        public void SmsConfigurationAddUpdateListRemoveAndAddWithAnIdUpdates()
        {
            var first = new SSMSConfiguration().Add(new ESMSConfiguration());
            var second = new SSMSConfiguration().Add(new ESMSConfiguration()).Data;
            Assert.Equal(ResultStatus.SUCCESS, first.Status);
            // Calling Add with the Id of an existing row updates that row instead of inserting
            // one, and it reports this through the message "Updated Successfully".
            Assert.Equal("Updated Successfully", new SSMSConfiguration().Add(new ESMSConfiguration { Id = second.Id }).Message);
            Assert.Equal(ResultStatus.SUCCESS, new SSMSConfiguration().Update(new ESMSConfiguration { Id = first.Data.Id }).Status);
            // There were three Add calls, but one of them was the update above, so only two
            // configurations exist.
            Assert.Equal(2, new SSMSConfiguration().List().Data.Count());
            new SSMSConfiguration().Remove(new ESMSConfiguration { Id = first.Data.Id });
            Assert.Equal(new[] { second.Id }, new SSMSConfiguration().List().Data.Select(x => x.Id));
        }

        [Fact]
        public void SmsCredentialAddUpdateListRemove()
        {
            var first = new SSMSCredential().Add(new ESMSCredential());
            var second = new SSMSCredential().Add(new ESMSCredential()).Data;
            Assert.Equal(ResultStatus.SUCCESS, first.Status);
            Assert.Equal(ResultStatus.SUCCESS, new SSMSCredential().Update(new ESMSCredential { Id = second.Id }).Status);
            new SSMSCredential().Remove(new ESMSCredential { Id = first.Data.Id });
            Assert.Equal(new[] { second.Id }, new SSMSCredential().List().Data.Select(x => x.Id));
        }

        [Fact]
        public void UserSetupCrudChangePasswordAndResetPassword()
        {
            var type = new SUserType().Add(new EUserType()).Data;
            var ram = new SUserSetup().Add(new EUserSetup { UserName = "ram", Pwd = "p1", UserTypeId = type.Id }).Data;
            var hari = new SUserSetup().Add(new EUserSetup { UserName = "hari", Pwd = "h1", UserTypeId = type.Id }).Data;
            new SUserSetup().Update(new EUserSetup { Id = hari.Id, UserName = "hari2", Pwd = "h1", UserTypeId = type.Id });
            // The old password "bad" does not match the stored "p1", so the change is refused and
            // the stored password stays "p1".
            var wrong = new SUserSetup().ChangePassword("ram", "bad", "p2");
            Assert.Equal(ResultStatus.FAILED, wrong.Status);
            Assert.Equal("Invalid Username or Password", wrong.Message);
            Assert.Equal(ResultStatus.SUCCESS, new SUserSetup().ChangePassword("ram", "p1", "p2").Status);
            Assert.Equal("p2", new SUserSetup().List().Data.Single(x => x.Id == ram.Id).Pwd);
            // After the reset, the password becomes "admin" and the user type is kept, as the next
            // assertions check.
            Assert.True(new SUserSetup().ResetPassword(ram.Id));
            var reset = new SUserSetup().List().Data.Single(x => x.Id == ram.Id);
            Assert.Equal("admin", reset.Pwd);
            Assert.Equal(type.Id, reset.UserTypeId);
            new SUserSetup().Remove(new EUserSetup { Id = ram.Id });
            // Only hari remains, and it has the name given by the earlier Update, so the Update
            // took effect.
            Assert.Equal(new[] { "hari2" }, new SUserSetup().List().Data.Select(x => x.UserName));
        }

        [Fact]
        public void UserTypeCrud()
        {
            var a = new SUserType().Add(new EUserType());
            var b = new SUserType().Add(new EUserType()).Data;
            // The user type service reports ResultStatus.Successfull, not the SUCCESS value the
            // other services return.
            Assert.Equal(ResultStatus.Successfull, a.Status);
            Assert.Equal(ResultStatus.Successfull, new SUserType().Update(new EUserType { Id = b.Id }).Status);
            new SUserType().Remove(new EUserType { Id = a.Data.Id });
            Assert.Equal(new[] { b.Id }, new SUserType().List().Data.Select(x => x.Id));
        }

        [Fact]
        public void PermissionsGrantOncePerPairRemoveAndList()
        {
            var service = new SUserType();
            service.GrantDefaultPermission(5);
            service.GrantDefaultPermission(5);
            service.GrantPermission(new EUserGroupMenuRight { UserTypeId = 5, MenuId = 4 });
            service.GrantPermission(new EUserGroupMenuRight { UserTypeId = 5, MenuId = 4 });
            service.GrantPermission(new EUserGroupMenuRight { UserTypeId = 5, MenuId = 7 });
            service.RemovePermission(new EUserGroupMenuRight { UserTypeId = 5, MenuId = 7 });
            service.RemovePermission(new EUserGroupMenuRight { UserTypeId = 5, MenuId = 9 });
            // Granting the same pair (5, 4) twice leaves one entry, but each
            // GrantDefaultPermission call adds menu 23 again. Removing menu 7 deletes its grant,
            // and removing menu 9, which was never granted, changes nothing. The sorted result is
            // therefore 4, 23, 23.
            Assert.Equal(new[] { 4, 23, 23 }, new SUserType().GetPermissionList(5).Select(x => x.MenuId).OrderBy(x => x));
            // Type 1 gets no grants in this test, so its 22 entries must already exist when the
            // test starts.
            Assert.Equal(22, new SUserType().GetPermissionList(1).Count());
        }
    }
}
