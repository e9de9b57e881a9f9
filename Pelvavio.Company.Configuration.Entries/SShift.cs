using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Shift list; each instance owns its own DalvovanDBContext.
    /// </summary>
    public class SShift
    {
        private DalvovanDBContext db;
        public SShift() { db = new DalvovanDBContext(); }

        /// <summary>
        /// Returns the unexecuted DbSet; the query needs this instance's context alive.
        /// </summary>
        public ServiceResult<IQueryable<EShift>> List()
        {
            return new ServiceResult<IQueryable<EShift>>
            {
                Data = db.Shift,
                Message = "",
                Status = ResultStatus.OK
            };
        }
    }
}
