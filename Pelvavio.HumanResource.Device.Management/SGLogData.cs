/*
 * Stores log entries and keeps duplicates out in three ways. A single add replaces rows that match
 * on enroll id, time and verify mode. A bulk add skips entries whose enroll id and time already
 * exist. A range clean-up keeps only the lowest-Id row for each enroll id and time. Remove and
 * Recover toggle an IsDelete flag through Update, while RemoveGlogs deletes rows outright.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pelvavio.HumanResource.Device.Management
{
    public class SGLogData : IBaseService<EGLogData>
    {
        public DalvovanDBContext db;
        public SGLogData()
        {
            db = new DalvovanDBContext();
        }

        public ServiceResult<IQueryable<EGLogData>> List()
        {
            return new ServiceResult<IQueryable<EGLogData>>()
            {
                Data = db.GLogData,
                Status = ResultStatus.Success
            };
        }


        public ServiceResult<EGLogData> Add(EGLogData model)
        {

            // Rows equal on EnrollId, DateTime and VerifyMode are marked for removal and the new
            // row is added, and the single SaveChanges below commits both together.
            var copies = db.GLogData.Where(x => x.EnrollId == model.EnrollId
                                                && x.DateTime == model.DateTime
                                                && x.VerifyMode == model.VerifyMode
                                                ).ToList();

            foreach (var item in copies)
            {
                db.GLogData.Remove(item);
            }

            model = db.GLogData.Add(model);
            db.SaveChanges();

            return new ServiceResult<EGLogData>()
            {
                Data = model,
                Message = "Added Successfully.",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<EGLogData> AddRange(List<EGLogData> data)
        {

            foreach (var item in data)
            {
                // Only DateTime and EnrollId are compared here. Because each added item is saved
                // at once, a second entry with the same pair later in the same batch is found and
                // skipped.
                var existing = db.GLogData.Where(x => x.DateTime == item.DateTime && x.EnrollId == item.EnrollId).ToList();
                if ( existing != null && existing.Count >0)
                {
                    continue;
                }
                db.GLogData.Add(item);
                db.SaveChanges();
            }

            // The result carries no data, and its status is whatever ServiceResult sets by
            // default.
            return new ServiceResult<EGLogData>();
        }

        public ServiceResult<bool> RemoveDuplicate(DateTime fromDate,DateTime todate)
        {

            // The window excludes fromDate and includes todate.
            var logs = db.GLogData.Where(x => x.DateTime > fromDate && x.DateTime <= todate).ToList();

            // Rows are grouped by EnrollId and DateTime, and the lowest Id in each group is kept.
            // For example, if Ids 5, 9 and 12 share a key, 9 and 12 are removed.
            var dupes = logs.GroupBy(x => new { x.EnrollId,x.DateTime }).SelectMany(x => x.OrderBy(y => y.Id).Skip(1)).ToList();

            foreach (var item in dupes)
            {
                db.GLogData.Remove(item);
                db.SaveChanges();
            }

            return new ServiceResult<bool>()
            {
                Data=true
            };
        }

        public ServiceResult<EGLogData> Update(EGLogData model)
        {
            db.Entry(model).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return new ServiceResult<EGLogData>()
            {
                Data = model,
                Message = "Updated Successfully",
                Status = ResultStatus.Success
            };
        }

        public ServiceResult<int> Remove(EGLogData model)
        {
            var result = db.GLogData.Find(model.Id);
            // This is a soft delete: the row stays, only IsDelete is set, and the returned status
            // is taken from Update.
            result.IsDelete = true;
            var up = Update(result);
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Removed Successfully",
                Status = up.Status
            };
        }

        public ServiceResult<int> Recover(EGLogData model)
        {
            var result = db.GLogData.Find(model.Id);
            result.IsDelete = false;
            var up = Update(result);
            return new ServiceResult<int>()
            {
                Data = 1,
                Message = "Recovered Successfully",
                Status = up.Status
            };
        }

        public void RemoveGlogs(DateTime fromdate,DateTime todate)
        {
            // Unlike Remove, this deletes the rows from the table, and it uses the same window as
            // RemoveDuplicate.
            var data = db.GLogData.Where(x => x.DateTime > fromdate && x.DateTime <= todate).ToList();
            foreach (var item in data)
            {
                db.GLogData.Remove(item);
                db.SaveChanges();
            }
        }
    }
}
