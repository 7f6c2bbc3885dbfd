namespace SelreLin.Model.LoginModel
{
    /// <summary>
    /// Result.logincode of a login reply whose status is 200.
    /// </summary>
    public enum UserLoginStatus
    {
        NormalUser = 0,
        PwdError = 1,
        UnRegistered = 2
    }

    /// <summary>
    /// LoginResult.status other than 200: the request lacked data; the reply's message is shown.
    /// </summary>
    public enum ParamStatus
    {
        DataLoss = 400
    }
}
