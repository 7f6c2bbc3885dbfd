namespace SelreLin.Model.LoginModel
{
    /// <summary>
    /// Request body that resets a password using a phone number and a verification code.
    /// </summary>
    public class PostNewPwdJson
    {
        public string phone;
        public string code;
        public string password;
    }
}
