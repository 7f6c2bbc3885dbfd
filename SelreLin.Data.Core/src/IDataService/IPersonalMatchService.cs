using SelreLin.Model.AppModel;
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for individual-match schedules.
    /// </summary>
    public interface IPersonalMatchService
    {
        /// <summary>
        /// 保存赛制，参数为实体类
        /// </summary>
        /// <param name="personalMatch"></param>
        /// <returns></returns>
        int AddPersonalMatch(PersonalMatchModel personalMatch);

        /// <summary>
        /// 删除赛程，参数为赛程编号
        /// </summary>
        /// <param name="matchNumber"></param>
        /// <returns></returns>
        int DelPersonalMatch(string matchNumber);


        /// <summary>
        /// 获取对应最大的ID
        /// </summary>
        /// <returns></returns>
        int GetMaxIdByPersonalMatch();

        /// <summary>
        /// 通过主键ID更新比赛信息
        /// </summary>
        /// <param name="pid">唯一标识</param>
        /// <param name="matchStartTime">个人赛制比赛开始时间</param>
        /// <param name="matchEndTime">个人赛制比赛结束时间</param>
        /// <param name="blueFinalScore">蓝选手最终得分</param>
        /// <param name="redFinalScore">红选手最终得分</param>
        /// <returns></returns>
        int UpdatePersonalMatch(int pid, string matchStartTime, string matchEndTime, string blueFinalScore, string redFinalScore, SQLiteConnection conn, SQLiteTransaction transaction);
    }
}
