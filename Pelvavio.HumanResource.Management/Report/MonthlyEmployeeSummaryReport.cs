/*
 * Models one employee's attendance for one work date, with planned and punched times held as
 * "hh:mm" strings and every hour column computed on each read. Standard measures the planned shift
 * and Actual measures punched time less any deductible break. Absent is derived from Actual, and
 * Ot, LateIn, EarlyIn, EarlyOut, LateOut and Remark all consult Absent, so one read can rerun
 * Actual several times. Reading Actual may set ExceedBreakTime and reading Standard may set
 * RoundTheClock, so those fields depend on which getters have already run. The subclasses add
 * department, section or day name fields, and the last two view models are plain data holders.
 */
using System;
using Pelvavio.Globals.Conversion;

namespace Pelvavio.HumanResource.Management.Report
{
    /// <summary>
    /// A value of "00:00" in the time strings marks a missing punch or an unplanned shift, and the
    /// getters test for it by exact string match.
    /// </summary>
    public class AttendanceReportDetailViewModel
    {
        public int EmployeeId { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        public int EmployeeDeviceCode { get; set; }
        public string MobileNo { get; set; }
        public string WorkDate { get; set; }
        public string ShiftName { get; set; }
        public string PlannedTimeIn { get; set; }
        public string PlannedBreakOut { get; set; }
        public string PlannedTimeOut { get; set; }
        public bool IsManualPunch { get; set; }
        public string ActualTimeIn { get; set; }
        public string PlannedBreakHour { get; set; }
        public string BreakOut { get; set; }
        public string BreakIn { get; set; }
        public string ActualTimeOut { get; set; }
        /// <summary>
        /// Grace periods taken off before a late arrival or early departure is reported, so
        /// lateness within the grace reports 00:00.
        /// </summary>
        public TimeSpan AllowedLateArrival { get; set; }
        public TimeSpan AllowedEarlyDeparture { get; set; }
        /// <summary>
        /// Overtime bounds used by Ot; a zero value switches that bound off rather than forcing
        /// overtime to zero.
        /// </summary>
        public TimeSpan MaximumAllowedOverTime { get; set; }
        public TimeSpan MinimumHourForOvertime { get; set; }
        public bool AllowOverTime { get; set; }
        public int ShiftId { get; set; }
        public int ShiftTypeId { get; set; }
        /// <summary>
        /// Planned shift length from PlannedTimeIn to PlannedTimeOut via getShiftHours, so 22:00 to
        /// 06:00 wraps midnight to 08:00 and sets RoundTheClock.
        /// </summary>
        public string Standard
        {
            get
            {
                var shiftStartTime = PlannedTimeIn.ToTimeSpan();
                var shiftEndTime = PlannedTimeOut.ToTimeSpan();
                return getShiftHours(shiftStartTime, shiftEndTime).ToString("hh\\:mm");
            }
        }
        public string Normal { get; set; }
        /// <summary>
        /// Returns 00:00 for absent, single-punch or no-punch days and when overtime is not
        /// allowed; otherwise overtime is the time Actual exceeds Standard, clipped by the minimum
        /// and maximum bounds.
        /// </summary>
        public string Ot
        {
            get
            {
                if (Absent == "Yes" || SinglePunch == true || NoPunch == true)
                    return "00:00";
                if (AllowOverTime != true)
                    return "00:00";
                else
                {
                    var stand = Standard.ToTimeSpan();
                    var shiftActual = Actual.ToTimeSpan();
                    if (stand < shiftActual)
                    {
                        // stand minus shiftActual is negative here, but the custom hh\:mm format
                        // prints no sign, so the string carries the size of the excess: Standard
                        // 08:00 and Actual 09:30 give 01:30.
                        var ot = stand - shiftActual;
                        // The bounds are checked against the hh:mm text converted back, so the
                        // sign and seconds are already gone; with a 00:30 minimum an excess of
                        // 00:20 reports 00:00, and with a 02:00 maximum an excess of 03:15 reports
                        // 02:00.
                        if (ot.ToString("hh\\:mm").ToTimeSpan() < MinimumHourForOvertime && MinimumHourForOvertime != new TimeSpan(0, 0, 0))
                            return "00:00";
                        else if (ot.ToString("hh\\:mm").ToTimeSpan() > MaximumAllowedOverTime && MaximumAllowedOverTime != new TimeSpan(0, 0, 0))
                            return MaximumAllowedOverTime.ToString("hh\\:mm");
                        else
                        {
                            return ot.ToString("hh\\:mm");
                        }
                    }
                    else
                    {
                        // When actual time does not exceed the shift, only a holiday with fixed
                        // overtime enabled yields overtime, and it is the fixed length whatever
                        // the hours worked.
                        if(Holiday == "Yes")
                        {
                            if (EnableFixedOvertimeOnHoliday)
                            {
                                return FixedOverTimeLength.ToString("hh\\:mm");
                            }
                        }
                        return "00:00";
                    }
                }
            }
        }
        /// <summary>
        /// Worked time is last punch minus first punch, less a break deduction on four-punch days;
        /// a missing out-punch or a single or no punch gives 00:00.
        /// </summary>
        public string Actual
        {
            get
            {
                var firstPunchIn = ActualTimeIn.ToTimeSpan();
                var lastPunchOut = ActualTimeOut.ToTimeSpan();
                var breakTime = new TimeSpan(0, 0, 0);
                if (FourPunch == true)
                {
                    var breakIn = BreakIn ?? "00:00";
                    var breakOut = BreakOut ?? "00:00";
                    var plannedBreakHour = PlannedBreakHour ?? "00:00";
                    // Break length is BreakIn minus BreakOut; a null or 00:00 on either side
                    // counts as no break taken.
                    var breakDiff = TimeSpan.Parse(breakIn) - TimeSpan.Parse(breakOut);
                    if (breakIn == "00:00" || breakOut == "00:00")
                    {
                        breakDiff = TimeSpan.Parse("00:00");
                    }
                    var plannedBreakDeff = TimeSpan.Parse(plannedBreakHour);
                    // With EnableBreakTime only the overrun beyond a nonzero planned break is
                    // deducted: out 13:00, in 13:50, planned 00:30 deducts 00:20. Without it, any
                    // recorded break is deducted in full.
                    if (EnableBreakTime == true)
                    {
                        if (breakDiff > plannedBreakDeff && plannedBreakDeff != new TimeSpan(0, 0, 0))
                        {
                            breakTime = breakDiff - plannedBreakDeff;
                            // ExceedBreakTime is only ever set here, to "YES", and no getter
                            // clears it, so it keeps that value even after a later read deducts
                            // nothing.
                            ExceedBreakTime = "YES";
                        }
                    }
                    else
                    {
                        if (breakDiff != TimeSpan.Parse("00:00"))
                        {
                            breakTime = breakDiff;

                            ExceedBreakTime = "YES";
                        }
                    }
                }
                // Runs after the break logic, so ExceedBreakTime is still set even when the day
                // reports no worked time.
                if (SinglePunch == true || NoPunch == true || ActualTimeOut == "00:00")
                {
                    return "00:00";
                }
                else if (lastPunchOut > firstPunchIn)
                {
                    var shiftActualHours = new TimeSpan(lastPunchOut.Ticks - firstPunchIn.Ticks);
                    return (shiftActualHours - breakTime).ToString("hh\\:mm");
                }
                else if (lastPunchOut == firstPunchIn)
                {
                    var shiftActualHours = new TimeSpan(00, 00, 00);
                    return (shiftActualHours - breakTime).ToString("hh\\:mm");
                }
                else
                {
                    // Out before in means the punches straddle midnight: in 22:00, out 06:00 gives
                    // 24:00 - 22:00 + 06:00 = 08:00, and then the break is taken off.
                    var shiftActualHours = new TimeSpan(24, 00, 00);
                    return (shiftActualHours - firstPunchIn + lastPunchOut - breakTime).ToString("hh\\:mm");
                }
            }
        }
        public string OnLeave { get; set; }
        public string OnOfficeOut { get; set; }
        public string Holiday { get; set; }
        public string Weekend { get; set; }
        /// <summary>
        /// Yes only when Actual is exactly zero hours and zero minutes, which also covers
        /// single-punch, no-punch and missing out-punch days because Actual returns 00:00 for them.
        /// </summary>
        public string Absent
        {
            get
            {
                return Actual.ToTimeSpan().Hours == 0 ?
                    Actual.ToTimeSpan().Minutes == 0 ? "Yes" : "No"
                    : "No";
            }
        }
        public string LateIn
        {
            get
            {
                if (Absent == "Yes" || SinglePunch == true || NoPunch == true)
                    if (ActualTimeIn != "00:00" && ActualTimeIn.ToTimeSpan() > PlannedTimeIn.ToTimeSpan())
                        return (PlannedTimeIn.ToTimeSpan() - ActualTimeIn.ToTimeSpan()).ToString("hh\\:mm");
                    else return "00:00";
                else if (PlannedTimeIn == "00:00" && PlannedTimeOut == "00:00")
                {
                    // Both planned times at 00:00 means no shift is planned, so no lateness is
                    // measured.
                    return "00:00";
                }
                else if (ActualTimeIn.ToTimeSpan() > PlannedTimeIn.ToTimeSpan())
                {
                    // Lateness beyond the grace period: planned 09:00, actual 09:20 with
                    // AllowedLateArrival 00:10 reports 00:10.
                    var lateIn = ActualTimeIn.ToTimeSpan() - PlannedTimeIn.ToTimeSpan();
                    if (lateIn > AllowedLateArrival)
                    {
                        return (lateIn - AllowedLateArrival).ToString("hh\\:mm");
                    }
                    return "00:00";
                }
                else
                {
                    return "00:00";
                }
            }
        }
        public string EarlyIn
        {
            get
            {
                if (Absent == "Yes" || SinglePunch == true || NoPunch == true)
                    return "00:00";
                else if (PlannedTimeIn == "00:00" && PlannedTimeOut == "00:00")
                {
                    return "00:00";
                }
                //actualin - plannedin
                else if (PlannedTimeIn.ToTimeSpan() > ActualTimeIn.ToTimeSpan())
                {
                    // Arrival before plan; the negative difference prints unsigned, so planned
                    // 09:00 and actual 08:40 give 00:20, with no grace period applied.
                    return (ActualTimeIn.ToTimeSpan() - PlannedTimeIn.ToTimeSpan()).ToString("hh\\:mm");
                }
                else
                {
                    return "00:00";
                }
            }
        }
        public string EarlyOut
        {
            get
            {
                if (Absent == "Yes" || SinglePunch == true || NoPunch == true)
                    return "00:00";
                else if (PlannedTimeIn == "00:00" && PlannedTimeOut == "00:00")
                {
                    return "00:00";
                }
                //plannedout - actualout
                else if (PlannedTimeOut.ToTimeSpan() > ActualTimeOut.ToTimeSpan())
                {
                    // Planned 18:00, actual out 17:30 with AllowedEarlyDeparture 00:10 reports
                    // 00:20; comparisons use clock times only.
                    var earlyOut = PlannedTimeOut.ToTimeSpan() - ActualTimeOut.ToTimeSpan();
                    if (earlyOut > AllowedEarlyDeparture)
                    {
                        return (earlyOut - AllowedEarlyDeparture).ToString("hh\\:mm");
                    }
                    return "00:00";
                }
                else
                {
                    return "00:00";
                }
            }
        }
        public string LateOut
        {
            get
            {
                if (Absent == "Yes" || SinglePunch == true || NoPunch == true)
                    return "00:00";
                else if (PlannedTimeIn == "00:00" && PlannedTimeOut == "00:00")
                {
                    return "00:00";
                }
                //actualout - plannedout
                else if (PlannedTimeOut.ToTimeSpan() < ActualTimeOut.ToTimeSpan())
                {
                    // Staying past plan is reported in full with no grace: planned 18:00, out
                    // 18:45 gives 00:45.
                    return (ActualTimeOut.ToTimeSpan() - PlannedTimeOut.ToTimeSpan()).ToString("hh\\:mm");
                }
                else
                {
                    return "00:00";
                }
            }
        }
        /// <summary>
        /// Label chosen by first match: a single punch with an in-time is Present, an in-time
        /// without an out-time is Misc, a manual punch is Manual, then leave, holiday, weekend,
        /// office-out (shown by LeaveName), absent, and otherwise Present.
        /// </summary>
        public string Remark
        {
            get
            {
                if (SinglePunch == true)
                {
                    if (ActualTimeIn != "00:00")
                        return "Present";
                }

                if (ActualTimeOut == "00:00" && ActualTimeIn != "00:00")
                {
                    return "Misc";
                }
                else if (IsManualPunch == true)
                {
                    return "Manual";
                }

                return OnLeave == "Yes" ? "Leave" :
                    Holiday == "Yes" ? "Holiday" :
                    Weekend == "Yes" ? "Weekend" :
                    OnOfficeOut == "Yes" ? LeaveName :
                    Absent == "Yes" ? NoPunch == true ? "Present" : "Absent" : "Present";
            }
        }

        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public bool SinglePunch { get; set; }
        public bool NoPunch { get; set; }
        public bool TwoPunch { get; set; }
        public bool FourPunch { get; set; }
        public bool EnableBreakTime { get; set; }
        public string ExceedBreakTime { get; set; }
        public bool MultiplePunch { get; set; }
        /// <summary>
        /// Set only by getShiftHours for a shift that ends before it starts and never reset, so it
        /// shows whether Standard has been read for an overnight shift.
        /// </summary>
        public bool RoundTheClock { get; private set; }

        /// <summary>
        /// Length between two clock times, wrapping past midnight when the end is earlier; equal
        /// times give a zero-length shift, not 24 hours.
        /// </summary>
        private TimeSpan getShiftHours(TimeSpan shiftStartHour, TimeSpan shiftEndHour)
        {
            if (shiftEndHour > shiftStartHour)
            {
                return new TimeSpan(shiftEndHour.Ticks - shiftStartHour.Ticks);
            }
            else if (shiftEndHour == shiftStartHour)
            {
                return new TimeSpan(00, 00, 00);
            }
            else
            {
                RoundTheClock = true;
                var shiftActualHours = new TimeSpan(24, 00, 00);
                return shiftActualHours - shiftStartHour + shiftEndHour;
            }
        }

        public bool EnableFixedOvertimeOnHoliday { get; set; }
        public TimeSpan FixedOverTimeLength { get; set; }
        public string LeaveName { get; set; }
        public int WoTypeId { get; set; }
    }

    public class DepartmentWiseReport : AttendanceReportDetailViewModel
    {
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
    }

    public class SectionWiseReport : DepartmentWiseReport
    {
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
    }

    public class MonthlyWiseReport : AttendanceReportDetailViewModel
    {
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string DayName { get; set; }
    }

    /// <summary>
    /// Plain data row holding one PunchTime value for an employee on a work date, with no computed
    /// fields.
    /// </summary>
    public class MultipunchReportViewModel
    {
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string WorkDate { get; set; }
        public string PunchTime { get; set; }
        public string DayName { get; set; }
        public int EmployeeId { get; set; }
        public int EmployeeDeviceCode { get; set; }
    }

    /// <summary>
    /// Plain data row in which up to four in/out pairs, totals, OT and ST are stored as supplied
    /// strings rather than computed as in AttendanceReportDetailViewModel.
    /// </summary>
    public class DynamicShiftReportViewModel
    {
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string WorkDate { get; set; }
        public string PlannedHours { get; set; }
        public string PunchTime { get; set; }
        public string In1 { get; set; }
        public string Out1 { get; set; }
        public string In2 { get; set; }
        public string Out2 { get; set; }
        public string In3 { get; set; }
        public string Out3 { get; set; }
        public string In4 { get; set; }
        public string Out4 { get; set; }
        public string TotalHours { get; set; }
        public string OT { get; set; }
        public string ST { get; set; }
        public string Remarks { get; set; }
        public string DayName { get; set; }
        public int EmployeeId { get; set; }
        public int EmployeeDeviceCode { get; set; }
        public string OnLeave { get; set; }
        public string LeaveName { get; set; }
        public string Holiday { get; set; }
        public int ShiftTypeId { get; set; }
        public string Weekend { get; set; }
    }

    public class MonthlyEmployeeSummaryReport : AttendanceReportDetailViewModel
    {
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
    }
}
