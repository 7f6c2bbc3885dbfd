/*
 * Builds JSON request strings for the login, password-reset and verification-code calls, checks a
 * code response, and copies a login result into the account object from UserAccount.GetInstance.
 * The get*Jsonstring methods fill a model object and serialize it with JsonUtils.GetJson, and
 * DeserializeJsonToObject hands straight through to JsonUtils.
 */
using SelreLin.Model.LoginModel;
using SelreLin.Untiy.JsonExt;

namespace SelreLin.Untiy.UtilsExt
{

    public class LoginUtils
    {

        /// <summary>
        /// 验证码发码判断
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static bool IsGetCodeSuccess(CodeJson json)
        {
            if (json != null)
            {
                // Success needs a non-null response, status 200 and result.code 0; any other
                // combination returns false.
                if (json.status == 200)
                {

                    if (json.result.code == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
                return false;
        }


        /// <summary>
        /// 获取账号密码登录的json
        /// </summary>
        /// <returns></returns>
        public static string getAccountPwdJsonstring(string account, string pwd)
        {
            PostAccountPwdJson postAccountPwdJson = new PostAccountPwdJson
            {
                account = account,
                password = pwd
            };
            return JsonUtils.GetJson(postAccountPwdJson);
        }

        /// <summary>
        /// 获取修改密码的json字符串
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="code"></param>
        /// <param name="newPwd"></param>
        /// <returns></returns>
        public static string getNewPwdJsonstring(string phone, string code, string newPwd)
        {
            PostNewPwdJson postNewPwdJson = new PostNewPwdJson()
            {
                phone = phone,
                code = code,
                password = newPwd
            };
            return JsonUtils.GetJson(postNewPwdJson);
        }


        /// <summary>
        /// 获取验证码的Json字符串
        /// </summary>
        /// <returns></returns>
        public static string getCodeJsonstring(string code)
        {

            // The argument named code is stored in the phone field, so callers pass the phone
            // number here.
            PostCodeJson postCodeJson = new PostCodeJson()
            {
                phone = code
            };
            return JsonUtils.GetJson(postCodeJson);
        }


        /// <summary>
        /// 将json字符串反序列化为对象
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            return JsonUtils.DeserializeJsonToObject<T>(json);
        }


        /// <summary>
        ///  设置登录信息
        /// </summary>
        public static void SetPermission(LoginResult json)
        {
            // Writes into the object UserAccount.GetInstance returns rather than a new one, so
            // later readers of that account see these values.
            UserAccount account = UserAccount.GetInstance();
            // json, json.result and json.result.organization must be non-null, or the method
            // throws partway with Type already set.
            account.Type = json.result.type;
            int facilityOpenInt;
            // facilityOpen arrives as text; a value that does not parse, such as an empty string,
            // stores 0.
            if (int.TryParse(json.result.organization.facilityOpen, out facilityOpenInt))
            {
                account.FacilityOpen = facilityOpenInt;
            }
            else
            {
                account.FacilityOpen = 0;
            }

            account.OpenStartTime = json.result.organization.openStartTime;
            account.OpenEndTime = json.result.organization.openEndTime;
            account.EquipmentList = json.result.equipmentList;
            account.Id = json.result.organization.organizationId;
        }

    }




}
