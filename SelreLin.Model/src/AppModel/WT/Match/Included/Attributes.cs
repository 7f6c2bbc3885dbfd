/*
 * Included competitor fields. competitorType holds a single character, and rank and seed are
 * nullable, so a missing value stays null rather than becoming 0.
 */
namespace SelreLin.Model.AppModel.WT.Match.Included
{
    public class Attributes
    {
        public char competitorType { get; set; }
        public string printName { get; set; }
        public string printInitialName { get; set; }
        public string tvName { get; set; }
        public string tvInitialName { get; set; }
        public string scoreboardName { get; set; }
        public int? rank { get; set; }
        public int? seed { get; set; }
        public string country { get; set; }
    }
}
