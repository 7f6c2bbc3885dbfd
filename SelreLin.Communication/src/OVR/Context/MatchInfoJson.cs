/*
 * Describes a scheduled match as nested data: a match record points to a MatchCategory with body
 * and head levels, blue and red MatchAthlete records with a video quota each, and a
 * MatchRoundSetting with the round count and each timed phase split into minute and second fields.
 * Only auto-properties, with no checks or defaults.
 */
namespace SelreLin.Communication.OVR.Context
{
    public class MatchInfoJson
    {
        public string internalId { get; set; }

        public string matchNumber { get; set; }


        public string phase { get; set; }

        public int matchStatusID { get; set; }

        public int courtOrder { get; set; }


        /// <summary>
        /// Reference-typed members such as category, the athletes and roundsConfig stay null until
        /// assigned; nothing here creates them.
        /// </summary>
        public MatchCategory category { get; set; }
        public MatchAthlete blueAthlete { get; set; }

        public int blueAthleteVideoQuota { get; set; }
        public MatchAthlete redAthlete { get; set; }


        public int redAthleteVideoQuota { get; set; }
        public MatchRoundSetting roundsConfig { get; set; }
    }

    public class MatchCategory
    {

        public string name { get; set; }


        public string gender { get; set; }


        public string subCategory { get; set; }


        public int bodyLevel { get; set; }


        public int headLevel { get; set; }

    }


    public class MatchAthlete
    {

        public string name { get; set; }

        public string wtfId { get; set; }

        public string flagAbbreviation { get; set; }
    }


    public class MatchRoundSetting
    {

        public int rounds { get; set; }


        public int roundTimeMinutes { get; set; }


        /// <summary>
        /// Paired with roundTimeMinutes, like each minutes/seconds pair below; no code here
        /// combines the pair or range-checks the seconds.
        /// </summary>
        public int roundTimeSeconds { get; set; }


        public int kyeShiTimeMinutes { get; set; }


        public int kyeShiTimeSeconds { get; set; }


        public int restTimeMinutes { get; set; }


        public int restTimeSeconds { get; set; }

        /// <summary>
        /// Stored on its own; nothing here links this flag to the two golden point time fields.
        /// </summary>
        public bool goldenPointEnabled { get; set; }

        public int goldenPointTimeMinutes { get; set; }

        public int goldenPointTimeSeconds { get; set; }
    }
}
