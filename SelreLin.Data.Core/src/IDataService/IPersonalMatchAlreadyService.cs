using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.Enum;
using System.Data;
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for effective (Already) and downloaded (DownLoad) schedules. The two sets have
    /// separate add, update and delete methods.
    /// </summary>
    public interface IPersonalMatchAlreadyService
    {

        DataTable GetPersonalMatchAlready();

        DataTable GetPersonalMatchDownLoad();

        /// <summary>
        /// Runs without a transaction and needs both the match model and its round configuration.
        /// </summary>
        int AddPersonalMatchAlready(int pid, PersonalMatchModel personalMatchModel, RoundConfig roundConfig);

        int AddPersonalMatchDownLoad(WebPKMatch personalMatchModel);
        /// <summary>
        /// Deletes by match number without a transaction. DelOnePersonalMatchAlready does the same
        /// kind of delete inside one.
        /// </summary>
        int DelPersonalMatchAlready(string matchNumber);

        /// <summary>
        /// 更新已成效的对阵信息
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        int UpdatePersonalMatchAlreadyById(int pid, PssEnum.MatchStatus status, SQLiteConnection conn, SQLiteTransaction transaction);


        /// <summary>
        /// 插入对应的已保存配置项
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="permat"></param>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int AddPerMatchAlready(int pid, ChuanPerMat permat, SQLiteConnection conn, SQLiteTransaction transaction);


        /// <summary>
        /// 删除已成效的对阵信息
        /// </summary>
        /// <param name="matchnumber"></param>
        /// <returns></returns>
        int DelOnePersonalMatchAlready(string matchnumber, SQLiteConnection conn, SQLiteTransaction transaction);

        /// <summary>
        /// 清除下载的快捷方式
        /// </summary>
        /// <returns></returns>
        bool DelPersonalMatchDownLown();

        /// <summary>
        /// Updates from a MatchConfiguration inside the caller's transaction.
        /// </summary>
        int UpdatePersonAlread(MatchConfiguration match, SQLiteConnection conn, SQLiteTransaction transaction);

        /// <summary>
        /// 已下载的快捷方式数据里更新
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="status">状态</param>
        /// <param name="conn">事务链接</param>
        /// <param name="transaction">事务</param>
        void UpdatePersonDownLoad(int id, int status, SQLiteConnection conn, SQLiteTransaction transaction);

        /// <summary>
        /// 更新名称到本地
        /// </summary>
        /// <param name="match"></param>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        void UpdatePersonDownLoadName(MatchConfiguration match, SQLiteConnection conn, SQLiteTransaction transaction);
    }
}
