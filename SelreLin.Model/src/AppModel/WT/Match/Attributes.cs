/*
 * Match header fields plus schedule, result, score and penalties objects, all created up front.
 * Round is a plain int here, so unlike MatchAttributes an unset round reads as 0.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Match
{
    public class Attributes
    {
        public int mat { get; set; }
        public string number { get; set; }
        public string phase { get; set; }
        public string positionReference { get; set; }
        public int round { get; set; }
        public string roundTime { get; set; }

        public MatchSchedule schedule = new MatchSchedule();
        public MatchResult result = new MatchResult();
        public Score score = new Score();
        public Penalties penalties = new Penalties();
    }
}
