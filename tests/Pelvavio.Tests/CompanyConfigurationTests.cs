/*
 * Exercises the company-level services against the test database. Each master (bank, branch,
 * category, company) is added, updated and listed, is refused removal while dependent rows point
 * at it, and is removed once those rows are gone. The configuration service is checked for the
 * default operation date and for per-computer product keys, and the date table is checked for AD
 * to BS conversion both ways. Services answer with a ServiceResult holding Status, Message and
 * Data. Status and Message are compared as exact text, so any change to a message's wording breaks
 * these tests.
 */
using Pelvavio.Company.Configuration.Entries;
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Entity.PayRoll;
using Pelvavio.Services.Common;
using System;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    public class CompanyConfigurationTests : DatabaseTest
    {
        /// <summary>
        /// Compares status and message exactly; where a test needs Data, it checks it separately.
        /// </summary>
        static void AssertResult<T>(ServiceResult<T> result, ResultStatus status, string message)
        {
            Assert.Equal(status, result.Status);
            Assert.Equal(message, result.Message);
        }

        [Fact]
        public void BankIsKeptWhilePayrollSetupsUseItThenRemoved()
        {
            // Add returns the stored entity in Data, so its generated Id is read from there for
            // the later steps.
            var added = new SBank().Add(new EBank());
            AssertResult(added, ResultStatus.OK, "Added Successfully");
            int id = added.Data.Id;
            // Two setups now reference the bank, and the refusal message below counts them.
            Save(new EPayRollSetup { BankId = id }, new EPayRollSetup { BankId = id });

            var bank = new SBank();
            // An update carrying only the Id still reports success.
            AssertResult(bank.Update(new EBank { Id = id }), ResultStatus.OK, "Updated Successfully");
            Assert.Equal(new[] { id }, bank.List().Data.Select(x => x.Id).ToArray());
            // The refusal counts the 2 referencing setups in its message, while Data holds 1.
            var refused = bank.Remove(new EBank { Id = id });
            AssertResult(refused, ResultStatus.Error, "There are 2 PayRollSetup on this Bank. Bank Can't be deleted.");
            Assert.Equal(1, refused.Data);

            using (var db = new DalvovanDBContext())
            {
                // The referencing rows are cleared through the context directly, so the next
                // Remove finds none.
                db.PayRollSetup.RemoveRange(db.PayRollSetup);
                db.SaveChanges();
            }
            AssertResult(bank.Remove(new EBank { Id = id }), ResultStatus.OK, "Removed Successfully");
            Assert.Empty(new SBank().List().Data);
            // Removing an Id that no longer exists gives Failed, a status kept apart from the
            // Error used for refusals.
            Assert.Equal(ResultStatus.Failed, bank.Remove(new EBank { Id = id }).Status);
        }

        [Fact]
        public void BranchUpdatedAndKeptWhileAnEmployeeUsesIt()
        {
            // Add, Update and List each run on a separate service instance, so the renamed branch
            // is read back from the database.
            int id = new SBranch().Add(new EBranch { Code = "B1", Name = "Main" }).Data.Id;
            var branch = new SBranch();
            AssertResult(branch.Update(new EBranch { Id = id, Code = "B1", Name = "Head Office" }), ResultStatus.OK, "Updated Successfully");
            Assert.Equal("Head Office", new SBranch().List().Data.Single(x => x.Id == id).Name);

            // A single employee referencing the branch is enough to block removal.
            Save(new EEmployee { Code = "E1", BranchId = id });
            AssertResult(branch.Remove(new EBranch { Id = id }), ResultStatus.Error, "There is 1 employees on this branch. Branch Can't be deleted.");
            // The refused branch is still listed.
            Assert.Single(new SBranch().List().Data);
        }

        [Fact]
        public void CategoryKeptWhileAnEmployeeUsesItRemovedWhenFree()
        {
            var category = new SCategory();
            // Add's Data is reused as the Update argument after its Name is changed.
            var used = category.Add(new ECategory { Code = "C1", Name = "Staff" }).Data;
            var free = category.Add(new ECategory { Code = "C2", Name = "Temp" }).Data;
            free.Name = "Casual";
            AssertResult(category.Update(free), ResultStatus.OK, "Updated Successfully");
            Save(new EEmployee { Code = "E1", CategoryId = used.Id });

            // Only the category an employee references is refused; the free one is removed.
            AssertResult(category.Remove(used), ResultStatus.Error, "There is 1 employees on this category. Category Can't be deleted.");
            AssertResult(category.Remove(free), ResultStatus.OK, "Removed Successfully");
            Assert.Equal(new[] { "Staff" }, new SCategory().List().Data.Select(x => x.Name).ToArray());
        }

        [Fact]
        public void CompanyAddsItsStandardChainAndIsKeptWhileADepartmentUsesIt()
        {
            // GetCompanyName returns null while no company exists.
            Assert.Null(new SCompany().GetCompanyName());
            var company = new SCompany();
            // Adding a company also creates a department, section and grade group chain with fixed
            // codes, which the block below checks.
            var added = company.Add(new ECompany { Name = "Acme" });
            AssertResult(added, ResultStatus.OK, "Added Successfully");
            int id = added.Data.Id;
            using (var db = new DalvovanDBContext())
            {
                // Single also shows that exactly one grade group was created; Section and
                // Department load lazily while db is open.
                var group = db.GradeGroup.Single();
                Assert.Equal(new object[] { "GC01", "Standard", "s01", "SC01", "DC01", id },
                    new object[] { group.Code, group.Name, group.Alias, group.Section.Code, group.Section.Department.Code, group.Section.Department.CompanyId });
            }
            added.Data.Name = "Acme Ltd";
            // GetCompanyName picks up the updated name.
            AssertResult(company.Update(added.Data), ResultStatus.OK, "Updated Successfully");
            Assert.Equal("Acme Ltd", new SCompany().GetCompanyName());

            // The department that Add created blocks removal of its company.
            AssertResult(company.Remove(new ECompany { Id = id }), ResultStatus.Error, "There is 1 departments on this company. Company Can't be deleted.");
            using (var db = new DalvovanDBContext())
            {
                // All three levels of the created chain are cleared in one SaveChanges, so nothing
                // references the company any more.
                db.GradeGroup.RemoveRange(db.GradeGroup);
                db.Section.RemoveRange(db.Section);
                db.Department.RemoveRange(db.Department);
                db.SaveChanges();
            }
            AssertResult(new SCompany().Remove(new ECompany { Id = id }), ResultStatus.OK, "Removed Successfully");
            Assert.Empty(new SCompany().List().Data);
        }

        [Fact]
        public void OperationDateDefaultsToNepaliThenKeepsTheSetValue()
        {
            // Before any value is stored, GetOprDate returns Nepali.
            Assert.Equal(OperationDate.Nepali, new SConfiguration().GetOprDate());
            // SetOprDate returns 1 each time, and setting it again replaces the value instead of
            // adding a row.
            Assert.Equal(1, new SConfiguration().SetOprDate(OperationDate.AD));
            Assert.Equal(OperationDate.AD, new SConfiguration().GetOprDate());
            Assert.Equal(1, new SConfiguration().SetOprDate(OperationDate.BS));
            Assert.Equal(OperationDate.BS, new SConfiguration().GetOprDate());
            using (var db = new DalvovanDBContext())
            {
                // A single configuration row holds the operation date, however many times it is
                // set.
                Assert.Equal(1, db.Configuration.Count());
            }
        }

        [Fact]
        public void ProductKeyIsKeptPerComputer()
        {
            var configuration = new SConfiguration();
            // SetKey takes the key and a computer number, and returns 1.
            Assert.Equal(1, configuration.SetKey("KEY-1", 1));
            Assert.Equal(1, configuration.SetKey("KEY-2", 2));
            // Setting computer 1 again overwrites its key from a new instance, so one row per
            // computer remains, two in all.
            Assert.Equal(1, new SConfiguration().SetKey("KEY-1B", 1));
            var read = new SConfiguration();
            // An unknown computer number yields an empty string, not null.
            Assert.Equal(new[] { "KEY-1B", "KEY-2", "" }, new[] { read.GetProductKey(1), read.GetProductKey(2), read.GetProductKey(3) });
            using (var db = new DalvovanDBContext())
            {
                Assert.Equal(2, db.Configuration.Count());
            }
        }

        [Fact]
        public void DateTableConvertsADToBSAndBack()
        {
            var dates = new SDateTable();
            // ConvertToNepDate ignores the time part and formats the BS date with the pattern
            // given.
            Assert.Equal("01/01/2080", dates.ConvertToNepDate(new DateTime(2023, 4, 14, 15, 30, 0), "dd/MM/yyyy"));
            // ConvertToEngDate parses dd/MM/yyyy BS text back into an AD date at midnight.
            Assert.Equal(new DateTime(2023, 4, 14), dates.ConvertToEngDate("01/01/2080"));
            // An AD date this early converts to an empty string rather than throwing.
            Assert.Equal("", dates.ConvertToNepDate(new DateTime(1800, 1, 1), "dd/MM/yyyy"));
            // Masked text holding only separators and spaces converts to null.
            Assert.Null(dates.ConvertToEngDate("  /  /"));
        }
    }
}
