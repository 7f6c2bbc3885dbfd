using SelreLin.Model.DataContext;
using System.Data;
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for the stored MAC list. Reads return DataTables, while writes return an int from
    /// the database call.
    /// </summary>
    public interface IMacInfoService
    {
        /// <summary>
        /// 获取所有Mac列表
        /// </summary>
        /// <returns></returns>
        DataTable GetMacInfo();

        /// <summary>
        /// 添加Mac列表
        /// </summary>
        /// <returns></returns>
        int AddMacInfoList(MacInfoModel macInfoModel, SQLiteConnection conn = null, SQLiteTransaction transaction = null);

        /// <summary>
        /// 更新Mac实体类
        /// </summary>
        /// <param name="macInfoModel"></param>
        /// <returns></returns>
        int UpdateMacInfo(MacInfoModel macInfoModel);

        /// <summary>
        /// 清除Mac实体类
        /// </summary>
        /// <returns></returns>
        int DelMacInfo(SQLiteConnection conn = null, SQLiteTransaction transaction = null);

        /// <summary>
        /// 查询AC记录的列表（不重复列表)
        /// </summary>
        /// <returns></returns>
        DataTable GetDistinctMacInfo();

        /// <summary>
        /// 查询某字段下的实体列表
        /// </summary>
        /// <param name="macField"></param>
        /// <returns></returns>
        DataTable GetMacInfoByMacField(string macField);
    }
}
