namespace Pelvavio.AttendanceManagement.Dekstop.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class InitialCreate : DbMigration
    {
        /// <summary>
        /// Each table gets an identity primary key, so the database assigns ID values.
        /// </summary>
        public override void Up()
        {
            // Only PayrollId, DeviceAttendanceId and the non-nullable columns must be supplied on
            // insert. The time(7) columns hold a time of day without a date, to 100 ns. The
            // decimal(18,2) column rounds to two places, so 7.333 is stored as 7.33.
            CreateTable(
                "dbo.DailyAttendance",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        PayrollId = c.String(nullable: false, maxLength: 10),
                        DeviceAttendanceId = c.String(nullable: false, maxLength: 50),
                        CheckinLat = c.Int(),
                        CheckinLong = c.String(maxLength: 20),
                        CheckinTime = c.Int(),
                        CheckoutLat = c.DateTime(),
                        CheckoutLong = c.Int(),
                        CheckoutTime = c.Int(nullable: false),
                        UpdatedBy = c.DateTime(),
                        UpdatedDateTime = c.Int(),
                        SyncCorrespondFlag = c.String(maxLength: 10),
                        EmployeeId = c.Int(),
                        FullName = c.String(maxLength: 1000),
                        Otflag = c.String(),
                        ShiftType = c.Boolean(nullable: false),
                        DepartmentCode = c.String(),
                        Lateallowed = c.Int(),
                        CheckInRemarks = c.String(),
                        CheckOutRemarks = c.String(),
                        DeviceId = c.String(),
                        DeviceName = c.String(),
                        ClockInDeviceRef = c.Time(precision: 7),
                        ClockOutDeviceRef = c.Time(precision: 7),
                        OriginalShiftCheckIn = c.Time(precision: 7),
                        OriginalShiftCheckOut = c.Boolean(nullable: false),
                        OriginalShitSplitCheckIn = c.Boolean(nullable: false),
                        IsProcessed = c.Time(precision: 7),
                        ProcessedDate = c.Time(precision: 7),
                        IsOfflineFlag = c.Time(precision: 7),
                        IsWeeklyOffFlag = c.Boolean(nullable: false),
                        IsDeviceEntryFlag = c.Time(nullable: false, precision: 7),
                        FullDayHour = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsForgotCheckoutFlag = c.Boolean(nullable: false),
                        IsLeave = c.Boolean(nullable: false),
                        IsHoliday = c.Boolean(nullable: false),
                        LeavationID = c.Boolean(nullable: false),
                        IsModified = c.Boolean(nullable: false),
                        TimeExcuseID = c.Int(),
                        TimeTransferID = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.DayType",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Code = c.String(maxLength: 10),
                        Name = c.String(maxLength: 50),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.Department",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Code = c.String(maxLength: 10),
                        Name = c.String(maxLength: 50),
                        ShortCode = c.String(maxLength: 4),
                    })
                .PrimaryKey(t => t.ID);
            
            // DayTypeID is a required string of up to 10 characters and has no foreign key, so the
            // database never checks it against the DayType table. SN is required and has no
            // default, so every insert must supply it.
            CreateTable(
                "dbo.DayTypeTran",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        DayTypeID = c.String(nullable: false, maxLength: 10),
                        Name = c.String(nullable: false, maxLength: 50),
                        ShortCode = c.String(maxLength: 4),
                        SN = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
        }
        
        /// <summary>
        /// Dropping the tables also deletes every row in them, so running Down erases all stored
        /// attendance and lookup data.
        /// </summary>
        public override void Down()
        {
            // Tables are dropped in the reverse order of Up. No foreign keys are declared, so no
            // constraint forces this order.
            DropTable("dbo.DayTypeTran");
            DropTable("dbo.Department");
            DropTable("dbo.DayType");
            DropTable("dbo.DailyAttendance");
        }
    }
}
