/*
 * Section under a department and above grade groups, each of which names one section through
 * SectionId.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class ESection
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public int DepartmentId { get; set; }
        public virtual EDepartment Department { get; set; }
    }
}
