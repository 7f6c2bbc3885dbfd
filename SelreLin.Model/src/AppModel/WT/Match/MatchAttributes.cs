/*
 * Match header like Match.Attributes except that round is nullable, so an unset round stays null
 * instead of 0. Schedule, result, score and penalties are created up front.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchAttributes
    {
        public int mat { get; set; }
        public string number { get; set; }
        public string phase { get; set; }
        public string positionReference { get; set; }
        public int? round { get; set; }
        public string roundTime { get; set; }

        public MatchSchedule schedule = new MatchSchedule();
        public MatchResult result = new MatchResult();
        public Score score = new Score();
        public Penalties penalties = new Penalties();
    }
}
