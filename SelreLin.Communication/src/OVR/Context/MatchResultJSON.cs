/*
 * Carries a finished match's outcome: ids, winner color, a MatchWinner with name, wtfId and flag
 * abbreviation, the final decision string, and each side's points and video quota, as plain
 * properties without validation.
 */
namespace SelreLin.Communication.OVR.Context
{
    public class MatchResultJSON
    {
        public string vmMatchInternalId { get; set; }


        public string matchNumber { get; set; }


        public string matchWinnerColor { get; set; }

        public MatchWinner matchWinner { get; set; }


        public string matchFinalDecision { get; set; }


        public int bluePoints { get; set; }

        public int blueVideoQuota { get; set; }


        public int redPoints { get; set; }

        public int redVideoQuota { get; set; }

    }

    public class MatchWinner
    {

        public string name { get; set; }


        public string wtfId { get; set; }


        public string flagAbbreviation { get; set; }

    }
}
