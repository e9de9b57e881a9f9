namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Calendar in which dates are shown and typed: Gregorian (AD) or Bikram Sambat (BS).
    /// </summary>
    public enum OperationDate
    {
        AD = 1,
        E = AD,
        BS = 2,
        N = BS,
        Nepali = BS
    }
}
