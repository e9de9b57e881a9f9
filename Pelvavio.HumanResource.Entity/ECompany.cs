/*
 * Company record at the top of the department, section and grade group chain.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class ECompany
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
