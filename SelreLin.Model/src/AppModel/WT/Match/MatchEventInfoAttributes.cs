/*
 * Event description fields, all kept as strings. Gender and role are included as strings and are
 * not parsed into GenderEnum or RoleEnum here.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchEventInfoAttributes
    {
        public string discipline { get; set; }
        public string division { get; set; }
        public string gender { get; set; }
        public string name { get; set; }
        public string abbreviation { get; set; }
        public string weightCategory { get; set; }
        public string sportClass { get; set; }
        public string category { get; set; }
        public string role { get; set; }
    }
}
