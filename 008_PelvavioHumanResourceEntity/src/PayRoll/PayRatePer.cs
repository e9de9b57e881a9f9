namespace Pelvavio.HumanResource.Entity.PayRoll
{
    /// <summary>
    /// Period an allowance rate applies to; no code names a member yet.
    /// </summary>
    public enum PayRatePer
    {
    }
}
