namespace SelreLin.Model.LoginModel
{
    /// <summary>
    /// Request body that asks for a verification code for a phone number.
    /// </summary>
    public class PostCodeJson
    {
        public string phone;
    }
}
