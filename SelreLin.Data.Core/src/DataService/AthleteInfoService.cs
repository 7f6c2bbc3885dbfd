/*
 * Reads and writes athlete rows in the local SQLite AthleteInfo table through SQLiteHelper. Each
 * method builds one SQL string and runs it on its own.
 */
using SelreLin.Data.Core.IDataService;
using BrataVik.Data.Core.IDataService;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Model.DataContext;
using System.Data;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class AthleteInfoService : IAthleteInfoService
    {
        public int AddAthlete(AthleteInfo ali)
        {
            // AthleteID sits in the SQL with no quotes, so its escaped text must be a number. Name
            // and country are quoted.
            string strSql = string.Format("insert into AthleteInfo (AthleteName,AthleteID,AthleteCountry) values ('{0}',{1},'{2}')",
                SqlValue.Escape(ali.AthleteName), SqlValue.Escape(ali.AthleteID), SqlValue.Escape(ali.AthleteCountry));
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }
        public int DelAthleteID(int id)
        {
            // The int id goes into a quoted literal. This method and SelAthleteID both return the
            // helper's result as is.
            string strSql = string.Format("delete FROM AthleteInfo where id='{0}'",id);
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }

        public DataTable GetAthleteInfo()
        {
            string strSql = string.Format("select * from AthleteInfo");
            // Tables[0] needs the helper to return at least one table, even when no rows match.
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }
        public DataTable SelAthleteID(int id)
        {
            string strSql = string.Format("select * from AthleteInfo where AthleteID = '{0}'", id);
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }
    }
}
