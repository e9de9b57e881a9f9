namespace Pelvavio.HumanResource.Entity.PayRoll
{
    /// <summary>
    /// Who pays the TDS; no code names a member.
    /// </summary>
    public enum TdsPaidBy
    {
    }
}
