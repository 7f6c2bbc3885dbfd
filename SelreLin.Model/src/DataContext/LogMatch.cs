/*
 * Stores a match's log row: number, start and end times, phase, gender, contest, weight, each
 * side's name, flag and video quota, maximum penalties, begin time and score.
 */
namespace SelreLin.Model.DataContext
{
    public class LogMatch
    {
        public int pid { get; set; }
        public string matchNumber { get; set; }
        public string matchStartTime { get; set; }
        public string matchEndTime { get; set; }
        public string phase { get; set; }
        public string gender { get; set; }
        public string contest { get; set; }
        public string weight { get; set; }
        public string blueAthleteName { get; set; }
        public string blueAthleteFlag { get; set; }
        public string blueVideoQuota { get; set; }
        public string redAthleteName { get; set; }
        public string redAthleteFlag { get; set; }
        public string redVideoQuota { get; set; }
        public string maxGamJeom { get; set; }
        /// <summary>
        /// Only the three levels and pid are integers; every time, quota and the score stay
        /// strings.
        /// </summary>
        public int bodyLevel { get; set; }
        public int headLevel { get; set; }
        public int punchHitLevel { get; set; }
        public string beginTime { get; set; }
        public string score { get; set; }
    }
}
