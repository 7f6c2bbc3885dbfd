/*
 * Home and away competitor shapes with the same members: a type, an id and a WT.Match attributes
 * object created with each instance.
 */
using System.Net.NetworkInformation;

namespace SelreLin.Model.AppModel.WT
{
    public class HomeCompetitor
    {
        public string type { get; set; }
        public string id { get; set; }
        public WT.Match.CompetitorAttributes attributes = new WT.Match.CompetitorAttributes();

    }

    public class AwayCompetitor
    {
        public string type { get; set; }
        public string id { get; set; }
        public WT.Match.CompetitorAttributes attributes = new WT.Match.CompetitorAttributes();
    }



}
