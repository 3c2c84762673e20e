/*
 * Result wrappers that RestClient returns instead of throwing: Success tells whether the call
 * worked, Reason holds a user-facing message (null unless one is passed), and the generic form
 * adds the payload in CallResult, which failure paths set to null.
 */
namespace EvmeVik.Models
{
    public class BasicCallResult<T>
    {
        public BasicCallResult(bool isSuccess, T callresult, string reason = null)
        {
            Success = isSuccess;
            Reason = reason;
            CallResult = callresult;
        }
        public bool Success { get; set; }
        public string Reason { get; set; }
        public T CallResult { get; set; }
    }

    public class BasicCallResult
    {
        public BasicCallResult(bool isSuccess, string reason = null)
        {
            Success = isSuccess;
            Reason = reason;
        }
        public bool Success { get; set; }
        public string Reason { get; set; }
    }
}
