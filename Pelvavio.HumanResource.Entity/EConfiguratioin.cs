namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Operation-date mode (first row) and product keys (one row per ComputerId).
    /// </summary>
    public class EConfiguratioin
    {
        public int Id { get; set; }
        public OperationDate OperationDate { get; set; }
        public int ComputerId { get; set; }
        public string ProductKey { get; set; }
    }
}
