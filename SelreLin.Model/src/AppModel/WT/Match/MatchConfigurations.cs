/*
 * Configuration resource: a type, an id and an attributes object created at construction.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchConfigurations
    {
        public string type { get; set; }
        public string id { get; set; }
        public MatchConfigurationsAttributes attributes = new MatchConfigurationsAttributes();
    }
}
