/*
 * SMS credential record keyed by Id, with no other columns.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class ESMSCredential
    {
        public int Id { get; set; }
    }
}
