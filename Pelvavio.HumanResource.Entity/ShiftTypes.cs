namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Values of EEmployee.ShiftTypeId: None = shift list, Normal = dated roster (ERoster),
    /// Night = weekly roster (EWeeklyRoster).
    /// </summary>
    public enum ShiftTypes
    {
        None = 0,
        Normal = 1,
        Night = 2
    }
}
