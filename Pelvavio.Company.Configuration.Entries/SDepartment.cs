using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Department list; each instance owns its own DalvovanDBContext.
    /// </summary>
    public class SDepartment
    {
        private DalvovanDBContext db;
        public SDepartment() { db = new DalvovanDBContext(); }

        /// <summary>
        /// Returns the unexecuted DbSet; the query needs this instance's context alive.
        /// </summary>
        public ServiceResult<IQueryable<EDepartment>> List()
        {
            return new ServiceResult<IQueryable<EDepartment>>
            {
                Data = db.Department,
                Message = "",
                Status = ResultStatus.OK
            };
        }
    }
}
