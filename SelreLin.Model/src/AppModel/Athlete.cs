/*
 * Holds an athlete's name, identifiers and flag data as plain settable strings, with two separate
 * flag abbreviation properties alongside a flag name and flag path.
 */
namespace SelreLin.Model.AppModel
{
    public class Athlete
    {
        public string name { get; set; }
        public string wtfId { get; set; }
        public string flagAbbr { get; set; }
        public string flagAbbreviation { get; set; }
        public string FlagName { get; set; }//国旗名称
        public string FlagPath { get; set; }//国旗地址
        public string WTCompetitorId { get; set; }
        public string WTTVShortName { get; set; }
        public string WTTVLongName { get; set; }
    }
}
