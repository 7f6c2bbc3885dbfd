/*
 * Manages stage records through an injected IStagerInfoService. It deletes stages by id, replaces
 * a stage by name inside a SQLite transaction, and maps the stage table into Stage objects.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using SelreLin.IMatchService;
using SelreLin.Model.DataContext;
using SelreLin.Untiy;
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SelreLin.MatchService
{
    public class StageManageService : IStageManageService
    {
        IStagerInfoService iStageService;
        public StageManageService(IStagerInfoService _iStageService)
        {
            iStageService = _iStageService;
        }

        /// <summary>
        /// Delete Stages
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DelSages(int id)
        {
            return iStageService.DelStageWhere(id);
        }
        /// <summary>
        /// Insert Stage Info
        /// </summary>
        /// <param name="name"></param>
        public int InSages(string name)
        {
            // The delete of any stage with the same name and the insert share one connection and
            // transaction, so re-adding a name replaces the old row instead of duplicating it. A
            // failure in either step rolls both back, is logged, and returns 0.
            int result = 0;
            SQLiteConnection conn = SQLiteHelper.GetCon();
            conn.Open();
            using (var trans = conn.BeginTransaction())
            {
                try
                {
                    iStageService.DelStage(name, conn, trans);
                    result = iStageService.InfoStage(name, conn, trans);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    result = 0;
                    LogExt.Log.Error(MatchException.GetError(ex));
                }
            }
            conn.Close();
            return result;
        }
        /// <summary>
        /// Select Stages
        /// </summary>
        /// <returns></returns>
        public List<Stage> SelectStages()
        {
            DataTable dt = iStageService.SelectStage();
            // An empty table yields null rather than an empty list, so callers must check for
            // null; rows (1, "A") and (2, "B") give two Stage objects in table order.
            List<Stage> stageInfo = null;
            if (dt.Rows.Count > 0)
            {
                stageInfo = new List<Stage>();
                Stage stage;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Convert.ToInt32 throws on a DBNull ID, which aborts the whole mapping.
                    stage = new Stage
                    {
                        ID = Convert.ToInt32(dt.Rows[i]["ID"]),
                        StageName = dt.Rows[i]["StageName"].ToString()
                    };
                    stageInfo.Add(stage);
                }
            }
            return stageInfo;
        }
    }
}
