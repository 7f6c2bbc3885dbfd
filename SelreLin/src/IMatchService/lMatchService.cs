/*
 * Declares match and device data operations: adding and updating personal matches as
 * MatchConfiguration, importing a DataTable, and reading and updating MAC device info.
 */
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using System.Collections.Generic;
using System.Data;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 比赛与设备信息(MatchService)
    /// </summary>
    public interface lMatchService
    {
        int AddPersonalMatch(ChuanPerMat PerMat);

        MatchConfiguration SelMatchAlr(int pid);

        int DELMatchAlr(string MatchNumber);

        int UpdatePersonAlread(MatchConfiguration match);

        void UpdatePersonDownLoadStatus(int id, int status);

        void UpdatePersonDownLoadName(MatchConfiguration match);

        /// <summary>
        /// Takes its rows as a DataTable and reports success as a bool.
        /// </summary>
        bool AddExcelInfoToDb(DataTable dataTable);

        List<string> GetDistinctMacInfo();

        DataTable InitPlaceCombox(string placeStr);

        DataTable BindDataForMac();

        int UpdateMacInfo(MacInfoModel macInfoModel);
    }
}
