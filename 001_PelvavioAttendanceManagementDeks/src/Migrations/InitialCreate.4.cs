namespace Pelvavio.AttendanceManagement.Dekstop.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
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
                .ForeignKey("dbo.Setup_Year", t => t.YearId, cascadeDelete: true)
                .Index(t => t.YearId);
            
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
        
        public override void Down()
        {
            DropForeignKey("dbo.Setup_AttendanceProcessConfigaration", "YearId", "dbo.Setup_Year");
            DropIndex("dbo.Setup_AttendanceProcessConfigaration", new[] { "YearId" });
            DropTable("dbo.Setup_AttendanceProcessConfigaration");
            DropTable("dbo.Setup_Employee_ShiftMapping");
            DropTable("dbo.Tem_BranchDeviceMapping");
            DropTable("dbo.Tem_Shift");
        }
    }
}
