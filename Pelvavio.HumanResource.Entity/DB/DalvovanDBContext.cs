/*
 * Exposes one Entity Framework set per table for the HR, attendance and payroll entities. The
 * tests open a short-lived context in a using block for each check, so rows pass between services
 * and tests only through the database. Navigations on the entities are virtual, so related rows
 * load on first access, but only while the context that read them is still open.
 */
using System.Data.Entity;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Entity.PayRoll;

namespace Pelvavio.DB
{
    /// <summary>
    /// The application's database. Lazy loading stays on: the services walk navigation properties
    /// after ToList() without Include. It uses the connection string named "DalvovanDBContext" in the
    /// configuration file.
    /// </summary>
    public class DalvovanDBContext : DbContext
    {
        public DbSet<EAccrual> Accrual { get; set; }
        public DbSet<EBank> Bank { get; set; }
        public DbSet<EBranch> Branch { get; set; }
        public DbSet<ECategory> Category { get; set; }
        public DbSet<ECompany> Company { get; set; }
        /// <summary>
        /// Hides DbContext.Configuration; the context settings stay reachable as base.Configuration.
        /// </summary>
        public new DbSet<EConfiguratioin> Configuration { get; set; }
        /// <summary>
        /// The start test expects 36525 rows here after the first run, and AD to BS conversion is
        /// tested through SDateTable.
        /// </summary>
        public DbSet<EDateTable> DateTable { get; set; }
        public DbSet<EDepartment> Department { get; set; }
        public DbSet<EDevice> Device { get; set; }
        public DbSet<EEmployee> Employee { get; set; }
        /// <summary>
        /// Shift rows per employee; the tests read ShiftId and AfterDays in Id order to get the
        /// saved rotation.
        /// </summary>
        public DbSet<EEmployeeShitList> EmployeeShitList { get; set; }
        /// <summary>
        /// Weekly-off rows per employee; the tests read the OffDayId of rows with AfterDays 0, in
        /// Id order.
        /// </summary>
        public DbSet<EEmployeeWOList> EmployeeWOList { get; set; }
        public DbSet<FingerPrint> FingerPrint { get; set; }
        public DbSet<EGLogData> GLogData { get; set; }
        public DbSet<EGradeGroup> GradeGroup { get; set; }
        public DbSet<EHoliday> Holiday { get; set; }
        public DbSet<EHolidayEmployee> HolidayEmployee { get; set; }
        public DbSet<ELeaveApplication> LeaveApplication { get; set; }
        public DbSet<EleaveApplicationLog> leaveApplicationLog { get; set; }
        public DbSet<ELeaveMaster> LeaveMaster { get; set; }
        public DbSet<EManualPunch> ManualPunch { get; set; }
        public DbSet<EOfficeOut> OfficeInOut { get; set; }
        /// <summary>
        /// Each row names a bank by BankId, and SBank refuses to remove a bank while any row here
        /// points at it.
        /// </summary>
        public DbSet<EPayRollSetup> PayRollSetup { get; set; }
        public DbSet<EPayRollAdditionalAllowance> PayrollAddtionalAllowance { get; set; }
        public DbSet<ERoster> Roster { get; set; }
        public DbSet<ESMSConfiguration> SMSConfiguration { get; set; }
        public DbSet<ESMSCredential> SMSCredential { get; set; }
        public DbSet<ESection> Section { get; set; }
        public DbSet<EShift> Shift { get; set; }
        /// <summary>
        /// The first start seeds 22 rows here.
        /// </summary>
        public DbSet<EUserGroupMenuRight> UserGroupMenuRight { get; set; }
        public DbSet<EUserType> UserType { get; set; }
        public DbSet<EUserSetup> Usersetup { get; set; }
        public DbSet<EWeeklyRoster> WeeklyRoster { get; set; }
    }
}
