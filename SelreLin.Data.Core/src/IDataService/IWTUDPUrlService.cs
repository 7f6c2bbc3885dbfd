using System.Data;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for WT broadcast endpoints. Each url is stored with its supplier.
    /// </summary>
    public interface IWTUDPUrlService
    {

        /// <summary>
        /// 查询所有WTUDPUrl记录
        /// </summary>
        /// <returns></returns>
        DataTable GetWTUDPUrl();

        /// <summary>
        /// 删除WTUDP URL记录
        /// </summary>
        /// <returns></returns>
        void DeleteWTUDPUrl(string url);

        /// <summary>
        /// 添加WTUDP URL记录
        /// </summary>
        /// <returns></returns>
        int AddWTUDPUrl(string url, string supplier);
    }
}
