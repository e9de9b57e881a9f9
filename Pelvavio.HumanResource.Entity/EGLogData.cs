using System;

namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// One punch read from a device (Remark "Manual" for a manual punch).
    /// </summary>
    public class EGLogData
    {
        public int Id { get; set; }
        public int EnrollId { get; set; }
        public DateTime DateTime { get; set; }
        public int VerifyMode { get; set; }
        public string Remark { get; set; }
        public bool IsDelete { get; set; }
    }
}
