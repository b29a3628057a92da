/*
 * Pairs a value of type T with an error flag and message.
 */
namespace Common
{
    public class ApiResult<T>
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public T Value { get; set; }
    }
}
