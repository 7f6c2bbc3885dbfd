namespace SelreLin.Model.LoginModel
{
    /// <summary>
    /// Request body for logging in with account and password.
    /// </summary>
    public class PostAccountPwdJson
    {
        public string account;
        public string password;
    }
}
