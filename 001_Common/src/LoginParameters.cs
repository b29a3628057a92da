/*
 * Carries a username and password pair, as data only.
 */
namespace Common
{
    public class LoginParameters
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
