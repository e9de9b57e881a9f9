/*
 * Category master record that employees point at through EEmployee.CategoryId.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class ECategory
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
