using SelreLin.Model.AppModel;
using System.Data;

namespace SelreLin.Data.Core.IDataService
{
    /// <summary>
    /// Contract for the default round settings. Changes go through a model object and reads come
    /// back as a table.
    /// </summary>
    public interface IPDefaultRoundConfig
    {

        /// <summary>
        /// 更新回合默认设置
        /// </summary>
        /// <param name="pDefaultRoundConfigModel"></param>
        /// <returns></returns>
        int UpdatePDefaultRoundConfig(PDefaultRoundConfigModel pDefaultRoundConfigModel);

        /// <summary>
        /// 获取回合默认有效信息
        /// </summary>
        /// <returns></returns>
        DataTable GetPDefaultRoundConfig();
    }
}
