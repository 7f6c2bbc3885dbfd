/*
 * Competitor naming, ranking and country fields. Rank and seed are plain ints here, while the
 * Included variant uses nullable ints and a char competitorType.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class CompetitorAttributes
    {
        public string competitorType { get; set; }
        public string printName { get; set; }
        public string printInitialName { get; set; }
        public string tvName { get; set; }
        public string tvInitialName { get; set; }
        public string scoreboardName { get; set; }
        public int rank { get; set; }
        public int seed { get; set; }
        public string country { get; set; }
    }
}
