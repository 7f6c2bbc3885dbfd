/*
 * Declares saving a match result from string times, scores, winner and win method plus SQLite
 * parameter arrays, returning success as a bool.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 比赛结果(MatchResultService)
    /// </summary>
    public interface IMatchResultService
    {
        bool SaveMatchResult(int pid, int id, string matchStartTime, string matchEndTime, string blueFinalScore, string redFinalScore, string temp_winner, string temp_winby, List<SQLiteParameter[]> listparameters);
    }
}
