using System.Data;
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for per-match logs. Every log row is tied to a personal-match pid.
    /// </summary>
    public interface IPMatchLogService
    {
        /// <summary>
        /// 根据对应的pid添加对应的比赛日志
        /// </summary>
        /// <param name="p_id"></param>
        /// <param name="sQLiteParameters"></param>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int AddMatchLog(int p_id, SQLiteParameter[] sQLiteParameters, SQLiteConnection conn, SQLiteTransaction transaction);

        /// <summary>
        /// 通过对应的PID查询比赛日志，同时根据ID进行排序
        /// </summary>
        /// <param name="p_id"></param>
        /// <returns></returns>
        DataTable SelectMatchLogByPid(int p_id);


        /// <summary>
        /// 根据对应的pid删除对应的比赛日志
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        int DelPMatchLog(int pid);
    }
}
