/*
 * Exposes one static DoctTime that every reader of roundTime shares.
 */
namespace SelreLin.Model.AppModel
{
    public class DoctTimeModel
    {
        //每局开始比赛总时间显示定义
        public static DoctTime roundTime = new DoctTime();
    }
}
