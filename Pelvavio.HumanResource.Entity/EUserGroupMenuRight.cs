/*
 * Grants one menu to one user type; the first start seeds 22 of these.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EUserGroupMenuRight
    {
        public int Id { get; set; }
        public int UserTypeId { get; set; }
        public int MenuId { get; set; }
    }
}
