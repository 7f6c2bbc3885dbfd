/*
 * Stores and reads match and device-address data in SQLite through injected data services. Each
 * write method gets a connection from SQLiteHelper, opens it, starts a transaction and passes the
 * connection and transaction to every service call, so all of those statements commit together or
 * are rolled back together. Any exception is logged through MatchException.GetError and reported
 * to the caller as 0, false or nothing. Read methods call the services directly with no
 * transaction. SelMatchAlr builds a MatchConfiguration from one match row plus a flag lookup for
 * each athlete, and the MAC methods replace, list and edit device rows from an imported table.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SelreLin.MatchService
{
    /// <summary>
    /// Holds no state of its own beyond the four injected services, so calls do not depend on one
    /// another's order.
    /// </summary>
    public class MatchService : lMatchService
    {
        private IPersonalMatch personalMatch;
        private IPersonalMatchAlreadyService matchAlready;
        private IFlagInfoService iflagInfoService;
        private IMacInfoService macInfoService;

        /// <summary>
        /// The services are stored without a null check, so a null argument only fails when a
        /// method first uses that service.
        /// </summary>
        public MatchService(IMacInfoService _macInfoService, IPersonalMatch sonalMatch, IPersonalMatchAlreadyService already, IFlagInfoService i_flagInfoService)
        {
            personalMatch = sonalMatch;
            matchAlready = already;
            iflagInfoService = i_flagInfoService;
            macInfoService = _macInfoService;
        }

        /// <summary>
        /// 先刪除再新增
        /// </summary>
        public int AddPersonalMatch(ChuanPerMat PerMat)
        {
            // Stays 0 unless the insert returns an id and every later step and the commit succeed.
            int ide = 0;
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            // The deletes and the insert share this transaction, so adding a match number that
            // already exists replaces its rows instead of duplicating them.
            using (var trans = con.BeginTransaction())
            {
                try
                {
                    //刪除
                    personalMatch.DelPersonalMatch(PerMat.MatchNumber, con, trans);
                    //DelOnePersonalMatchAlready
                    matchAlready.DelOnePersonalMatchAlready(PerMat.MatchNumber, con, trans);
                    //新增
                    ide = personalMatch.AddPersonalMatch(PerMat, con, trans);
                    // Only a positive id from the insert gets a matching already-row.
                    if (ide > 0)
                    {
                        // The new already-row is keyed by the id just returned by the insert, not
                        // by the match number.
                        matchAlready.AddPerMatchAlready(ide, PerMat, con, trans);
                    }
                    // Commit runs only after every step; if any step throws, the catch rolls back
                    // the deletes as well, so the earlier rows for that match number remain.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    ide = 0;
                    Log.Error(MatchException.GetError(ex));
                }
            }
            con.Close();
            // Returns 0 after a rollback, even if the insert had already produced an id.
            return ide;
        }

        /// <summary>
        /// Returns an empty MatchConfiguration when pid has no row; only the first row is read.
        /// </summary>
        public MatchConfiguration SelMatchAlr(int pid)
        {
            // The pid is passed to personalMatch here, not to the flag service, even though the
            // method names match.
            DataTable result = personalMatch.LikeFlagWhere(pid);
            MatchConfiguration mat = new MatchConfiguration();
            if (result.Rows.Count > 0)
            {
                // goldenPointEnabled is always set to true; only the golden point minutes and
                // seconds come from the row.
                RoundsConfig rounds = new RoundsConfig()
                {
                    rounds = Convert.ToInt32(result.Rows[0]["rounds"]),
                    roundTimeMinutes = Convert.ToInt32(result.Rows[0]["roundTimeMinutes"]),
                    roundTimeSeconds = Convert.ToInt32(result.Rows[0]["roundTimeSeconds"]),
                    kyeShiTimeMinutes = Convert.ToInt32(result.Rows[0]["kyeShiTimeMinutes"]),
                    kyeShiTimeSeconds = Convert.ToInt32(result.Rows[0]["kyeShiTimeSeconds"]),
                    restTimeMinutes = Convert.ToInt32(result.Rows[0]["restTimeMinutes"]),
                    restTimeSeconds = Convert.ToInt32(result.Rows[0]["restTimeSeconds"]),
                    goldenPointEnabled = true,
                    goldenPointTimeMinutes = Convert.ToInt32(result.Rows[0]["goldenPointTimeMinutes"]),
                    goldenPointTimeSeconds = Convert.ToInt32(result.Rows[0]["goldenPointTimeSeconds"])
                };

                // Columns map to different names: name comes from "weight", subCategory from
                // "Competitions" and punchLevel from "punchHitLevel".
                Category category = new Category
                {
                    name = result.Rows[0]["weight"].ToString(),
                    gender = result.Rows[0]["gender"].ToString(),
                    subCategory = result.Rows[0]["Competitions"].ToString(),
                    bodyLevel = Convert.ToInt32(result.Rows[0]["bodyLevel"]),
                    headLevel = Convert.ToInt32(result.Rows[0]["headLevel"]),
                    punchLevel = Convert.ToInt32(result.Rows[0]["punchHitLevel"])
                };
                // matchName reads the "subCategory" column, which differs from the column that
                // fills Category.subCategory.
                mat.matchName = result.Rows[0]["subCategory"].ToString();
                mat.matchNumber = result.Rows[0]["matchNumber"].ToString();
                mat.phase = result.Rows[0]["phase"].ToString();
                mat.roundsConfig = rounds;
                mat.Category = category;
                // The blue abbreviation is both stored on the athlete and used as the key for the
                // flag lookup below.
                string strTempBlue = result.Rows[0]["blueFlagAbbreviation"].ToString();
                // A flag with no matching row keeps an empty FlagPath; only the first match is
                // used.
                DataTable blueInfor = iflagInfoService.LikeFlagWhere(strTempBlue);
                Athlete blue = new Athlete()
                {
                    name = result.Rows[0]["blueName"].ToString(),
                    wtfId = result.Rows[0]["blueWtfId"].ToString(),
                    flagAbbr = strTempBlue,
                    FlagPath = "",
                };
                if (blueInfor.Rows.Count > 0)
                {
                    blue.FlagPath = blueInfor.Rows[0]["FlagPath"].ToString();
                }
                mat.blueAthlete = blue;

                string strTempRed = result.Rows[0]["redFlagAbbreviation"].ToString();
                // Same lookup as for blue, so each athlete's flag is looked up separately even
                // when both abbreviations match.
                DataTable redInfor = iflagInfoService.LikeFlagWhere(strTempRed);
                Athlete red = new Athlete()
                {
                    name = result.Rows[0]["redName"].ToString(),
                    wtfId = result.Rows[0]["redWtfId"].ToString(),
                    flagAbbr = strTempRed,
                    FlagPath = "",
                };
                if (redInfor.Rows.Count > 0)
                {
                    red.FlagPath = redInfor.Rows[0]["FlagPath"].ToString();
                }
                mat.redAthlete = red;
                mat.differencialScore = Convert.ToInt32(result.Rows[0]["differencialScore"]);
                // The match id comes from the pid argument, not from a column, so it matches the
                // id the caller asked for.
                mat.CURRENT_MATCH_ID = pid;
                mat.blueAthleteVideoQuota = Convert.ToInt32(result.Rows[0]["blueAthleteVideoQuota"]);
                mat.redAthleteVideoQuota = Convert.ToInt32(result.Rows[0]["redAthleteVideoQuota"]);
                // paraTkdMatch is always false for configurations built here.
                mat.paraTkdMatch = false;
                // weight repeats the value already placed in Category.name.
                mat.weight = result.Rows[0]["weight"].ToString();
                mat.Competitions = result.Rows[0]["Competitions"].ToString();
                // Each Convert.ToInt32 here throws on a DBNull column, and that exception is not
                // caught.
                mat.maxAllowedGamJeoms = Convert.ToInt32(result.Rows[0]["MaxGamJeomLable"]);
            }
            return mat;
        }

        /// <summary>
        /// Returns 1 once both deletes have committed, or 0 after a rollback.
        /// </summary>
        public int DELMatchAlr(string MatchNumber)
        {
            // Set to 1 only after both deletes return; a failure in either delete or in the commit
            // resets it to 0 in the catch.
            int ide = 0;
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            using (var trans = con.BeginTransaction())
            {
                try
                {
                    personalMatch.DelPersonalMatch(MatchNumber, con, trans);
                    matchAlready.DelOnePersonalMatchAlready(MatchNumber, con, trans);
                    // A delete that finds no rows does not throw here, so 1 means the statements
                    // ran, not that a match was found.
                    ide = ide + 1;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    ide = 0;
                    Log.Error(MatchException.GetError(ex));
                }
            }
            con.Close();
            return ide;
        }

        /// <summary>
        /// Returns the updater's result, or 0 when the transaction is rolled back.
        /// </summary>
        public int UpdatePersonAlread(MatchConfiguration match)
        {
            int i = 0;
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            using (var trans = con.BeginTransaction())
            {
                try
                {
                    // Whatever count the updater returns is kept only if the commit also succeeds.
                    i = matchAlready.UpdatePersonAlread(match, con, trans);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    i = 0;
                    Log.Error(MatchException.GetError(ex));
                }
            }
            con.Close();
            return i;
        }

        public void UpdatePersonDownLoadStatus(int id, int status)
        {
            int i = 0;
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            using (var trans = con.BeginTransaction())
            {
                try
                {
                    // The status is passed through unchanged; a failure is only logged, and since
                    // the method returns nothing the caller cannot tell that the update was rolled
                    // back.
                    matchAlready.UpdatePersonDownLoad(id, status, con, trans);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    Log.Error(MatchException.GetError(ex));
                }
            }
            con.Close();
        }

        /// <summary>
        /// Same pattern as the status update: a failure rolls back and is logged, with no result
        /// returned.
        /// </summary>
        public void UpdatePersonDownLoadName(MatchConfiguration match)
        {
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            using (var trans = con.BeginTransaction())
            {
                try
                {
                    matchAlready.UpdatePersonDownLoadName(match, con, trans);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    Log.Error(MatchException.GetError(ex));
                }
            }
            con.Close();
        }

        /// <summary>
        /// 导入excel 后新添加mac数据
        /// </summary>
        /// <param name="dataTable">excel导入数据</param>
        /// <returns>操作结果</returns>
        public bool AddExcelInfoToDb(DataTable dataTable)
        {
            // Reused for each row; each iteration builds a new model, so no values carry over
            // between rows.
            MacInfoModel model = null;
            bool bRet = false;
            // The old list is deleted and the new one added in one transaction, so a failed
            // import keeps the old list.
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            // The transaction is not in a using block here; the catch rolls it back explicitly.
            SQLiteTransaction trans = con.BeginTransaction();
            try
            {
                //删除已有数据
                macInfoService.DelMacInfo(con, trans);

                // Every row must have Field, Label, Mac and Position columns; a missing column
                // throws, which rolls back the delete too. An empty table still commits the
                // delete, leaving no MAC rows and returning true.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    model = new MacInfoModel()
                    {
                        MacField = dataTable.Rows[i]["Field"].ToString(),
                        MacLabel = dataTable.Rows[i]["Label"].ToString(),
                        MacNum = dataTable.Rows[i]["Mac"].ToString(),
                        MacPosition = dataTable.Rows[i]["Position"].ToString()
                    };
                    //添加记录
                    macInfoService.AddMacInfoList(model, con, trans);
                }
                trans.Commit();
                // Set only after the commit returns, so true means the whole replacement was
                // stored.
                bRet = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                bRet = false;
                Log.Error(MatchException.GetError(ex));
            }
            con.Close();
            return bRet;
        }

        /// <summary>
        /// 获取不重复的Mac字段
        /// </summary>
        /// <returns>mac字段列表</returns>
        public List<string> GetDistinctMacInfo()
        {
            List<string> strSPlitList = new List<string>();
            // The distinct query is done by the data service; here each value is only converted to
            // a string.
            DataTable dt = macInfoService.GetDistinctMacInfo();
            // An empty result gives an empty list, not null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Values are trimmed and upper-cased, so callers compare them in that form.
                strSPlitList.Add(dt.Rows[i]["MacField"].ToString().Trim().ToUpper());
            }
            return strSPlitList;
        }

        /// <summary>
        /// 通过Mac字段获取对应数据
        /// </summary>
        /// <param name="placeStr">mac字段名称</param>
        /// <returns>查询结果</returns>
        public DataTable InitPlaceCombox(string placeStr)
        {
            // placeStr goes to the data service as given, with no trimming or case change here.
            return macInfoService.GetMacInfoByMacField(placeStr);
        }

        /// <summary>
        /// 绑定设置窗口显示数据
        /// </summary>
        /// <returns>显示数据</returns>
        public DataTable BindDataForMac()
        {
            // Returns the service's whole table for binding the settings window; no filtering is
            // done here.
            return macInfoService.GetMacInfo();
        }

        /// <summary>
        /// 保存修改数据
        /// </summary>
        /// <param name="macInfoModel">修改的内容</param>
        /// <returns>操作结果</returns>
        public int UpdateMacInfo(MacInfoModel macInfoModel)
        {
            // Unlike the import, this update runs without a transaction opened here and returns
            // the service's result unchanged.
            return macInfoService.UpdateMacInfo(macInfoModel);
        }
    }
}
