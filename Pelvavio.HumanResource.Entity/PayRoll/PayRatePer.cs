namespace Pelvavio.HumanResource.Entity.PayRoll
{
    /// <summary>
    /// Period an allowance rate applies to; no code names a member.
    /// </summary>
    public enum PayRatePer
    {
    }
}
