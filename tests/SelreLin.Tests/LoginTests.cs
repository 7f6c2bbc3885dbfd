/*
 * Signs in over HTTP against a local server from ResultsServerTests.StartStandIn, started for each
 * test and disposed after it. Login posts account and password as a UTF-8 form to /login and
 * deserializes the reply into LoginResult. A wrong password and an unknown account must return
 * their own login codes. A good login is then passed to LoginUtils.SetPermission, and the shared
 * UserAccount must hold an unexpired licence and equipment ids 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ResultsServer;
using SelreLin.Model.LoginModel;
using Newtonsoft.Json;
using SelreLin.Untiy.UtilsExt;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>The network version's sign-in (LoginWindow's calls, without the window) against the stand-in.</summary>
    public class LoginTests : IDisposable
    {
        readonly StandInServer server;
        readonly string url;

        public LoginTests()
        {
            // The out parameter gives the server's base address, and the login path is appended to
            // it.
            server = ResultsServerTests.StartStandIn(out url);
            url += "/login";
        }

        public void Dispose() => server.Dispose();

        // JsonUtils.DeserializeJsonToObject (what LoginWindow calls) names MessageBox, so it can't run
        // here; it is Newtonsoft's default deserializer, which this calls directly.
        LoginResult Login(string account, string password) =>
            JsonConvert.DeserializeObject<LoginResult>(HttpUtils.GetStringFromResponse(HttpUtils.CreatePostHttpResponse(url,
                new Dictionary<string, string> { { "account", account }, { "password", password } }, Encoding.GetEncoding("utf-8"))));

        [Fact]
        public void AccountSignsInAndItsLicenceAndEquipmentAreKept()
        {
            Assert.Equal((int)UserLoginStatus.PwdError, Login("club01", "wrong").result.logincode);
            Assert.Equal((int)UserLoginStatus.UnRegistered, Login("nobody", "x").result.logincode);

            LoginResult ok = Login("club01", "club01-pass");
            Assert.Equal(200, ok.status);
            Assert.Equal((int)UserLoginStatus.NormalUser, ok.result.logincode);
            // SetPermission writes the result into the shared instance that
            // UserAccount.GetInstance returns on the next line.
            LoginUtils.SetPermission(ok);
            UserAccount account = UserAccount.GetInstance();
            Assert.False(account.IsAuthorityExpired());
            Assert.Equal(new[] { 1, 2 }, account.EquipmentList.ConvertAll(x => x.equipmentId));
        }
    }
}
