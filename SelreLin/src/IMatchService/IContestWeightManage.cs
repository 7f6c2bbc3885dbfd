/*
 * Declares management of contests and their weight classes, both handled as WeightContent;
 * contests are addressed by name and weight entries by integer id.
 */
using SelreLin.Model.DataContext;
using System.Collections.Generic;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 级别体重管理(ContestWeightManage)
    /// </summary>
    public interface IContestWeightManage
    {
        int AddContest(string name);

        int AddContestWei(WeightContent ali);

        int DelContest(string Contest);

        int DelContestWei(int id);

        List<WeightContent> listContest();

        /// <summary>
        /// Filters weight entries by contest name together with gender.
        /// </summary>
        List<WeightContent> listContwhere(string Contest, string Gender);

        List<WeightContent> Listselwc();

        int SelcContestInfo(string name);

        List<WeightContent> SelContestWeiWhere(string Contest);
    }
}
