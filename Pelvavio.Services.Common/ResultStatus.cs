namespace Pelvavio.Services.Common
{
    /// <summary>
    /// Outcome of a service call. The services spell the same outcome in several ways; those
    /// spellings are aliases of one value. 0 is left unnamed, so a result whose Status was never
    /// set does not read as a success.
    /// </summary>
    public enum ResultStatus
    {
        Success = 1,
        Ok = Success,
        OK = Success,
        SUCCESS = Success,
        Successful = Success,
        Successfull = Success,
        Error = 2,
        OperationFailed = Error,
        Failed = 3,
        FAILED = Failed,
        Fail = Failed,
        ValidationFailed = 4,
        NotFound = 5,
        Found = 6
    }
}
