namespace Pelvavio.AttendanceManagement.Dekstop.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate : DbMigration
    {
        /// <summary>
        /// The migrator runs this when the database has not yet recorded this migration. It creates
        /// every table from an empty schema.
        /// </summary>
        public override void Up()
        {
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
                        ServerIP = c.String(maxLength: 4),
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
            
        }
        
        /// <summary>
        /// Reverses Up completely, leaving none of these tables and discarding all their data.
        /// </summary>
        public override void Down()
        {
            // No foreign keys are created in Up, so these drops do not depend on one another; they
            // run in reverse order of creation, and any order would succeed.
            DropTable("dbo.UserMaster");
            DropTable("dbo.EmployeeMaster");
            DropTable("dbo.DevicesMaster");
            DropTable("dbo.DesignationMaster");
            DropTable("dbo.DepartmentMaster");
            DropTable("dbo.CompanyMaster");
            DropTable("dbo.AttendanceBackup");
            DropTable("dbo.Attendance");
        }
    }
}
