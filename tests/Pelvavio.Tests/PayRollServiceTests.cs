/*
 * Tests the payroll setup service, whose Add and Update take an optional list of additional
 * allowances stored against the setup. Updating with a list replaces every allowance of that setup
 * with newly created rows, and an empty list clears them. Other setups' allowances stay untouched.
 * Remove and List work on the setups themselves, and the plain overloads store a setup with no
 * allowance list at all.
 */
using Pelvavio.HumanResource.Entity.PayRoll;
using Pelvavio.PayRoll.Management;
using Pelvavio.Services.Common;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    public class PayRollServiceTests : DatabaseTest
    {
        static List<EPayRollAdditionalAllowance> Allowances(int count)
        {
            // Blank allowances; the service fills in PayrollId when it stores them.
            return Enumerable.Range(0, count).Select(i => new EPayRollAdditionalAllowance()).ToList();
        }

        [Fact]
        public void PayRollSetupWithAllowancesAddUpdateListRemove()
        {
            var setup = new SPayRollSetup().Add(new EPayRollSetup { BankId = 1 }, Allowances(2)).Data;
            var other = new SPayRollSetup().Add(new EPayRollSetup { BankId = 1 }, Allowances(1)).Data;
            var first = new SPayRollSetup().getAllowances(setup.Id);
            // Both allowances are stamped with the new setup's Id.
            Assert.Equal(new[] { setup.Id, setup.Id }, first.Select(x => x.PayrollId));

            var service = new SPayRollSetup();
            var kept = service.getAllowances(setup.Id).Take(1).ToList();
            // One existing allowance is passed back together with two new ones.
            kept.Add(new EPayRollAdditionalAllowance());
            kept.Add(new EPayRollAdditionalAllowance());
            Assert.Equal(ResultStatus.Successful, service.Update(new EPayRollSetup { Id = setup.Id, BankId = 2 }, kept).Status);
            var now = new SPayRollSetup().getAllowances(setup.Id);
            Assert.Equal(3, now.Count);
            // All three rows have new Ids, the kept one included, so Update re-creates every
            // allowance instead of keeping existing rows.
            Assert.Empty(now.Select(x => x.Id).Intersect(first.Select(x => x.Id)));
            // The other setup still has its single allowance.
            Assert.Single(new SPayRollSetup().getAllowances(other.Id));

            new SPayRollSetup().Update(new EPayRollSetup { Id = other.Id, BankId = 3 }, new List<EPayRollAdditionalAllowance>());
            Assert.Empty(new SPayRollSetup().getAllowances(other.Id));
            Assert.Equal(ResultStatus.Successful, new SPayRollSetup().Remove(new EPayRollSetup { Id = other.Id }).Status);
            // Only the first setup remains, carrying the BankId 2 from its update.
            Assert.Equal(new[] { "2" }, new SPayRollSetup().List().Data.ToList().Select(x => x.BankId.ToString()));
        }

        [Fact]
        public void PayRollSetupPlainAddAndUpdate()
        {
            var setup = new SPayRollSetup().Add(new EPayRollSetup { BankId = 4 }).Data;
            // Without an allowance list Add and Update still store the setup, and the single row
            // ends with BankId 5.
            new SPayRollSetup().Update(new EPayRollSetup { Id = setup.Id, BankId = 5 });
            Assert.Equal(5, new SPayRollSetup().List().Data.Single().BankId);
        }
    }
}
