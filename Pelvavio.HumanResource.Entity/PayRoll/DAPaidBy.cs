namespace Pelvavio.HumanResource.Entity.PayRoll
{
    /// <summary>
    /// Who pays the DA; no code names a member.
    /// </summary>
    public enum DAPaidBy
    {
    }
}
