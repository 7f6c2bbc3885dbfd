/*
 * Athlete resource shaped as type, id and attributes. The attributes object is created up front,
 * so it is never null on a new instance.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchAthletes
    {
        public string type { get; set; }
        public string id { get; set; }
        public MatchAthletesAttributes attributes = new MatchAthletesAttributes();
    }

    public class MatchAthletesAttributes
    {
        public string competitorType { get; set; }
        public string printName { get; set; }
        public string printInitialName { get; set; }
        public string tvName { get; set; }
        public string tvInitialName { get; set; }
        public string scoreboardName { get; set; }
        /// <summary>
        /// Rank and seed are strings here, unlike the int fields in CompetitorAttributes.
        /// </summary>
        public string rank { get; set; }
        public string seed { get; set; }
        public string country { get; set; }
    }

    /// <summary>
    /// Declares no members.
    /// </summary>
    public class MatchAthletesRelationships
    { }
}
