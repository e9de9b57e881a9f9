using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Linq;

namespace Pelvavio.Company.Configuration.Entries
{
    /// <summary>
    /// Grade group list; each instance owns its own DalvovanDBContext.
    /// </summary>
    public class SGradeGroup
    {
        private DalvovanDBContext db;
        public SGradeGroup() { db = new DalvovanDBContext(); }

        /// <summary>
        /// Returns the unexecuted DbSet; the query needs this instance's context alive.
        /// </summary>
        public ServiceResult<IQueryable<EGradeGroup>> List()
        {
            return new ServiceResult<IQueryable<EGradeGroup>>
            {
                Data = db.GradeGroup,
                Message = "",
                Status = ResultStatus.OK
            };
        }
    }
}
