/*
 * Middle layer holding code, msg, detail, a CodeData payload and a succ flag.
 */
namespace SelreLin.Model.LoginModel
{
    public class CodeResult
    {
        public int code;
        public string msg;
        public string detail;
        public CodeData data;
        public string throwable;
        public bool succ;
    }
}
