/*
 * Contract for reading a Simulator row and for updating its hit levels and referee count inside a
 * caller-supplied transaction.
 */
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    public interface ISimulatorHitLevelService
    {
        System.Data.DataTable SelectSimulatorHitLevelById(int id);

        void UpdateSimulatorHitLevelById(int id, int headHitLevel, int bodyHitLevel,
            int punchHitLevel, int refereeNum, SQLiteConnection conn, SQLiteTransaction transaction);
    }
}
