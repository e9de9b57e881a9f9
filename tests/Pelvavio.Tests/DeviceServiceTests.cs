/*
 * Checks the device-side services against a database: device and fingerprint add, update, list and
 * remove, and the punch-log (EGLogData) rules. For the punch log it covers replacing an identical
 * punch, skipping punches that already exist during a bulk add, removing duplicates in a time
 * window, soft delete with recovery, and range deletion. Each test seeds rows through a service or
 * directly through AddLogs, then reads the stored rows back to check which ones survive and in
 * what order. Most calls build a new service instance, so the checks do not depend on one
 * instance's state.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Device.Management;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    public class DeviceServiceTests : DatabaseTest
    {
        /// <summary>
        /// Fixed base time of 08:00. Tests shift it by hours and seconds, so the "HH" format shows
        /// 08 for T and 17 for T.AddHours(9).
        /// </summary>
        static readonly DateTime T = new DateTime(2024, 1, 5, 8, 0, 0);

        static EGLogData Punch(int enroll, DateTime time, int mode = 1)
        {
            return new EGLogData { EnrollId = enroll, DateTime = time, VerifyMode = mode };
        }

        /// <summary>
        /// Saves after every row, so rows are stored one at a time in argument order; the tests
        /// that index stored ids by position (before[0], before[1]…) rely on that order.
        /// </summary>
        static void AddLogs(params EGLogData[] rows)
        {
            using (var db = new DalvovanDBContext())
            {
                foreach (var row in rows)
                {
                    db.GLogData.Add(row);
                    db.SaveChanges();
                }
            }
        }

        [Fact]
        public void DeviceAddUpdateListRemove()
        {
            // Two devices are added so that removing a leaves exactly b in the list.
            var a = new SDevice().Add(new EDevice());
            var b = new SDevice().Add(new EDevice()).Data;
            Assert.Equal(ResultStatus.Success, a.Status);
            Assert.Equal(ResultStatus.Success, new SDevice().Update(new EDevice { Id = b.Id }).Status);
            Assert.Equal(ResultStatus.Success, new SDevice().Remove(new EDevice { Id = a.Data.Id }).Status);
            Assert.Equal(new[] { b.Id }, new SDevice().List().Data.Select(x => x.Id).ToList());
        }

        [Fact]
        public void FingerPrintAddUpdateRemove()
        {
            var service = new SFingerPrint();
            var fp = service.Add(new FingerPrint { Name = "Ram", AttPIN = 7, Machine = "M1" }).Data;
            new SFingerPrint().Update(new FingerPrint { Id = fp.Id, Name = "Hari", AttPIN = 8, Machine = "M1" });
            var stored = new SFingerPrint().List().Data.Single();
            Assert.Equal("Hari", stored.Name);
            Assert.Equal(8, stored.AttPIN);
            new SFingerPrint().Remove(new FingerPrint { Id = fp.Id });
            Assert.Empty(new SFingerPrint().List().Data);
        }

        [Fact]
        public void FingerPrintAddRangeReplacesOnlyTheFirstModelsMachine()
        {
            var service = new SFingerPrint();
            service.Add(new FingerPrint { Name = "old1", Machine = "A" });
            service.Add(new FingerPrint { Name = "old2", Machine = "A" });
            service.Add(new FingerPrint { Name = "keep", Machine = "B" });
            // The first new model's machine is A, so old1A and old2A are replaced by new1A and
            // keepB stays. new2C is added without its machine C being cleared, giving keepB,
            // new1A, new2C.
            var result = new SFingerPrint().AddRange(new List<FingerPrint>
            {
                new FingerPrint { Name = "new1", Machine = "A" },
                new FingerPrint { Name = "new2", Machine = "C" }
            });
            Assert.Equal(ResultStatus.Success, result.Status);
            var names = new SFingerPrint().List().Data.OrderBy(x => x.Name).Select(x => x.Name + x.Machine).ToList();
            Assert.Equal(new[] { "keepB", "new1A", "new2C" }, names);
        }

        [Fact]
        public void GLogAddReplacesAnIdenticalPunch()
        {
            // Enroll 1 at T is added with mode 1, then mode 2, then mode 1 again. The third
            // matches the first on employee, time and mode and replaces it, so the stored modes
            // read 2 then 1 and the returned Data is that second stored row.
            new SGLogData().Add(Punch(1, T));
            new SGLogData().Add(Punch(1, T, 2));
            var again = new SGLogData().Add(Punch(1, T));
            Assert.Equal(ResultStatus.Success, again.Status);
            var logs = Logs();
            Assert.Equal(new[] { 2, 1 }, logs.Select(x => x.VerifyMode));
            Assert.Equal(again.Data.Id, logs[1].Id);
        }

        [Fact]
        public void GLogAddRangeSkipsAPunchWhoseEmployeeAndTimeExist()
        {
            // Only (1, 08:00) exists beforehand. (1, T, mode 2) is skipped because employee and
            // time match whatever the mode, and (2, T) is added. (1, 17:00, 1) is added, but (1,
            // 17:00, 2) is skipped, so rows added earlier in the same batch count as existing.
            AddLogs(Punch(1, T));
            new SGLogData().AddRange(new List<EGLogData> { Punch(1, T, 2), Punch(2, T), Punch(1, T.AddHours(9)), Punch(1, T.AddHours(9), 2) });
            Assert.Equal(new[] { "1 08 1", "2 08 1", "1 17 1" }, Logs().Select(x => x.EnrollId + " " + x.DateTime.ToString("HH") + " " + x.VerifyMode));
        }

        [Fact]
        public void GLogRemoveDuplicateKeepsTheLowestIdWithinFromExclusiveToInclusive()
        {
            DateTime to = T.AddHours(9);
            // Rows 0–1 at T are kept because From is exclusive. Of rows 2–3 at T+1min, row 3 goes
            // even though its mode differs. Row 4 is another employee and stays, row 6 goes as a
            // duplicate of row 5 at To (inclusive), and rows 7–8 lie after To and both stay.
            AddLogs(Punch(1, T), Punch(1, T), Punch(1, T.AddMinutes(1)), Punch(1, T.AddMinutes(1), 2), Punch(2, T.AddMinutes(1)),
                Punch(1, to), Punch(1, to), Punch(1, to.AddSeconds(1)), Punch(1, to.AddSeconds(1)));
            var before = Logs().Select(x => x.Id).ToList();
            Assert.True(new SGLogData().RemoveDuplicate(T, to).Data);
            Assert.Equal(new[] { before[0], before[1], before[2], before[4], before[5], before[7], before[8] }, Logs().Select(x => x.Id));
        }

        [Fact]
        public void GLogRemoveIsSoftAndRecoverUndoesIt()
        {
            AddLogs(Punch(1, T));
            int id = Logs()[0].Id;
            // Remove only flags IsDelete, so the row is still read back.
            Assert.Equal(ResultStatus.Success, new SGLogData().Remove(new EGLogData { Id = id }).Status);
            Assert.True(Logs().Single().IsDelete);
            Assert.Equal(ResultStatus.Success, new SGLogData().Recover(new EGLogData { Id = id }).Status);
            Assert.False(Logs().Single().IsDelete);
        }

        [Fact]
        public void GLogRemoveGlogsDeletesTheRange()
        {
            DateTime to = T.AddHours(9);
            // Row 2 (employee 2 at To) is soft-deleted first. RemoveGlogs then removes T+1s and
            // that already-flagged row at To, keeping T (From exclusive) and To+1s (outside the
            // range).
            AddLogs(Punch(1, T), Punch(1, T.AddSeconds(1)), Punch(2, to), Punch(1, to.AddSeconds(1)));
            new SGLogData().Remove(new EGLogData { Id = Logs()[2].Id });
            new SGLogData().RemoveGlogs(T, to);
            Assert.Equal(new[] { T, to.AddSeconds(1) }, Logs().Select(x => x.DateTime));
        }
    }
}
