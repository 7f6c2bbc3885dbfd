/*
 * Public-field payload nested in CodeResult; mobile and sid are longs.
 */
namespace SelreLin.Model.LoginModel
{
    public class CodeData
    {
        public int code;
        public string msg;
        public int count;
        public double fee;
        public string unit;
        public long mobile;
        public long sid;
    }
}
