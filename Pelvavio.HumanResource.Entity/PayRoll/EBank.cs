/*
 * Bank keyed by Id; payroll setups reference it by BankId.
 */
namespace Pelvavio.HumanResource.Entity.PayRoll
{
    public class EBank
    {
        public int Id { get; set; }
    }
}
