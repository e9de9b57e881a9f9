/*
 * Internal class whose only member is an empty parameterless constructor.
 */
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using Pelvavio.DB;
using System.Data.Entity;

namespace Pelvavio.HumanResource.Management.Entries
{
    class SWorkSheet
    {
        public SWorkSheet()
        {

        }

    }
}
