/*
 * Outer reply shape: status, message, nested CodeResult and a long timestamp.
 */
namespace SelreLin.Model.LoginModel
{
    public class CodeJson
    {
        public int status;
        public string message;
        public CodeResult result;
        public long timestamp;
    }
}
