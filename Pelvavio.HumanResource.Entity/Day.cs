namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Numbered like System.DayOfWeek, so (Day)date.DayOfWeek gives the same day.
    /// </summary>
    public enum Day
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6
    }
}
