/*
 * Shift definition with start and end times, a lunch window with its duration and deduction, and
 * total ShiftHours, all held as TimeSpans; employees reach it through EEmployeeShitList.ShiftId.
 */
using System;

namespace Pelvavio.HumanResource.Entity
{
    public class EShift
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public TimeSpan LunchStartTime { get; set; }
        public TimeSpan LunchEndTime { get; set; }
        public TimeSpan LunchDuration { get; set; }
        public TimeSpan LunchDeduction { get; set; }
        public TimeSpan ShiftHours { get; set; }
        public string ShiftPosition { get; set; }
    }
}
