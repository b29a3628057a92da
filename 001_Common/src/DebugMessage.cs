/*
 * Carries a nickname together with one free-text message string.
 */
namespace Common
{
    public class DebugMessage
    {
        public string Nickname { get; set; }
        public string Message { get; set; }
    }
}
