/*
 * SMS configuration record keyed by Id, with no other columns.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class ESMSConfiguration
    {
        public int Id { get; set; }
    }
}
