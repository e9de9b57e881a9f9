namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// RosterLess is EEmployee.ShiftTypeId 0: the employee follows a shift list, not a roster.
    /// </summary>
    public enum RosterTypes
    {
        RosterLess = 0
    }
}
