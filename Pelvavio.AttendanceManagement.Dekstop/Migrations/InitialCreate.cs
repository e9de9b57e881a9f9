namespace Pelvavio.AttendanceManagement.Dekstop.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources by this type's full name, so the matching resource file must keep the
        /// same class name and namespace.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialCreate));
        
        /// <summary>
        /// Creates the initial schema: the tables of this model, then the attendance, multi-company and
        /// shift-setup tables with their procedures. The migrator runs this when the database has not
        /// yet recorded this migration.
        /// </summary>
        public override void Up()
        {
            CreateTable(
                "dbo.EAccruals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeId = c.Int(nullable: false),
                        LeaveMasterId = c.Int(nullable: false),
                        OpeningBalance = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EEmployees", t => t.EmployeeId, cascadeDelete: true)
                .ForeignKey("dbo.ELeaveMasters", t => t.LeaveMasterId, cascadeDelete: true)
                .Index(t => t.EmployeeId)
                .Index(t => t.LeaveMasterId);
            
            CreateTable(
                "dbo.EEmployees",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                        DeviceCode = c.Int(nullable: false),
                        DesignationId = c.String(),
                        GradeGroupId = c.Int(),
                        CategoryId = c.Int(),
                        BranchId = c.Int(),
                        MaritialStatus = c.Int(nullable: false),
                        BloodGroup = c.String(),
                        GenderId = c.Int(nullable: false),
                        PermanentAddress = c.String(),
                        TemporaryAddress = c.String(),
                        Mobile = c.String(),
                        Email = c.String(),
                        ImageUrl = c.String(),
                        DateOfJoin = c.DateTime(),
                        DateOfBirth = c.DateTime(),
                        MaxWorkingHour = c.Time(precision: 7),
                        AllowedLateArrival = c.Time(precision: 7),
                        AllowedEarlyDeparture = c.Time(precision: 7),
                        HalfDayWorkingHour = c.Time(precision: 7),
                        PresentMarkingDuration = c.Time(precision: 7),
                        MaximumAllowedOverTime = c.Time(nullable: false, precision: 7),
                        MinimumHourForOvertime = c.Time(nullable: false, precision: 7),
                        FixedOverTimeLength = c.Time(nullable: false, precision: 7),
                        AllowOverTime = c.Boolean(nullable: false),
                        AllowBreakTime = c.Boolean(nullable: false),
                        HalfDayMarking = c.Boolean(nullable: false),
                        EnableFixedOvertimeOnHoliday = c.Boolean(nullable: false),
                        ShiftTypeId = c.Int(),
                        WOTypeId = c.Int(),
                        NoPunch = c.Boolean(nullable: false),
                        singelPunch = c.Boolean(nullable: false),
                        TwoPunch = c.Boolean(nullable: false),
                        fourPunch = c.Boolean(nullable: false),
                        MultiplePunch = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EBranches", t => t.BranchId)
                .ForeignKey("dbo.ECategories", t => t.CategoryId)
                .ForeignKey("dbo.EGradeGroups", t => t.GradeGroupId)
                .Index(t => t.GradeGroupId)
                .Index(t => t.CategoryId)
                .Index(t => t.BranchId);
            
            CreateTable(
                "dbo.EBranches",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.ECategories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EGradeGroups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                        Alias = c.String(),
                        SectionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ESections", t => t.SectionId, cascadeDelete: true)
                .Index(t => t.SectionId);
            
            CreateTable(
                "dbo.ESections",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                        Alias = c.String(),
                        DepartmentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EDepartments", t => t.DepartmentId, cascadeDelete: true)
                .Index(t => t.DepartmentId);
            
            CreateTable(
                "dbo.EDepartments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                        Alias = c.String(),
                        CompanyId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ECompanies", t => t.CompanyId, cascadeDelete: true)
                .Index(t => t.CompanyId);
            
            CreateTable(
                "dbo.ECompanies",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.ELeaveMasters",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                        WeeklyOffInclude = c.Boolean(nullable: false),
                        HolidayInclude = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EBanks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EConfiguratioins",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OperationDate = c.Int(nullable: false),
                        ComputerId = c.Int(nullable: false),
                        ProductKey = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EDateTables",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EngDate = c.DateTime(nullable: false),
                        NepDate = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EDevices",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EEmployeeShitLists",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeId = c.Int(nullable: false),
                        ShiftId = c.Int(nullable: false),
                        AfterDays = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EEmployees", t => t.EmployeeId, cascadeDelete: true)
                .ForeignKey("dbo.EShifts", t => t.ShiftId, cascadeDelete: true)
                .Index(t => t.EmployeeId)
                .Index(t => t.ShiftId);
            
            CreateTable(
                "dbo.EShifts",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(),
                        Name = c.String(),
                        StartTime = c.Time(nullable: false, precision: 7),
                        EndTime = c.Time(nullable: false, precision: 7),
                        LunchStartTime = c.Time(nullable: false, precision: 7),
                        LunchEndTime = c.Time(nullable: false, precision: 7),
                        LunchDuration = c.Time(nullable: false, precision: 7),
                        LunchDeduction = c.Time(nullable: false, precision: 7),
                        ShiftHours = c.Time(nullable: false, precision: 7),
                        ShiftPosition = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EEmployeeWOLists",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeId = c.Int(nullable: false),
                        OffDayId = c.Int(nullable: false),
                        AfterDays = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EEmployees", t => t.EmployeeId, cascadeDelete: true)
                .Index(t => t.EmployeeId);
            
            CreateTable(
                "dbo.EGLogDatas",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EnrollId = c.Int(nullable: false),
                        DateTime = c.DateTime(nullable: false),
                        VerifyMode = c.Int(nullable: false),
                        Remark = c.String(),
                        IsDelete = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EHolidays",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        BeginDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EHolidayEmployees",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        HolidayId = c.Int(nullable: false),
                        EmployeeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EEmployees", t => t.EmployeeId, cascadeDelete: true)
                .ForeignKey("dbo.EHolidays", t => t.HolidayId, cascadeDelete: true)
                .Index(t => t.HolidayId)
                .Index(t => t.EmployeeId);
            
            CreateTable(
                "dbo.ELeaveApplications",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeId = c.Int(nullable: false),
                        LeaveMasterId = c.Int(nullable: false),
                        From = c.DateTime(nullable: false),
                        To = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EEmployees", t => t.EmployeeId, cascadeDelete: true)
                .ForeignKey("dbo.ELeaveMasters", t => t.LeaveMasterId, cascadeDelete: true)
                .Index(t => t.EmployeeId)
                .Index(t => t.LeaveMasterId);
            
            CreateTable(
                "dbo.EleaveApplicationLogs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LeaveApplicationId = c.Int(nullable: false),
                        LeaveCount = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EManualPunches",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeId = c.Int(nullable: false),
                        DateTime = c.DateTime(nullable: false),
                        Remark = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EEmployees", t => t.EmployeeId, cascadeDelete: true)
                .Index(t => t.EmployeeId);
            
            CreateTable(
                "dbo.EUserGroupMenuRights",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserTypeId = c.Int(nullable: false),
                        MenuId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EUserSetups",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserName = c.String(),
                        Pwd = c.String(),
                        UserTypeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EUserTypes", t => t.UserTypeId, cascadeDelete: true)
                .Index(t => t.UserTypeId);
            
            CreateTable(
                "dbo.EUserTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Emenus",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        MenuName = c.String(),
                        ParentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EDealers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EHolidayDepartments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        HolidayId = c.Int(nullable: false),
                        DepartmentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EDepartments", t => t.DepartmentId, cascadeDelete: true)
                .ForeignKey("dbo.EHolidays", t => t.HolidayId, cascadeDelete: true)
                .Index(t => t.HolidayId)
                .Index(t => t.DepartmentId);

            // Each of these four tables gets an identity primary key, so the database assigns ID values.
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
            

            // Year is an identity column here, so the database assigns it on insert and callers
            // cannot set it; that generated value is part of the key together with CmpID and
            // EmpID.
            CreateTable(
                "dbo.Attendance",
                c => new
                    {
                        CmpID = c.Int(nullable: false),
                        EmpID = c.Int(nullable: false),
                        Fingerprint_Id = c.String(nullable: false, maxLength: 10),
                        DateString = c.String(nullable: false, maxLength: 50),
                        Time = c.String(maxLength: 4),
                        PayCode = c.String(maxLength: 25),
                        InOutMode = c.Int(nullable: false),
                        VerifyMode = c.Int(nullable: false),
                        Year = c.Int(nullable: false, identity: true),
                        Ipaddress = c.String(),
                    })
                .PrimaryKey(t => new { t.CmpID, t.EmpID, t.Year });
            
            // Unlike Attendance, Id is the identity column here and Year is an ordinary value the
            // caller must supply. The key also includes Fingerprint_Id, so that column can never
            // be null.
            CreateTable(
                "dbo.AttendanceBackup",
                c => new
                    {
                        CmpID = c.Int(nullable: false),
                        EmpID = c.Int(nullable: false),
                        Fingerprint_Id = c.String(nullable: false, maxLength: 10),
                        DateString = c.String(nullable: false, maxLength: 50),
                        Time = c.String(maxLength: 4),
                        PayCode = c.String(maxLength: 25),
                        InOutMode = c.Int(nullable: false),
                        VerifyMode = c.Int(nullable: false),
                        Id = c.Int(nullable: false, identity: true),
                        Imported = c.Boolean(nullable: false),
                        Posted = c.Boolean(nullable: false),
                        ImportedDate = c.DateTime(nullable: false),
                        Year = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CmpID, t.Fingerprint_Id, t.Id, t.Year });
            
            // FY_StartDate and FY_EndDate are non-nullable. Under EF6's default SQL Server
            // datetime mapping, an unset DateTime (year 1) is out of range and the insert fails.
            // The same applies to ImportedDate in AttendanceBackup.
            CreateTable(
                "dbo.CompanyMaster",
                c => new
                    {
                        CmpID = c.Int(nullable: false, identity: true),
                        Code = c.String(maxLength: 10),
                        Name = c.String(maxLength: 50),
                        Address = c.String(maxLength: 150),
                        Phone = c.String(maxLength: 25),
                        Email = c.String(maxLength: 150),
                        Website = c.String(maxLength: 250),
                        CreatedBy = c.Int(nullable: false),
                        Country = c.String(maxLength: 25),
                        Status = c.String(maxLength: 15),
                        FY_Name = c.String(maxLength: 150),
                        FY_StartDate = c.DateTime(nullable: false),
                        FY_EndDate = c.DateTime(nullable: false),
                        CMP_Longitude = c.String(maxLength: 50),
                        CMP_Lattitude = c.String(maxLength: 50),
                        CMP_Radius = c.String(maxLength: 10),
                        MAC_Address = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.CmpID);
            
            // DeptID is generated, but the key is (CmpID, DeptID), so any reference to a
            // department needs both values.
            CreateTable(
                "dbo.DepartmentMaster",
                c => new
                    {
                        CmpID = c.Int(nullable: false),
                        DeptID = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 10),
                        Name = c.String(nullable: false, maxLength: 50),
                        LastUpdated = c.String(maxLength: 10),
                    })
                .PrimaryKey(t => new { t.CmpID, t.DeptID });
            
            // Same layout and keying as DepartmentMaster, using DesgID.
            CreateTable(
                "dbo.DesignationMaster",
                c => new
                    {
                        CmpID = c.Int(nullable: false),
                        DesgID = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 10),
                        Name = c.String(nullable: false, maxLength: 50),
                        LastUpdated = c.String(maxLength: 10),
                    })
                .PrimaryKey(t => new { t.CmpID, t.DesgID });
            
            // String columns with no maxLength, such as Serial_Number or loc, become nvarchar(max)
            // on SQL Server. Length-limited columns reject longer values on save.
            CreateTable(
                "dbo.DevicesMaster",
                c => new
                    {
                        CmpID = c.Int(nullable: false),
                        DeviceID = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 10),
                        Name = c.String(nullable: false, maxLength: 50),
                        Device_Modal = c.String(nullable: false, maxLength: 150),
                        Port_No = c.String(nullable: false, maxLength: 15),
                        IP_Address = c.String(nullable: false, maxLength: 150),
                        Sub_Net = c.String(nullable: false, maxLength: 150),
                        Gateway = c.String(nullable: false, maxLength: 150),
                        Device_Password = c.String(nullable: false, maxLength: 4),
                        Device_Speed = c.String(nullable: false, maxLength: 10),
                        DNS = c.String(nullable: false, maxLength: 250),
                        ServerIP = c.String(maxLength: 150),
                        ServerPort = c.String(maxLength: 25),
                        Serial_Number = c.String(),
                        Platform = c.String(),
                        MAC_Address = c.String(),
                        Firmware_Version = c.String(),
                        loc = c.String(),
                        Is_Local_OR_External = c.Boolean(nullable: false),
                        IsConnected = c.Boolean(),
                    })
                .PrimaryKey(t => new { t.CmpID, t.DeviceID });
            
            // DeptID and DesgID are plain integers with no foreign key, so the database does not
            // check that they match a DepartmentMaster or DesignationMaster row. Department_Name
            // and Designation_Name are separate text columns that the database does not keep in
            // step with those tables.
            CreateTable(
                "dbo.EmployeeMaster",
                c => new
                    {
                        CmpID = c.Int(nullable: false),
                        EmpID = c.Int(nullable: false, identity: true),
                        EmployeeCode = c.String(nullable: false, maxLength: 10),
                        Fingerprint_Code = c.String(maxLength: 10),
                        First_Name = c.String(nullable: false, maxLength: 50),
                        Last_Name = c.String(maxLength: 50),
                        Father_Name = c.String(maxLength: 50),
                        Mother_Name = c.String(maxLength: 50),
                        Date_Of_Birth = c.String(maxLength: 10),
                        Gender = c.String(maxLength: 10),
                        Phone = c.String(nullable: false, maxLength: 50),
                        Email = c.String(maxLength: 50),
                        Permanent_Address = c.String(nullable: false, maxLength: 150),
                        Temporary_Address = c.String(maxLength: 150),
                        Relation_With_Reference1 = c.String(maxLength: 25),
                        Personal_Detail_Ref1_Name = c.String(maxLength: 250),
                        Personal_Detail_Ref1_Phone = c.String(maxLength: 25),
                        Personal_Detail_Ref2_Name = c.String(maxLength: 250),
                        Personal_Detail_Ref2_Phone = c.String(maxLength: 25),
                        Join_Date = c.String(maxLength: 10),
                        Leave_Date = c.String(maxLength: 10),
                        Office_Phone = c.String(maxLength: 25),
                        Office_Email = c.String(maxLength: 150),
                        Office_Post = c.String(maxLength: 150),
                        DeptID = c.Int(nullable: false),
                        DesgID = c.Int(nullable: false),
                        OfficeRefName1 = c.String(maxLength: 250),
                        OfficeRefName2 = c.String(maxLength: 250),
                        Official_Status = c.String(maxLength: 25),
                        Department_Name = c.String(),
                        Designation_Name = c.String(),
                        Identity_Type1 = c.String(),
                        Identity_Number1 = c.String(),
                        Identity_Place1 = c.String(),
                        Identity_Type2 = c.String(),
                        Identity_Number2 = c.String(),
                        Identity_Place2 = c.String(),
                        Nationality = c.String(),
                    })
                .PrimaryKey(t => new { t.CmpID, t.EmpID });
            
            // UID is not an identity column, so each insert must supply it. The key covers UID,
            // CmpID and UserCode, so the same UserCode may appear under another UID or company.
            CreateTable(
                "dbo.UserMaster",
                c => new
                    {
                        UID = c.Int(nullable: false),
                        CmpID = c.Int(nullable: false),
                        UserCode = c.String(nullable: false, maxLength: 10),
                        UserName = c.String(nullable: false, maxLength: 50),
                        UserPassword = c.String(nullable: false, maxLength: 150),
                        IsSystemAdmin = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.UID, t.CmpID, t.UserCode });
            

            CreateTable(
                "dbo.Tem_Shift",
                c => new
                    {
                        ShiftId = c.Int(nullable: false, identity: true),
                        ShiftCode = c.String(nullable: false, maxLength: 10, storeType: "nvarchar"),
                        ShiftName = c.String(nullable: false, maxLength: 50, storeType: "nvarchar"),
                        StartWorking = c.Time(nullable: false, precision: 7),
                        EndWorking = c.Time(nullable: false, precision: 7),
                        StartBreakStart = c.Time(nullable: false, precision: 7),
                        StartBreakEnd = c.Time(nullable: false, precision: 7),
                        EndBreakStart = c.Time(nullable: false, precision: 7),
                        EndBreakEnd = c.Time(nullable: false, precision: 7),
                        OverTime = c.Time(nullable: false, precision: 7),
                        LateEntryAfter = c.Time(nullable: false, precision: 7),
                        AsStartBreak = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ShiftId);
            
            CreateTable(
                "dbo.Tem_BranchDeviceMapping",
                c => new
                    {
                        BranchDeviceMappingId = c.Int(nullable: false, identity: true),
                        CompanyBranchId = c.Int(nullable: false),
                        DeviceId = c.Int(nullable: false),
                        DeviceIp = c.String(nullable: false, maxLength: 50, storeType: "nvarchar"),
                        UserCreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.BranchDeviceMappingId);
            
            CreateTable(
                "dbo.Setup_Employee_ShiftMapping",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeId = c.Int(nullable: false),
                        TemShiftId = c.Int(nullable: false),
                        FromDate = c.DateTime(nullable: false),
                        ToDate = c.DateTime(nullable: false),
                        CompanyBranchid = c.String(nullable: false, maxLength: 50, storeType: "nvarchar"),
                        IsSubstitute = c.Boolean(nullable: false),
                        Remarks = c.String(),
                        ISHoliDay = c.Boolean(nullable: false),
                        ShiftDay = c.Int(nullable: false),
                        ISShiftChange = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Setup_AttendanceProcessConfigaration",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FullDayHours = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsFullDayMinimumRuleEnable = c.Boolean(),
                        FullDayMinimumHours = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsFullDayMaxHourLimit = c.Boolean(),
                        FullDayMaximumHours = c.Decimal(nullable: false, precision: 18, scale: 2),
                        HalfDayHours = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsHalfDayMinimumRuleEnable = c.Boolean(),
                        HalfDayMinimumHours = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsHalfDayMaxHourLimit = c.Boolean(),
                        HalfDayMaximumHours = c.Decimal(nullable: false, precision: 18, scale: 2),
                        YearId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.YearId);
            // dbo.Setup_Year is not created here, so its key column is named for the foreign key.
            AddForeignKey("dbo.Setup_AttendanceProcessConfigaration", "YearId", "dbo.Setup_Year", "Id", cascadeDelete: true);
            
            CreateStoredProcedure(
                "dbo.usp_insert_Tem_Shift",
                p => new
                    {
                        ShiftCode = p.String(maxLength: 50),
                        ShiftName = p.String(maxLength: 50),
                        StartWorking = p.Time(precision: 7),
                        EndWorking = p.Time(precision: 7),
                        StartBreakStart = p.Time(precision: 7),
                        StartBreakEnd = p.Time(precision: 7),
                        EndBreakStart = p.Time(precision: 7),
                        EndBreakEnd = p.Time(precision: 7),
                        OverTime = p.Time(precision: 7),
                        LateEntryAfter = p.Time(precision: 7),
                        AsStartBreak = p.Int(),
                    },
                body:
                    @"INSERT [dbo].[Tem_Shift]([ShiftCode], [ShiftName], [StartWorking], [EndWorking], [StartBreakStart], [StartBreakEnd], [EndBreakStart], [EndBreakEnd], [OverTime], [LateEntryAfter], [AsStartBreak])
                      VALUES (@ShiftCode, @ShiftName, @StartWorking, @EndWorking, @StartBreakStart, @StartBreakEnd, @EndBreakStart, @EndBreakEnd, @OverTime, @LateEntryAfter, @AsStartBreak)
                      
                      DECLARE @ShiftId int
                      SELECT @ShiftId = [ShiftId]
                      FROM [dbo].[Tem_Shift]
                      WHERE @@ROWCOUNT > 0 AND [ShiftId] = scope_identity()
                      
                      SELECT t0.[ShiftId]
                      FROM [dbo].[Tem_Shift] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[ShiftId] = @ShiftId"
            );
            
            CreateStoredProcedure(
                "dbo.usp_Update_Tem_Shift",
                p => new
                    {
                        ShiftId = p.Int(),
                        ShiftCode = p.String(maxLength: 50),
                        ShiftName = p.String(maxLength: 50),
                        StartWorking = p.Time(precision: 7),
                        EndWorking = p.Time(precision: 7),
                        StartBreakStart = p.Time(precision: 7),
                        StartBreakEnd = p.Time(precision: 7),
                        EndBreakStart = p.Time(precision: 7),
                        EndBreakEnd = p.Time(precision: 7),
                        OverTime = p.Time(precision: 7),
                        LateEntryAfter = p.Time(precision: 7),
                        AsStartBreak = p.Int(),
                    },
                body:
                    @"UPDATE [dbo].[Tem_Shift]
                      SET [ShiftCode] = @ShiftCode, [ShiftName] = @ShiftName, [StartWorking] = @StartWorking, [EndWorking] = @EndWorking, [StartBreakStart] = @StartBreakStart, [StartBreakEnd] = @StartBreakEnd, [EndBreakStart] = @EndBreakStart, [EndBreakEnd] = @EndBreakEnd, [OverTime] = @OverTime, [LateEntryAfter] = @LateEntryAfter, [AsStartBreak] = @AsStartBreak
                      WHERE ([ShiftId] = @ShiftId)"
            );
            
            CreateStoredProcedure(
                "dbo.usp_delete_Tem_Shift",
                p => new
                    {
                        ShiftId = p.Int(),
                        ShiftCode = p.String(maxLength: 50),
                        ShiftName = p.String(maxLength: 50),
                        StartWorking = p.Time(precision: 7),
                        EndWorking = p.Time(precision: 7),
                        StartBreakStart = p.Time(precision: 7),
                        StartBreakEnd = p.Time(precision: 7),
                        EndBreakStart = p.Time(precision: 7),
                        EndBreakEnd = p.Time(precision: 7),
                        OverTime = p.Time(precision: 7),
                        LateEntryAfter = p.Time(precision: 7),
                        AsStartBreak = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[Tem_Shift]
                      WHERE ([ShiftId] = @ShiftId)"
            );
            
            CreateStoredProcedure(
                "dbo.usp_insert_Tem_BranchDeviceMapping",
                p => new
                    {
                        CompanyBranchId = p.Int(),
                        DeviceId = p.Int(),
                        DeviceIp = p.String(maxLength: 50),
                        UserCreatedDate = p.DateTime(),
                    },
                body:
                    @"INSERT [dbo].[Tem_BranchDeviceMapping]([CompanyBranchId], [DeviceId], [DeviceIp], [UserCreatedDate])
                      VALUES (@CompanyBranchId, @DeviceId, @DeviceIp, @UserCreatedDate)
                      
                      DECLARE @BranchDeviceMappingId int
                      SELECT @BranchDeviceMappingId = [BranchDeviceMappingId]
                      FROM [dbo].[Tem_BranchDeviceMapping]
                      WHERE @@ROWCOUNT > 0 AND [BranchDeviceMappingId] = scope_identity()
                      
                      SELECT t0.[BranchDeviceMappingId]
                      FROM [dbo].[Tem_BranchDeviceMapping] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[BranchDeviceMappingId] = @BranchDeviceMappingId"
            );
            
            CreateStoredProcedure(
                "dbo.usp_Update_Tem_BranchDeviceMapping",
                p => new
                    {
                        BranchDeviceMappingId = p.Int(),
                        CompanyBranchId = p.Int(),
                        DeviceId = p.Int(),
                        DeviceIp = p.String(maxLength: 50),
                        UserCreatedDate = p.DateTime(),
                    },
                body:
                    @"UPDATE [dbo].[Tem_BranchDeviceMapping]
                      SET [CompanyBranchId] = @CompanyBranchId, [DeviceId] = @DeviceId, [DeviceIp] = @DeviceIp, [UserCreatedDate] = @UserCreatedDate
                      WHERE ([BranchDeviceMappingId] = @BranchDeviceMappingId)"
            );
            
            CreateStoredProcedure(
                "dbo.usp_delete_Tem_BranchDeviceMapping",
                p => new
                    {
                        BranchDeviceMappingId = p.Int(),
                        CompanyBranchId = p.Int(),
                        DeviceId = p.Int(),
                        DeviceIp = p.String(maxLength: 50),
                        UserCreatedDate = p.DateTime(),
                    },
                body:
                    @"DELETE [dbo].[Tem_BranchDeviceMapping]
                      WHERE ([BranchDeviceMappingId] = @BranchDeviceMappingId)"
            );
            
            CreateStoredProcedure(
                "dbo.usp_insert_Setup_Employee_ShiftMapping",
                p => new
                    {
                        EmployeeId = p.Int(),
                        TemShiftId = p.Int(),
                        FromDate = p.DateTime(),
                        ToDate = p.DateTime(),
                        CompanyBranchid = p.String(maxLength: 50),
                        IsSubstitute = p.Boolean(),
                        Remarks = p.String(),
                        ISHoliDay = p.Boolean(),
                        ShiftDay = p.Int(),
                        ISShiftChange = p.Boolean(),
                    },
                body:
                    @"INSERT [dbo].[Setup_Employee_ShiftMapping]([EmployeeId], [TemShiftId], [FromDate], [ToDate], [CompanyBranchid], [IsSubstitute], [Remarks], [ISHoliDay], [ShiftDay], [ISShiftChange])
                      VALUES (@EmployeeId, @TemShiftId, @FromDate, @ToDate, @CompanyBranchid, @IsSubstitute, @Remarks, @ISHoliDay, @ShiftDay, @ISShiftChange)
                      
                      DECLARE @Id int
                      SELECT @Id = [Id]
                      FROM [dbo].[Setup_Employee_ShiftMapping]
                      WHERE @@ROWCOUNT > 0 AND [Id] = scope_identity()
                      
                      SELECT t0.[Id]
                      FROM [dbo].[Setup_Employee_ShiftMapping] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[Id] = @Id"
            );
            
            CreateStoredProcedure(
                "dbo.usp_Update_Setup_Employee_ShiftMapping",
                p => new
                    {
                        Id = p.Int(),
                        EmployeeId = p.Int(),
                        TemShiftId = p.Int(),
                        FromDate = p.DateTime(),
                        ToDate = p.DateTime(),
                        CompanyBranchid = p.String(maxLength: 50),
                        IsSubstitute = p.Boolean(),
                        Remarks = p.String(),
                        ISHoliDay = p.Boolean(),
                        ShiftDay = p.Int(),
                        ISShiftChange = p.Boolean(),
                    },
                body:
                    @"UPDATE [dbo].[Setup_Employee_ShiftMapping]
                      SET [EmployeeId] = @EmployeeId, [TemShiftId] = @TemShiftId, [FromDate] = @FromDate, [ToDate] = @ToDate, [CompanyBranchid] = @CompanyBranchid, [IsSubstitute] = @IsSubstitute, [Remarks] = @Remarks, [ISHoliDay] = @ISHoliDay, [ShiftDay] = @ShiftDay, [ISShiftChange] = @ISShiftChange
                      WHERE ([Id] = @Id)"
            );
            
            CreateStoredProcedure(
                "dbo.usp_delete_Setup_Employee_ShiftMapping",
                p => new
                    {
                        Id = p.Int(),
                        EmployeeId = p.Int(),
                        TemShiftId = p.Int(),
                        FromDate = p.DateTime(),
                        ToDate = p.DateTime(),
                        CompanyBranchid = p.String(maxLength: 50),
                        IsSubstitute = p.Boolean(),
                        Remarks = p.String(),
                        ISHoliDay = p.Boolean(),
                        ShiftDay = p.Int(),
                        ISShiftChange = p.Boolean(),
                    },
                body:
                    @"DELETE [dbo].[Setup_Employee_ShiftMapping]
                      WHERE ([Id] = @Id)"
            );
            
            CreateStoredProcedure(
                "dbo.usp_insert_Setup_AttendanceProcessConfigaration",
                p => new
                    {
                        FullDayHours = p.Decimal(precision: 18, scale: 2),
                        IsFullDayMinimumRuleEnable = p.Boolean(),
                        FullDayMinimumHours = p.Decimal(precision: 18, scale: 2),
                        IsFullDayMaxHourLimit = p.Boolean(),
                        FullDayMaximumHours = p.Decimal(precision: 18, scale: 2),
                        HalfDayHours = p.Decimal(precision: 18, scale: 2),
                        IsHalfDayMinimumRuleEnable = p.Boolean(),
                        HalfDayMinimumHours = p.Decimal(precision: 18, scale: 2),
                        IsHalfDayMaxHourLimit = p.Boolean(),
                        HalfDayMaximumHours = p.Decimal(precision: 18, scale: 2),
                        YearId = p.Int(),
                    },
                body:
                    @"INSERT [dbo].[Setup_AttendanceProcessConfigaration]([FullDayHours], [IsFullDayMinimumRuleEnable], [FullDayMinimumHours], [IsFullDayMaxHourLimit], [FullDayMaximumHours], [HalfDayHours], [IsHalfDayMinimumRuleEnable], [HalfDayMinimumHours], [IsHalfDayMaxHourLimit], [HalfDayMaximumHours], [YearId])
                      VALUES (@FullDayHours, @IsFullDayMinimumRuleEnable, @FullDayMinimumHours, @IsFullDayMaxHourLimit, @FullDayMaximumHours, @HalfDayHours, @IsHalfDayMinimumRuleEnable, @HalfDayMinimumHours, @IsHalfDayMaxHourLimit, @HalfDayMaximumHours, @YearId)
                      
                      DECLARE @Id int
                      SELECT @Id = [Id]
                      FROM [dbo].[Setup_AttendanceProcessConfigaration]
                      WHERE @@ROWCOUNT > 0 AND [Id] = scope_identity()
                      
                      SELECT t0.[Id]
                      FROM [dbo].[Setup_AttendanceProcessConfigaration] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[Id] = @Id"
            );
            
            CreateStoredProcedure(
                "dbo.usp_Update_Setup_AttendanceProcessConfigaration",
                p => new
                    {
                        Id = p.Int(),
                        FullDayHours = p.Decimal(precision: 18, scale: 2),
                        IsFullDayMinimumRuleEnable = p.Boolean(),
                        FullDayMinimumHours = p.Decimal(precision: 18, scale: 2),
                        IsFullDayMaxHourLimit = p.Boolean(),
                        FullDayMaximumHours = p.Decimal(precision: 18, scale: 2),
                        HalfDayHours = p.Decimal(precision: 18, scale: 2),
                        IsHalfDayMinimumRuleEnable = p.Boolean(),
                        HalfDayMinimumHours = p.Decimal(precision: 18, scale: 2),
                        IsHalfDayMaxHourLimit = p.Boolean(),
                        HalfDayMaximumHours = p.Decimal(precision: 18, scale: 2),
                        YearId = p.Int(),
                    },
                body:
                    @"UPDATE [dbo].[Setup_AttendanceProcessConfigaration]
                      SET [FullDayHours] = @FullDayHours, [IsFullDayMinimumRuleEnable] = @IsFullDayMinimumRuleEnable, [FullDayMinimumHours] = @FullDayMinimumHours, [IsFullDayMaxHourLimit] = @IsFullDayMaxHourLimit, [FullDayMaximumHours] = @FullDayMaximumHours, [HalfDayHours] = @HalfDayHours, [IsHalfDayMinimumRuleEnable] = @IsHalfDayMinimumRuleEnable, [HalfDayMinimumHours] = @HalfDayMinimumHours, [IsHalfDayMaxHourLimit] = @IsHalfDayMaxHourLimit, [HalfDayMaximumHours] = @HalfDayMaximumHours, [YearId] = @YearId
                      WHERE ([Id] = @Id)"
            );
            
            CreateStoredProcedure(
                "dbo.usp_delete_Setup_AttendanceProcessConfigaration",
                p => new
                    {
                        Id = p.Int(),
                        FullDayHours = p.Decimal(precision: 18, scale: 2),
                        IsFullDayMinimumRuleEnable = p.Boolean(),
                        FullDayMinimumHours = p.Decimal(precision: 18, scale: 2),
                        IsFullDayMaxHourLimit = p.Boolean(),
                        FullDayMaximumHours = p.Decimal(precision: 18, scale: 2),
                        HalfDayHours = p.Decimal(precision: 18, scale: 2),
                        IsHalfDayMinimumRuleEnable = p.Boolean(),
                        HalfDayMinimumHours = p.Decimal(precision: 18, scale: 2),
                        IsHalfDayMaxHourLimit = p.Boolean(),
                        HalfDayMaximumHours = p.Decimal(precision: 18, scale: 2),
                        YearId = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[Setup_AttendanceProcessConfigaration]
                      WHERE ([Id] = @Id)"
            );
            
        }
        
        /// <summary>
        /// Undoes the initial schema and deletes every row in these tables, so running Down erases all
        /// stored attendance and lookup data. Foreign keys must go first, because SQL Server refuses to
        /// drop a table that a constraint still references. Once the links are gone, the order of the
        /// table drops no longer matters.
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

            // These four tables are dropped in the reverse order of Up. They declare no foreign keys,
            // so no constraint forces this order.
            DropTable("dbo.DayTypeTran");
            DropTable("dbo.Department");
            DropTable("dbo.DayType");
            DropTable("dbo.DailyAttendance");

            // These tables declare no foreign keys, so these drops do not depend on one another; they
            // run in reverse order of creation, and any order would succeed.
            DropTable("dbo.UserMaster");
            DropTable("dbo.EmployeeMaster");
            DropTable("dbo.DevicesMaster");
            DropTable("dbo.DesignationMaster");
            DropTable("dbo.DepartmentMaster");
            DropTable("dbo.CompanyMaster");
            DropTable("dbo.AttendanceBackup");
            DropTable("dbo.Attendance");

            DropStoredProcedure("dbo.usp_delete_Setup_AttendanceProcessConfigaration");
            DropStoredProcedure("dbo.usp_Update_Setup_AttendanceProcessConfigaration");
            DropStoredProcedure("dbo.usp_insert_Setup_AttendanceProcessConfigaration");
            DropStoredProcedure("dbo.usp_delete_Setup_Employee_ShiftMapping");
            DropStoredProcedure("dbo.usp_Update_Setup_Employee_ShiftMapping");
            DropStoredProcedure("dbo.usp_insert_Setup_Employee_ShiftMapping");
            DropStoredProcedure("dbo.usp_delete_Tem_BranchDeviceMapping");
            DropStoredProcedure("dbo.usp_Update_Tem_BranchDeviceMapping");
            DropStoredProcedure("dbo.usp_insert_Tem_BranchDeviceMapping");
            DropStoredProcedure("dbo.usp_delete_Tem_Shift");
            DropStoredProcedure("dbo.usp_Update_Tem_Shift");
            DropStoredProcedure("dbo.usp_insert_Tem_Shift");
            DropForeignKey("dbo.Setup_AttendanceProcessConfigaration", "YearId", "dbo.Setup_Year");
            DropIndex("dbo.Setup_AttendanceProcessConfigaration", new[] { "YearId" });
            DropTable("dbo.Setup_AttendanceProcessConfigaration");
            DropTable("dbo.Setup_Employee_ShiftMapping");
            DropTable("dbo.Tem_BranchDeviceMapping");
            DropTable("dbo.Tem_Shift");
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
