/*
 * Holds a single static KyeShiTime shared by every reader of roundTime.
 */
namespace SelreLin.Model.AppModel
{
    public class KyeShiTimeModel
    {
        //每局开始比赛总时间显示定义
        public static KyeShiTime roundTime = new KyeShiTime();
    }
}
