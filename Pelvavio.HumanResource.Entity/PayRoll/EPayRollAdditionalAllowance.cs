/*
 * Extra allowance row attached to one payroll setup through PayrollId.
 */
namespace Pelvavio.HumanResource.Entity.PayRoll
{
    public class EPayRollAdditionalAllowance
    {
        public int Id { get; set; }
        public int PayrollId { get; set; }
        public virtual EPayRollSetup Payroll { get; set; }
    }
}
