/*
 * Login account with a UserName and Pwd, tied to a user type that EUserGroupMenuRight rows
 * reference by UserTypeId.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EUserSetup
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Pwd { get; set; }
        public int UserTypeId { get; set; }
        public virtual EUserType UserType { get; set; }
    }
}
