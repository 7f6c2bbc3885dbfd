/*
 * Contract for listing stages, adding or removing them by name within a caller's transaction, or
 * removing them by ID on their own.
 */
using System.ComponentModel.Design;
using System.Data;
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    public interface IStagerInfoService
    {

        DataTable SelectStage();

        int InfoStage(string name, SQLiteConnection conn, SQLiteTransaction transaction);

        int DelStage(string name, SQLiteConnection conn, SQLiteTransaction transaction);

        int DelStageWhere(int id);
    }
}
