namespace Pelvavio.Services.Common
{
    /// <summary>
    /// What every service call returns: the data, a message for the user and the outcome.
    /// </summary>
    public class ServiceResult<T>
    {
        public T Data { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Left unset it is 0, which is no named status (in particular not a success).
        /// </summary>
        public ResultStatus Status { get; set; }
    }
}
