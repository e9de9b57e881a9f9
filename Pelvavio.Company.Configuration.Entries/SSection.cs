using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Section list; each instance owns its own DalvovanDBContext.
    /// </summary>
    public class SSection
    {
        private DalvovanDBContext db;
        public SSection() { db = new DalvovanDBContext(); }

        /// <summary>
        /// Returns the unexecuted DbSet; the query needs this instance's context alive.
        /// </summary>
        public ServiceResult<IQueryable<ESection>> List()
        {
            return new ServiceResult<IQueryable<ESection>>
            {
                Data = db.Section,
                Message = "",
                Status = ResultStatus.OK
            };
        }
    }
}
