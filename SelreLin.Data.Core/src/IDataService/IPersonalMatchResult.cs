using System.Data;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for winner rows keyed by pid or match number.
    /// </summary>
    public interface IPersonalMatchResult
    {

        /// <summary>
        /// 添加胜者方法
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="temp_winner"></param>
        /// <param name="temp_winby"></param>
        /// <returns></returns>
        int AddPersonalMatchResult(int pid, string temp_winner, string temp_winby);


        /// <summary>
        /// 删除对应编号的对阵表记录
        /// </summary>
        /// <param name="matchnumber"></param>
        /// <returns></returns>
        int DelPersonalMatchResult(string matchnumber);
        /// <summary>
        /// 删除对应编号的对阵表记录
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        int DelPersonalMatchResult(int pid);

        /// <summary>
        /// 获取对阵表
        /// </summary>
        /// <returns></returns>
        DataTable GetPersonalMatchResult();
        /// <summary>
        /// 获取对阵表
        /// </summary>
        /// <param name="matchnumber"></param>
        /// <returns></returns>
        DataTable GetPersonalMatchResultwhere(int matchnumber);
    }
}
