/*
 * Records a leave count against one leave application, along with the id of the user who logged
 * it.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EleaveApplicationLog
    {
        public int Id { get; set; }
        public int LeaveApplicationId { get; set; }
        public int LeaveCount { get; set; }
        public int UserId { get; set; }
    }
}
