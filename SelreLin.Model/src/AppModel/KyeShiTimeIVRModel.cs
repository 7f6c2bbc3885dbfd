/*
 * Holds its own static KyeShiTime, separate from the one in KyeShiTimeModel.
 */
namespace SelreLin.Model.AppModel
{
    public class KyeShiTimeIVRModel
    {
        //每局开始比赛总时间显示定义
        public static KyeShiTime roundTime = new KyeShiTime();
    }
}
