/*
 * Pairs match data with included resources. Both lists start empty, not null, on a new instance.
 */
using SelreLin.Model.AppModel.WT.Match.Included;
using System.Collections.Generic;

namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchDataList
    {
        public List<MatchData> dataList = new List<MatchData>();
        public List<MatchIncluded> includedList = new List<MatchIncluded>();

    }
}
