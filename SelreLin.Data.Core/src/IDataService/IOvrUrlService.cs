using System.Data;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for OVR broadcast endpoints, keyed by their url string.
    /// </summary>
    public interface IOvrUrlService
    {

        /// <summary>
        /// 查询所有OVRUDP URL记录
        /// </summary>
        /// <returns></returns>

        DataTable GetOvrUrl();

        /// <summary>
        /// 删除OVRUDP URL记录
        /// </summary>
        /// <returns></returns>

        void DeleteOvrUrl(string ovrUrl);

        /// <summary>
        /// 添加OVRUDP URL记录
        /// </summary>
        /// <returns></returns>

        int AddOvrUrl(string url);
    }
}
