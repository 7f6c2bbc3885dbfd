/*
 * Reads and updates the Simulator table, which holds head, trunk and punch hit levels and a
 * referee count, through SQLiteHelper. The read opens its own command, while the update joins a
 * connection and transaction supplied by the caller.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class SimulatorHitLevelService : ISimulatorHitLevelService
    {
        public DataTable SelectSimulatorHitLevelById(int id)
        {
            string sql = "select * from Simulator where id = 1";
            // Only the first table of the returned DataSet is used.
            return SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];

        }


        public void UpdateSimulatorHitLevelById(int id, int headHitLevel, int bodyHitLevel, int punchHitLevel, int refereeNum, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            string sql = "update Simulator set head = @id, head = @head, trunk = @trunk, punch = @punch, refereeNum = @refereeNum where id = @id";
            SQLiteHelper.ExecuteNonQuery(sql, new SQLiteParameter[] { new SQLiteParameter("@id", id), new SQLiteParameter("@head", headHitLevel), new SQLiteParameter("@trunk", bodyHitLevel), new SQLiteParameter("@punch", punchHitLevel), new SQLiteParameter("@refereeNum", refereeNum) }, conn, transaction);
        }
    }
}
