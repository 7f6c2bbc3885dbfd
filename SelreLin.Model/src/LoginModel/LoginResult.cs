/*
 * Top-level login reply wrapping status, message, a Result and a timestamp.
 */
namespace SelreLin.Model.LoginModel
{
    public class LoginResult
    {
        public int status { get; set; }
        public string message { get; set; }
        public Result result { get; set; }
        public long timestamp { get; set; }
    }
}
