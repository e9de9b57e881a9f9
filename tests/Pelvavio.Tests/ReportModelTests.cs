/*
 * Pins the derived properties of AttendanceReportDetailViewModel on rows built in memory, with no
 * database involved. It covers standard and actual hours, round-the-clock shifts, break deductions
 * for four-punch rows, late and early times net of allowances, overtime limits, and the precedence
 * among remark values. A time of "00:00" acts as a missing punch throughout. Flags set after
 * construction switch between these rules.
 */
using Pelvavio.HumanResource.Management.Report;
using System;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    /// <summary>The values every report row computes from its planned and actual "hh:mm" times.</summary>
    public class ReportModelTests
    {
        /// <summary>
        /// Builds a row from the four times; every other property keeps its default.
        /// </summary>
        static AttendanceReportDetailViewModel R(string plannedIn, string plannedOut, string actualIn, string actualOut)
        {
            return new AttendanceReportDetailViewModel { PlannedTimeIn = plannedIn, PlannedTimeOut = plannedOut, ActualTimeIn = actualIn, ActualTimeOut = actualOut };
        }

        [Fact]
        public void StandardAndActualCountTheHoursAcrossMidnight()
        {
            // 09:12 to 16:45 is 07:33. 22:00 to 06:00 wraps midnight, so Standard is 08:00 with
            // RoundTheClock True, and 21:50 to 06:10 gives 08:20. A missing out punch gives an
            // Actual of 00:00 and Absent Yes.
            var rows = new[] { R("09:00", "17:00", "09:12", "16:45"), R("22:00", "06:00", "21:50", "06:10"), R("00:00", "00:00", "09:00", "00:00"), R("09:00", "17:00", "09:00", "17:00") };
            // A single-punch row counts no actual hours and is absent even with both times
            // present.
            rows[3].SinglePunch = true;
            Assert.Equal(new[] { "08:00 False 07:33 No", "08:00 True 08:20 No", "00:00 False 00:00 Yes", "08:00 False 00:00 Yes" },
                rows.Select(r => string.Join(" ", r.Standard, r.RoundTheClock, r.Actual, r.Absent)));
        }

        [Fact]
        public void FourPunchActualDeductsTheBreak()
        {
            // Every row works 09:00 to 17:00 with a break out at 13:00 and one planned break hour;
            // only the break-in and EnableBreakTime vary.
            Func<string, bool, AttendanceReportDetailViewModel> row = (breakIn, enableBreakTime) =>
            {
                var r = R("09:00", "17:00", "09:00", "17:00");
                r.FourPunch = true;
                r.BreakOut = "13:00";
                r.BreakIn = breakIn;
                r.PlannedBreakHour = "01:00";
                r.EnableBreakTime = enableBreakTime;
                return r;
            };
            // With break time enabled, only the break beyond the planned hour is deducted: 13:00
            // to 14:30 is 1:30, so 30 minutes come off for 07:30, flagged YES, and a 45-minute
            // break costs nothing. Disabled, the whole 1:30 comes off for 06:30, still flagged. A
            // break-in of 00:00 or null deducts nothing.
            var rows = new[] { row("14:30", true), row("13:45", true), row("14:30", false), row("00:00", false), row(null, false) };
            Assert.Equal(new[] { "07:30 YES", "08:00 ", "06:30 YES", "08:00 ", "08:00 " }, rows.Select(r => r.Actual + " " + r.ExceedBreakTime));
        }

        [Fact]
        public void LateAndEarlyTimesLeaveOutTheAllowances()
        {
            // Allowances are 5 minutes late and 10 early. 09:12 is 7 minutes late and 16:45 is 5
            // minutes early out, while 09:04 and 16:55 fall inside the allowances. 17:20 is 20
            // minutes late out and 08:50 is 10 minutes early in. The row without an out punch
            // reports its full 30 minutes late, and the row with no planned times reports nothing.
            var rows = new[] { R("09:00", "17:00", "09:12", "16:45"), R("09:00", "17:00", "09:04", "17:20"), R("09:00", "17:00", "08:50", "16:55"), R("09:00", "17:00", "09:30", "00:00"), R("00:00", "00:00", "09:00", "17:00") };
            foreach (var r in rows)
            {
                r.AllowedLateArrival = TimeSpan.FromMinutes(5);
                r.AllowedEarlyDeparture = TimeSpan.FromMinutes(10);
            }
            Assert.Equal(new[] { "00:07 00:00 00:05 00:00", "00:00 00:00 00:00 00:20", "00:00 00:10 00:00 00:00", "00:30 00:00 00:00 00:00", "00:00 00:00 00:00 00:00" },
                rows.Select(r => string.Join(" ", r.LateIn, r.EarlyIn, r.EarlyOut, r.LateOut)));
        }

        [Fact]
        public void OvertimeKeepsWithinTheEmployeeLimits()
        {
            // Every row is planned 09:00 to 17:00 and punches in at 08:30 with overtime allowed;
            // set changes one limit.
            Func<string, Action<AttendanceReportDetailViewModel>, string> ot = (actualOut, set) =>
            {
                var r = R("09:00", "17:00", "08:30", actualOut);
                r.AllowOverTime = true;
                set(r);
                return r.Ot;
            };
            // 08:30 to 18:00 against 09:00 to 17:00 is 30 minutes early plus an hour late, 01:30
            // of overtime. It is 00:00 when overtime is off or below a 2-hour minimum, and is
            // capped at a 1-hour maximum. On a holiday with fixed overtime an out punch earns the
            // fixed 4 hours, but a missing out punch earns none.
            Assert.Equal(new[] { "01:30", "00:00", "00:00", "01:00", "04:00", "00:00" }, new[] {
                ot("18:00", r => { }),
                ot("18:00", r => r.AllowOverTime = false),
                ot("18:00", r => r.MinimumHourForOvertime = TimeSpan.FromHours(2)),
                ot("18:00", r => r.MaximumAllowedOverTime = TimeSpan.FromHours(1)),
                ot("12:00", r => { r.Holiday = "Yes"; r.EnableFixedOvertimeOnHoliday = true; r.FixedOverTimeLength = TimeSpan.FromHours(4); }),
                ot("00:00", r => { r.Holiday = "Yes"; r.EnableFixedOvertimeOnHoliday = true; r.FixedOverTimeLength = TimeSpan.FromHours(4); }) });
        }

        [Fact]
        public void RemarkNamesTheDayInOrderOfPrecedence()
        {
            var rows = new[]
            {
                R("09:00", "17:00", "09:00", "00:00"), R("09:00", "17:00", "09:00", "00:00"), R("09:00", "17:00", "09:00", "17:00"),
                R("09:00", "17:00", "00:00", "00:00"), R("00:00", "00:00", "00:00", "00:00"), R("00:00", "00:00", "00:00", "00:00"),
                R("07:00", "15:00", "07:00", "15:00"), R("09:00", "17:00", "00:00", "00:00"), R("09:00", "17:00", "00:00", "00:00"), R("09:00", "17:00", "09:10", "17:00")
            };
            rows[0].SinglePunch = true;
            rows[2].IsManualPunch = true;
            rows[3].OnLeave = rows[3].Holiday = "Yes";
            rows[4].Holiday = rows[4].Weekend = "Yes";
            rows[5].Weekend = "Yes";
            rows[6].OnOfficeOut = "Yes";
            rows[6].LeaveName = "[OO] Bank visit";
            rows[7].NoPunch = true;
            // Leave beats holiday and holiday beats weekend, and an office-out row shows its leave
            // name. A manual punch gives Manual, and a missing out punch gives Misc unless the row
            // is single-punch. With no punches, NoPunch gives Present and otherwise the row is
            // Absent.
            Assert.Equal(new[] { "Present", "Misc", "Manual", "Leave", "Holiday", "Weekend", "[OO] Bank visit", "Present", "Absent", "Present" }, rows.Select(r => r.Remark));
        }
    }
}
