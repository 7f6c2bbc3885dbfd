/*
 * Persists a finished match in one SQLite transaction: it updates the match record, marks the
 * match as ended and writes every log row, committing all of them or rolling all back.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using SelreLin.IMatchService;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace SelreLin.MatchService
{
    public class MatchResultService : IMatchResultService
    {
        private IPersonalMatchService personalMatchService;
        private IPersonalMatchAlreadyService personalMatchAlreadyService;
        private IPMatchLogService pMatchLogService;

        public MatchResultService(IPersonalMatchService personalMatch, IPersonalMatchAlreadyService alreadyService, IPMatchLogService matchLogService)
        {
            personalMatchService = personalMatch;
            personalMatchAlreadyService = alreadyService;
            pMatchLogService = matchLogService;
        }

        /// <summary>
        /// pid keys the match and status updates, while id keys the log rows. Returns true after
        /// commit and false after a rollback; exceptions from GetCon or Open happen before the try
        /// and reach the caller.
        /// </summary>
        public bool SaveMatchResult(int pid, int id, string matchStartTime, string matchEndTime, string blueFinalScore, string redFinalScore, string temp_winner, string temp_winby, List<SQLiteParameter[]> listparameters)
        {
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            using (var trans = con.BeginTransaction())
            {
                try
                {
                    personalMatchService.UpdatePersonalMatch(pid, matchStartTime, matchEndTime, blueFinalScore, redFinalScore, con, trans);
                    personalMatchAlreadyService.UpdatePersonalMatchAlreadyById(pid, PssEnum.MatchStatus.MatchEnd, con, trans);
                    foreach (var item in listparameters)
                    {
                        // Index 1 of each caller-supplied array is overwritten in place with p_id
                        // = id, so every array needs at least two slots; a shorter one throws,
                        // which rolls the whole save back.
                        item[1] = new SQLiteParameter("p_id", id);
                        pMatchLogService.AddMatchLog(id, item, con, trans);
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Any failure in the updates or log writes undoes all of them, then the error
                    // is logged and the connection closed before returning false.
                    trans.Rollback();
                    Log.Error(MatchException.GetError(ex));
                    con.Close();
                    return false;
                }
            }
            con.Close();
            return true;
        }
    }
}
