/*
 * Loads the match list for the 指导员系统 from a SQL Server database and returns it as a DataTable. The
 * connection string comes from the "MatchGetWayOvrPath" appSettings key. One fixed query joins
 * each match with its session, court, phase, event, weight division, sex and the two competitors
 * with their delegations. Every description table is read in its 'CHN' language rows. The method
 * opens and closes its own connection, so callers need no setup and no order of calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SelreLin.Data.Core
{
    public static class CDataPersistence
    {
        #region 指导员系统数据转换
        /// <summary>
        /// Returns a table whose columns carry the aliases in the SELECT list, such as status,
        /// internalId, blueName and Winner, in session order. Any failure leaves it empty or partly
        /// filled rather than throwing.
        /// </summary>
        public static DataTable GetJinjiMatchList()
        {
            // Each call builds a new connection, adapter and table, so calls share no state.
            SqlConnection _connection = new SqlConnection();
            SqlDataAdapter _adapter = new SqlDataAdapter();
            DataTable _dt = new DataTable();
            try
            {
                // 获取配置文件中的连接字符串
                _connection.ConnectionString = ConfigurationManager.AppSettings["MatchGetWayOvrPath"];
                // 打开数据库连接
                _connection.Open();
                // Matches with F_MatchStatusID 100 or 110 get '官方' and all others get '未开始'.
                // Position 1 supplies the blue columns and position 2 the red ones. Winner looks
                // only at the position-1 result row: 1 gives '青方', 2 gives '红方', and anything
                // else, or no row, gives ''. The WHERE clause tests E.F_CompetitionTypeID, so a
                // match with no event row is dropped even though its join is LEFT. A match missing
                // only its descriptions or a competitor stays, with nulls in those columns.
                SqlCommand cmd = _connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT [status] = CASE WHEN M.F_MatchStatusID IN (100,110) THEN '官方' else '未开始' end,
	internalId = M.F_RaceNum,
    WebId = M.F_MatchID,
	Phase = PD.F_PhaseShortName,
	Contest = ED.F_EventShortName,
	Gender = SD.F_SexShortName,
	blueName = RD1.F_ShortName,
	BwtfId = TR1.F_RegisterID,
	blueCompany = DD1.F_DelegationShortName,
	redName = RD2.F_ShortName,
	RwtfId = TR2.F_RegisterID,
	redCompany = DD2.F_DelegationShortName,
	Winner = case when  MR1.F_ResultID = 1 THEN '青方'  when  MR1.F_ResultID = 2 THEN '红方' else '' end,
	Venue = C.F_CourtCode,
	HL =W.F_HeadLevel,
	BL = W.F_BodyLevel,
	DiffScore = P.F_DifferencialScore,
	MaxGamJeom = E.F_MaxGamJeom,
	Rounds = P.F_Round
FROM TS_Match AS M
left join TS_Session as s
	on s.F_SessionID = m.F_SessionID
left join TC_Court as C
	ON C.F_CourtID = M.F_CourtID 
LEFT JOIN TS_Match_Des AS MD
	ON MD.F_MatchID = M.F_MatchID AND MD.F_LanguageCode= 'CHN'
LEFT JOIN TS_Phase AS P
	ON P.F_PhaseID = M.F_PhaseID
LEFT JOIN TS_Phase_Des AS PD
	ON PD.F_PhaseID = P.F_PhaseID AND PD.F_LanguageCode= 'CHN'
LEFT JOIN TS_Event AS E
	ON E.F_EventID = P.F_EventID
LEFT JOIN TD_WeightDivision AS W
		ON E.F_WeightID = W.F_WeightID
LEFT JOIN TS_Event_Des AS ED
	ON ED.F_EventID = E.F_EventID AND ED.F_LanguageCode = 'CHN'
LEFT JOIN TC_Sex_Des AS SD
	ON SD.F_SexCode = E.F_SexCode AND SD.F_LanguageCode = 'CHN'
LEFT JOIN TS_Match_Result AS MR1
	ON MR1.F_MatchID = M.F_MatchID AND MR1.F_CompetitionPosition = 1
LEFT JOIN TR_Register AS TR1
	ON TR1.F_RegisterID = MR1.F_RegisterID
LEFT JOIN TR_Register_Des AS RD1
	ON RD1.F_RegisterID = TR1.F_RegisterID AND RD1.F_LanguageCode = 'CHN'
LEFT JOIN TC_Delegation_Des AS DD1	
	ON DD1.F_DelegationID = TR1.F_DelegationID AND DD1.F_LanguageCode = 'CHN'
LEFT JOIN TS_Match_Result AS MR2
	ON MR2.F_MatchID = M.F_MatchID AND MR2.F_CompetitionPosition = 2
LEFT JOIN TR_Register AS TR2
	ON TR2.F_RegisterID = MR2.F_RegisterID
LEFT JOIN TR_Register_Des AS RD2
	ON RD2.F_RegisterID = TR2.F_RegisterID AND RD2.F_LanguageCode = 'CHN'
LEFT JOIN TC_Delegation_Des AS DD2	
	ON DD2.F_DelegationID = TR2.F_DelegationID AND DD2.F_LanguageCode = 'CHN'
WHERE E.F_CompetitionTypeID =1 AND M.F_RaceNum IS NOT NULL 
order by s.F_SessionNumber,M.F_OrderInSession 


                ";
                // Fill opens nothing here because the connection is already open, so the table is
                // loaded on that connection.
                _adapter.SelectCommand = cmd;
                _adapter.Fill(_dt);
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Close runs on every path, including when Open itself failed. Calling Close on a
                // connection that never opened does not throw.
                _connection.Close();
            }
            return _dt;
        }

        #endregion
    }
}
