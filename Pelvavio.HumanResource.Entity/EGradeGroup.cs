/*
 * Grade group at the bottom of the company, department and section chain; employees link to it by
 * GradeGroupId.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EGradeGroup
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public int SectionId { get; set; }
        public virtual ESection Section { get; set; }
    }
}
