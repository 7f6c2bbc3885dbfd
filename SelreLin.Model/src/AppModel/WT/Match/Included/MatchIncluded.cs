/*
 * One included resource: a type, an id and an attributes object created up front.
 */
namespace SelreLin.Model.AppModel.WT.Match.Included
{
    public class MatchIncluded
    {
        public string type { get; set; }
        public string id { get; set; }
        public Attributes attributes = new Attributes();
    }
}
