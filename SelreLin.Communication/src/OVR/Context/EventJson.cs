/*
 * Holds one match event as plain settable properties: match and round identifiers, timestamps kept
 * both as numbers and as strings, an event type, each side's points, penalties, round wins and hit
 * levels, the round clock, and nested PowerS and MsgResultZM objects. There is no logic, so values
 * arrive exactly as a serializer or caller sets them.
 */
namespace SelreLin.Communication.OVR.Context
{
    public class EventJson
    {
        public string matchWinner { get; set; }  //选其他值

        public string matchFinalDecision { get; set; }


        public string matchNumber { get; set; }

        public int roundNumber { get; set; }


        /// <summary>
        /// Stored beside its string form; nothing here keeps the two in step.
        /// </summary>
        public long tkStrikeSystemTimestamp { get; set; }


        public string tkStrikeSystemTimestampStr { get; set; }


        public long roundTimestamp { get; set; }


        public string roundTimestampStr { get; set; }


        public string eventType { get; set; }


        public int bluePoints { get; set; }


        public int bluePenalties { get; set; }


        public int blueRoundWins { get; set; }

        public int redPoints { get; set; }


        public int redPenalties { get; set; }

        public int redRoundWins { get; set; }


        public int RoundMinute { get; set; }

        public string RoundWin { get; set; }

        public int RoundSecond { get; set; }


        public int blueBodyLevel { get; set; }


        public int blueHeadLevel { get; set; }

        public int redBodyLevel { get; set; }


        public int redHeadLevel { get; set; }

        public double bodylevel { get; set; }

        public PowerS PowerS { get; set; }

        public int AddType { get; set; }

        public MsgResultZM MsgResultZM {get; set;}

    }
}
