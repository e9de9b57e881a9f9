/*
 * Device record keyed by Id, carrying no other columns.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EDevice
    {
        public int Id { get; set; }
    }
}
