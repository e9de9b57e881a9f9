/*
 * Payroll setup row whose BankId stops that bank from being removed.
 */
namespace Pelvavio.HumanResource.Entity.PayRoll
{
    public class EPayRollSetup
    {
        public int Id { get; set; }
        public int BankId { get; set; }
    }
}
