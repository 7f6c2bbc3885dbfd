using SelreLin.Model.AppModel;
using System.Data;
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for links between a schedule and its saved configuration.
    /// </summary>
    public interface IPersonalMatch
    {

        /// <summary>
        /// 根据对应的编号，删除对应的对阵表中的关联记录，记录保存在数据库
        /// </summary>
        /// <param name="matchnumber"></param>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int DelPersonalMatch(string matchnumber, SQLiteConnection conn, SQLiteTransaction transaction);


        /// <summary>
        /// 添加已保存的按按配置事务添加 
        /// </summary>
        /// <param name="PerMat"></param>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int AddPersonalMatch(ChuanPerMat PerMat, SQLiteConnection conn, SQLiteTransaction transaction);

        /// <summary>
        /// 根据对应的pid，查询所有对应的存储记录
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        DataTable LikeFlagWhere(int pid);
    }
}
