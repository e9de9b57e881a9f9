/*
 * User type keyed by Id; accounts and menu rights reference it.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EUserType
    {
        public int Id { get; set; }
    }
}
