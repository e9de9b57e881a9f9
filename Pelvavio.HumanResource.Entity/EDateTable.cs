using System;

namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// One day of the Bikram Sambat calendar: EngDate at midnight, NepDate as "yyyy/MM/dd".
    /// </summary>
    public class EDateTable
    {
        public int Id { get; set; }
        public DateTime EngDate { get; set; }
        public string NepDate { get; set; }
    }
}
