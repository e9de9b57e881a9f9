/*
 * Migration that adds a FingerPrints table keyed by an identity Id and changes
 * EShifts.ShiftPosition from a required int to a string; Down undoes both in reverse order.
 */
namespace Pelvavio.AttendanceManagement.Dekstop.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class shiftchanges : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.FingerPrints",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        AttPIN = c.Int(nullable: false),
                        ExtraData = c.String(),
                        CheckStatus = c.Boolean(nullable: false),
                        FPTemplate = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            AlterColumn("dbo.EShifts", "ShiftPosition", c => c.String());
        }
        
        public override void Down()
        {
            // Turning the column back into a required int only succeeds when every stored
            // ShiftPosition is a non-null numeric string.
            AlterColumn("dbo.EShifts", "ShiftPosition", c => c.Int(nullable: false));
            // Dropping the table deletes every stored fingerprint row.
            DropTable("dbo.FingerPrints");
        }
    }
}
