/*
 * Department under a company, with sections below it; SCompany refuses removal while a department
 * exists.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EDepartment
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public int CompanyId { get; set; }
        public virtual ECompany Company { get; set; }
    }
}
