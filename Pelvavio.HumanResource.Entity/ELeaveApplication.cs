/*
 * Leave taken by one employee under one leave type between From and To, each link an id paired
 * with a lazily loaded navigation.
 */
using System;

namespace Pelvavio.HumanResource.Entity
{
    public class ELeaveApplication
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public virtual EEmployee Employee { get; set; }
        public int LeaveMasterId { get; set; }
        public virtual ELeaveMaster LeaveMaster { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
    }
}
