using SelreLin.ConfigFile;
using SelreLin.Model.AppModel;
using System.Data;
using System.Management;
using SelreLin.Data.Core.IDataService;
using SelreLin.Data;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 功能管理
    /// </summary>
    public interface IFunctionManagerService
    {
        /// <summary>
        /// 视频地址
        /// </summary>
        /// <returns></returns>
        DataTable GetOvrUrl();

        /// <summary>
        /// 获取动态计分地址
        /// </summary>
        /// <returns></returns>
        DataTable GetWTUDPUrl();


        /// <summary>
        /// 根据pid查找对应记录
        /// </summary>
        /// <param name="pid">pid</param>
        /// <returns>记录表</returns>
        DataTable SelectMatchLogByPid(int pid);

        /// <summary>
        /// 获取语音地址
        /// </summary>
        void GetSoundPath();

        /// <summary>
        /// 加载默认配置
        /// </summary>
        DataTable GetPDefaultRoundConfig();


        /// <summary>
        /// 更新默认配置
        /// </summary>
        /// <returns></returns>
        int UpdatePDefaultRoundConfig(PDefaultRoundConfigModel pDefaultRoundConfigModel);

        /// <summary>
        /// 加载个人比赛成绩
        /// </summary>
        /// <returns></returns>
        DataTable GetPersonalMatchResult();


        /// <summary>
        /// 删除个人比赛成绩
        /// </summary>
        /// <returns></returns>
        void DelMatchResult(int pid);


    }

}
