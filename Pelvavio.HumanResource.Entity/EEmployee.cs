/*
 * Holds one employee's identity, organisation links, personal data and the attendance rules that
 * later processing reads: time limits, overtime settings, punch mode flags, and the shift and
 * weekly-off types. Organisation links are nullable ids paired with virtual navigations, so an
 * employee row can exist without a grade group, category or branch, as the tests save it for a
 * device download.
 */
using System;

namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Employee; the shift pattern is chosen by ShiftTypeId (0 shift list, 1 dated roster, 2 weekly roster).
    /// </summary>
    public class EEmployee
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The Employee screen's EnrollNoTxt box fills this number.
        /// </summary>
        public int DeviceCode { get; set; }
        public string DesignationId { get; set; }
        public int? GradeGroupId { get; set; }
        public virtual EGradeGroup GradeGroup { get; set; }
        public int? CategoryId { get; set; }
        public virtual ECategory Category { get; set; }
        public int? BranchId { get; set; }
        public virtual EBranch Branch { get; set; }
        public int MaritialStatus { get; set; }
        public string BloodGroup { get; set; }
        public int GenderId { get; set; }
        public string PermanentAddress { get; set; }
        public string TemporaryAddress { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// Always stored as an AD date; in BS mode the screen converts the typed BS text before
        /// saving it.
        /// </summary>
        public DateTime? DateOfJoin { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public TimeSpan? MaxWorkingHour { get; set; }
        public TimeSpan? AllowedLateArrival { get; set; }
        public TimeSpan? AllowedEarlyDeparture { get; set; }
        public TimeSpan? HalfDayWorkingHour { get; set; }
        public TimeSpan? PresentMarkingDuration { get; set; }
        /// <summary>
        /// Unlike the nullable limits above, these overtime spans are not nullable, so a new
        /// employee carries TimeSpan.Zero until they are set.
        /// </summary>
        public TimeSpan MaximumAllowedOverTime { get; set; }
        public TimeSpan MinimumHourForOvertime { get; set; }
        public TimeSpan FixedOverTimeLength { get; set; }
        public bool AllowOverTime { get; set; }
        public bool AllowBreakTime { get; set; }
        public bool HalfDayMarking { get; set; }
        public bool EnableFixedOvertimeOnHoliday { get; set; }
        public int? ShiftTypeId { get; set; }
        /// <summary>
        /// The screen saves 0 for a single weekly off day; picking index 1 in WeeklyOffCmb saves a
        /// list of off days instead.
        /// </summary>
        public int? WOTypeId { get; set; }
        /// <summary>
        /// Punch mode flags; an employee saved from the screen or loaded by upload gets TwoPunch
        /// set to true.
        /// </summary>
        public bool NoPunch { get; set; }
        public bool singelPunch { get; set; }
        public bool TwoPunch { get; set; }
        public bool fourPunch { get; set; }
        public bool MultiplePunch { get; set; }
    }
}
