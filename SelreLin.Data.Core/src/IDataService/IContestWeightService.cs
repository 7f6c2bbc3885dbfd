/*
 * Declares the data operations for contests and their weight entries. These cover adding and
 * looking up contests by name, adding weight records, and reading weight rows filtered by contest
 * or by contest and gender.
 */
using System.ComponentModel.Design;
using System.Data;
using System.Data.SQLite;

namespace SelreLin.Data.Core.IDataService
{
    public interface IContestWeightService
    {
        DataTable SelContestWeight();

        DataTable SelContest();

        int AddContest(string name);

        int SelcContestInfo(string name);

        int AddContestWei(Model.DataContext.WeightContent ali);

        /// <summary>
        /// 删除对应的赛项资料，在对应的事务中
        /// </summary>
        /// <param name="Contest"></param>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int DelContestWei(string Contest, SQLiteConnection conn, SQLiteTransaction transaction);

        /// <summary>
        /// 删除对应的赛项，在对应的事务中
        /// </summary>
        /// <param name="Contest"></param>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int DelContesti(string Contest, SQLiteConnection conn, SQLiteTransaction transaction);

        DataTable SelContestWeightWhere(string Contest);


        /// <summary>
        /// This overload deletes by numeric id with no connection or transaction, unlike the
        /// contest-name overload that joins the caller's transaction.
        /// </summary>
        int DelContestWei(int id);

        DataTable SelContWeiWhere(string Contest, string Gender);

        DataTable SelContestWeighgroup();
    }
}
