/*
 * Configuration resource built on the MatchMatchConfigurations attribute types, with its
 * attributes created up front.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchMatchConfigurations
    {
        public string type { get; set; }
        public string id { get; set; }
        public MatchMatchConfigurationsAttributes attributes = new MatchMatchConfigurationsAttributes();
    }
}
