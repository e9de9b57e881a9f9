namespace Pelvavio.AttendanceManagement.Dekstop.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources by this type's full name, so the matching resource file must keep the
        /// same class name and namespace.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate));
        
        /// <summary>
        /// Undoes the initial schema and deletes every row in these tables. Foreign keys must go
        /// first, because SQL Server refuses to drop a table that a constraint still references.
        /// Once the links are gone, the order of the table drops no longer matters.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.EUserSetups", "UserTypeId", "dbo.EUserTypes");
            DropForeignKey("dbo.EManualPunches", "EmployeeId", "dbo.EEmployees");
            DropForeignKey("dbo.ELeaveApplications", "LeaveMasterId", "dbo.ELeaveMasters");
            DropForeignKey("dbo.ELeaveApplications", "EmployeeId", "dbo.EEmployees");
            DropForeignKey("dbo.EHolidayEmployees", "HolidayId", "dbo.EHolidays");
            DropForeignKey("dbo.EHolidayEmployees", "EmployeeId", "dbo.EEmployees");
            DropForeignKey("dbo.EHolidayDepartments", "HolidayId", "dbo.EHolidays");
            DropForeignKey("dbo.EHolidayDepartments", "DepartmentId", "dbo.EDepartments");
            DropForeignKey("dbo.EEmployeeWOLists", "EmployeeId", "dbo.EEmployees");
            DropForeignKey("dbo.EEmployeeShitLists", "ShiftId", "dbo.EShifts");
            DropForeignKey("dbo.EEmployeeShitLists", "EmployeeId", "dbo.EEmployees");
            DropForeignKey("dbo.EAccruals", "LeaveMasterId", "dbo.ELeaveMasters");
            DropForeignKey("dbo.EAccruals", "EmployeeId", "dbo.EEmployees");
            DropForeignKey("dbo.EEmployees", "GradeGroupId", "dbo.EGradeGroups");
            DropForeignKey("dbo.EGradeGroups", "SectionId", "dbo.ESections");
            DropForeignKey("dbo.ESections", "DepartmentId", "dbo.EDepartments");
            DropForeignKey("dbo.EDepartments", "CompanyId", "dbo.ECompanies");
            DropForeignKey("dbo.EEmployees", "CategoryId", "dbo.ECategories");
            DropForeignKey("dbo.EEmployees", "BranchId", "dbo.EBranches");
            // The indexes on the former foreign-key columns are dropped before their tables,
            // matching the order Entity Framework expects.
            DropIndex("dbo.EUserSetups", new[] { "UserTypeId" });
            DropIndex("dbo.EManualPunches", new[] { "EmployeeId" });
            DropIndex("dbo.ELeaveApplications", new[] { "LeaveMasterId" });
            DropIndex("dbo.ELeaveApplications", new[] { "EmployeeId" });
            DropIndex("dbo.EHolidayEmployees", new[] { "EmployeeId" });
            DropIndex("dbo.EHolidayEmployees", new[] { "HolidayId" });
            DropIndex("dbo.EHolidayDepartments", new[] { "DepartmentId" });
            DropIndex("dbo.EHolidayDepartments", new[] { "HolidayId" });
            DropIndex("dbo.EEmployeeWOLists", new[] { "EmployeeId" });
            DropIndex("dbo.EEmployeeShitLists", new[] { "EmployeeId" });
            DropIndex("dbo.EEmployeeShitLists", new[] { "ShiftId" });
            DropIndex("dbo.EDepartments", new[] { "CompanyId" });
            DropIndex("dbo.ESections", new[] { "DepartmentId" });
            DropIndex("dbo.EGradeGroups", new[] { "SectionId" });
            DropIndex("dbo.EEmployees", new[] { "CategoryId" });
            DropIndex("dbo.EEmployees", new[] { "BranchId" });
            DropIndex("dbo.EEmployees", new[] { "GradeGroupId" });
            DropIndex("dbo.EAccruals", new[] { "LeaveMasterId" });
            DropIndex("dbo.EAccruals", new[] { "EmployeeId" });
            DropTable("dbo.EUserTypes");
            DropTable("dbo.EUserSetups");
            DropTable("dbo.EUserGroupMenuRights");
            DropTable("dbo.Emenus");
            DropTable("dbo.EManualPunches");
            DropTable("dbo.EleaveApplicationLogs");
            DropTable("dbo.ELeaveApplications");
            DropTable("dbo.EHolidayEmployees");
            DropTable("dbo.EHolidayDepartments");
            DropTable("dbo.EHolidays");
            DropTable("dbo.EGLogDatas");
            DropTable("dbo.EEmployeeWOLists");
            DropTable("dbo.EShifts");
            DropTable("dbo.EEmployeeShitLists");
            DropTable("dbo.EDevices");
            DropTable("dbo.EDealers");
            DropTable("dbo.EDateTables");
            DropTable("dbo.EConfiguratioins");
            DropTable("dbo.EBanks");
            DropTable("dbo.ELeaveMasters");
            DropTable("dbo.ECompanies");
            DropTable("dbo.EDepartments");
            DropTable("dbo.ESections");
            DropTable("dbo.EGradeGroups");
            DropTable("dbo.ECategories");
            DropTable("dbo.EBranches");
            DropTable("dbo.EEmployees");
            DropTable("dbo.EAccruals");
        }
        
        string IMigrationMetadata.Id
        {
            // Entity Framework stores this Id in the migration history table and sorts migrations
            // by its timestamp prefix. Changing it makes an already applied database treat this
            // migration as new.
            get { return "201612161022501_InitialCreate"; }
        }
        
        string IMigrationMetadata.Source
        {
            // There is no model before the first migration, so there is no source snapshot.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // The stored model snapshot after this migration. Entity Framework compares it with
            // the current model to decide whether changes are pending.
            get { return Resources.GetString("Target"); }
        }
    }
}
