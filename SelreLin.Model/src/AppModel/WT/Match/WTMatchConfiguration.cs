/*
 * Bundles one match's data, both competitors, event info and configuration. Every member is
 * created at construction, so a new instance holds no null members.
 */
using SelreLin.Model.AppModel.WT.Action;

namespace SelreLin.Model.AppModel.WT.Match
{
    public class WTMatchConfiguration
    {
        public MatchData matchData = new MatchData();
        public HomeCompetitor homeCompetitor = new HomeCompetitor();
        public AwayCompetitor awayCompetitor = new AwayCompetitor();
        public MatchEventInfo events = new MatchEventInfo();
        public MatchConfigurations matchConfigurations = new MatchConfigurations();
    }
}
