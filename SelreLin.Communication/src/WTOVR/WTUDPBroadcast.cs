/*
 * Builds the text lines of a semicolon-separated line protocol without sending anything: most
 * methods return a three-letter tag and its fields, each followed by ";", ending in CRLF, so
 * MatchRound(2) gives "rnd;2;\r\n". Fields are inserted as given, so a value holding ';' or a line
 * break shifts every field after it, and a null string argument concatenates as empty. Several
 * builders map inputs to fixed codes and return an empty string, with no tag, when the input
 * matches no known case; callers pass whatever comes back to their own transport.
 */
namespace SelreLin.Communication.WTOVR
{
    public class WTUDPBroadcast
    {
       
       /// <summary>
       /// Fixed line with no tag or fields, ending in CRLF.
       /// </summary>
       public static string ConnectionSend()
        {
            string strSend = "HELLO\r\n";
            return strSend;
        }

        /// <summary>
        /// Fixed counterpart of ConnectionSend, also without fields.
        /// </summary>
        public static string DisconnectionSend()
        {
            string strSend = "BYBYE\r\n";
            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="mShortNameAthlete1"></param>
        /// <param name="mLongNameAthlete1"></param>
        /// <param name="mFlagAthlete1"></param>
        /// <param name="mShortNameAthlete2"></param>
        /// <param name="mLongNameAthlete2"></param>
        /// <param name="mFlagAthlete2"></param>
        public static string AthletesSend(string mShortNameAthlete1, string mLongNameAthlete1, string mFlagAthlete1, string mShortNameAthlete2, string mLongNameAthlete2, string mFlagAthlete2)
        {
            // Each athlete's short name, long name and flag follow its at1 or at2 tag;
            // ("A","Aa","X","B","Bb","Y") gives at1;A;Aa;X;at2;B;Bb;Y;\r\n.
            string    strSend = "at1;" + mShortNameAthlete1 + ";" + mLongNameAthlete1 + ";" + mFlagAthlete1 + ";at2;" + mShortNameAthlete2 + ";" + mLongNameAthlete2 + ";" + mFlagAthlete2 + ";\r\n";
            return strSend;
        }




        /// <summary>
        /// 从场地比赛列表传到裁判端
        /// </summary>
        /// <param name="mNo"></param>
        /// <param name="mRoundPhase"></param>
        /// <param name="mDiscipline"></param>
        /// <param name="mMat"></param>
        /// <param name="mColorAthlete1"></param>
        /// <param name="mTextColorAthlete1"></param>
        /// <param name="mColorAthlete2"></param>
        /// <param name="mTextColorAthlete2"></param>
        /// <param name="mGUID"></param>
        /// <param name="mAgeCategoryDivision"></param>
        /// <param name="mNumberOfPeriods"></param>
        /// <param name="mPeriodDuration"></param>
        /// <param name="mClockType"></param>
        /// <param name="mHitLevelBody"></param>
        /// <param name="mHitLevelHead"></param>
        public static string MatchLoadSend(string mNo, string mRoundPhase, string mDiscipline, string mMat, string mColorAthlete1, string mTextColorAthlete1, string mColorAthlete2, string mTextColorAthlete2, string mGUID, string mAgeCategoryDivision
            , string mNumberOfPeriods, string mPeriodDuration, string mClockType, string mHitLevelBody, string mHitLevelHead
            )
        {
            // The local copies change no value; the line below uses them in parameter order.
            string txtchmNo = mNo;
            string txtchmRoundPhase = mRoundPhase;
            string txtchmDiscipline = mDiscipline;
            string txtchmMat = mMat;
            string txtchmColorAthlete1 = mColorAthlete1;
            string txtchmTextColorAthlete1 = mTextColorAthlete1;
            string txtchmColorAthlete2 = mColorAthlete2;
            string txtchmTextColorAthlete2 = mTextColorAthlete2;
            string txtchmGUID = mGUID;
            string cmbchmAgeCategoryDivision = mAgeCategoryDivision;
            string cmbchmNumberOfPeriods = mNumberOfPeriods;
            string cmbchmPeriodDuration = mPeriodDuration;
            string cmbchmClockType = mClockType;
            string txtchmHitLevelBody = mHitLevelBody;
            string txtchmHitLevelHead = mHitLevelHead;


            // Fifteen fields follow the mch tag in parameter order, each ended by ';', so an empty
            // or null argument still keeps its slot as ";;" and later positions stay fixed.
            string strSend =
                "mch;" + txtchmNo + ";" + txtchmRoundPhase + ";" + txtchmDiscipline + ";" + txtchmMat + ";"
                + txtchmColorAthlete1 + ";" + txtchmTextColorAthlete1 + ";" + txtchmColorAthlete2 + ";" + txtchmTextColorAthlete2 + ";"
                + txtchmGUID + ";" + cmbchmAgeCategoryDivision + ";" + cmbchmNumberOfPeriods + ";" + cmbchmPeriodDuration + ";" + cmbchmClockType + ";" + txtchmHitLevelBody + ";" + txtchmHitLevelHead + ";\r\n";

            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="scoreAthlete1"></param>
        /// <param name="scoreAthlete2"></param>
        public static string MatchScore(string scoreAthlete1,string scoreAthlete2)
        {
            // ("5","3") gives sc1;5;sc2;3;\r\n.
            string strSend = "sc1;" + scoreAthlete1 + ";sc2;" + scoreAthlete2 + ";\r\n";
            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="scoreAthlete1Round1"></param>
        /// <param name="scoreAthlete2Round1"></param>
        /// <param name="scoreAthlete1Round2"></param>
        /// <param name="scoreAthlete2Round2"></param>
        /// <param name="scoreAthlete1Round3"></param>
        /// <param name="scoreAthlete2Round3"></param>
        public static string MatchScores(string scoreAthlete1Round1, string scoreAthlete2Round1, string scoreAthlete1Round2, string scoreAthlete2Round2, string scoreAthlete1Round3, string scoreAthlete2Round3)
        {
            // Tags pair athlete and round from the parameter order: s11 carries
            // scoreAthlete1Round1 and s23 carries scoreAthlete2Round3, and all three rounds are
            // always written.
            string    strSend = "s11;" + scoreAthlete1Round1 + ";s21;" + scoreAthlete2Round1 + ";s12;" + scoreAthlete1Round2 + ";s22;" + scoreAthlete2Round2 + ";s13;" + scoreAthlete1Round3 + ";s23;" + scoreAthlete2Round3 + ";\r\n";
            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR, Be carefull when using any of this three codes: it will trigger point precision.
        /// 0:no point, 1: red point, 2: blue point
        /// </summary>
        /// <param name="who"></param>
        public static string MatchSuperiority(int who)
        {
            // Only 0, 1 and 2 produce a line, each as sup;<who>;\r\n, so MatchSuperiority(2) gives
            // sup;2;\r\n; any other value, such as 3 or -1, returns an empty string.
            string strSend = "";
            if (who == 0)
            {
                return strSend = "sup;" + who.ToString() + ";\r\n";
                
            }
            else if (who == 1)
            {
                return strSend = "sup;" + who.ToString() + ";\r\n";
                
            }
            else if (who == 2)
            {
                return strSend = "sup;" + who.ToString() + ";\r\n";
               
            }

            return strSend;
        }

        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="scoreboardClock"></param>
        /// <param name="operatorAction"></param>
        public static string MatchClock(string scoreboardClock,string operatorAction)
        {
            // Only "start", "stop" and "stopEnd", matched case-sensitively, or a null action
            // produce a line. A null action drops the action field: ("1:30", null) gives
            // clk;1:30;\r\n. Any other string, including "" or "Start", returns an empty string.
            string strSend = "";
            if (operatorAction == "start")
            {
                return strSend = "clk;" + scoreboardClock + ";start;\r\n";
               
            }
            else if (operatorAction == "stop")
            {
                return strSend = "clk;" + scoreboardClock + ";stop;\r\n";
                
            }
            else if (operatorAction == "stopEnd")
            {
                return strSend = "clk;" + scoreboardClock + ";stopEnd;\r\n";
               
            }

            else if (operatorAction == null)
            {
                return strSend = "clk;" + scoreboardClock + ";\r\n";
                
            }
            return strSend;
        }

        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        public static string MatchRoundResult()
        {
            // Fixed line with no input.
            string strSend = "rsr;\r\n";
            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="roundNumber"></param>
        public static string MatchRound(int roundNumber)
        {
            // MatchRound(3) gives rnd;3;\r\n; the number is not range-checked.
            string strSend = "rnd;" + roundNumber.ToString() + ";\r\n";
            return strSend;
        }



        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        public static string MatchPreload()
        {
            // Fixed line: the pre tag and the FightLoaded word.
            string strSend = "pre;FightLoaded;\r\n";
            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        public static string MatchReady()
        {
            // Fixed line: the rdy tag and the FightReady word.
            string strSend = "rdy;FightReady;\r\n";
            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="whichAthlete"></param>
        /// <param name="whichPoint"></param>
        public static string MatchPoints(string whichAthlete, int whichPoint)
        {
            // whichAthlete must be exactly "blue" or "red" in lower case; any other value leaves
            // the prefix empty, so ("Blue", 2) yields "2;\r\n" with no tag.
            string strSend = "";

            string mwhichAthlete = "";

            if (whichAthlete == "blue")
            {
                mwhichAthlete = "pt1;";
            }
            else if (whichAthlete == "red")
            {
                mwhichAthlete = "pt2;";
            }


            // Each case appends its own digit, so the switch works as a 1 to 5 range check:
            // whichPoint 0 or 6 returns an empty string whatever the athlete.
            switch (whichPoint)
            {
                case 1: strSend = mwhichAthlete + "1;\r\n";
                    break;
                case 2: strSend = mwhichAthlete + "2;\r\n";
                    break;
                case 3: strSend = mwhichAthlete + "3;\r\n";
                    break;
                case 4: strSend = mwhichAthlete + "4;\r\n";
                    break;
                case 5: strSend = mwhichAthlete + "5;\r\n";
                    break;

            }

            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="whichAthlete"></param>
        /// <param name="hitLevel"></param>
        public static string MatchHitLevel(string whichAthlete, int hitLevel)
        {
            // hitLevel is not range-checked, so ("blue", 25) gives hl1;25;\r\n; an athlete other
            // than "blue" or "red" returns an empty string.
            string strSend = "";
            if (whichAthlete == "blue")
            {

                strSend = "hl1;" + hitLevel.ToString() + ";\r\n";
            }

            else if (whichAthlete == "red")
            {

                strSend = "hl2;" + hitLevel.ToString() + ";\r\n";
            }

            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="blueGamJeom"></param>
        /// <param name="redGamJeom"></param>
        public static string MatchGamJeom(int blueGamJeom, int redGamJeom)
        {
            // Both penalty counts go in one line: (1, 0) gives wg1;1;wg2;0;\r\n.
            string strSend = "wg1;" + blueGamJeom.ToString() + ";wg2;" + redGamJeom.ToString() + ";\r\n";
            return strSend;
        }



        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="injuryTime"></param>
        /// <param name="injuryTimeStatus"></param>
        public static string MatchInjury(string injuryTime, string injuryTimeStatus)
        {
            // A null status drops the status field: ("60", null) gives ij0;60;\r\n and ("60",
            // "stop") gives ij0;60;stop;\r\n. An empty status is not null, so ("60", "") gives
            // ij0;60;;\r\n.
            string strSend = "";
            if (injuryTimeStatus == null)
            {
                strSend = "ij0;" + injuryTime + ";\r\n";
           
            }

            else
            {
                strSend = "ij0;" + injuryTime + ";" + injuryTimeStatus + ";\r\n";
           
            }
            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="whichAthlete"></param>
        /// <param name="receiveStatus"></param>
        public static string MatchIVR(string whichAthlete, string receiveStatus)
        {
            // Blue maps to ch1, red to ch2 and a null athlete to ch0; any other athlete value
            // returns an empty string. A non-empty receiveStatus is not followed by ';', so
            // ("red", "1") gives ch2;1\r\n. A null receiveStatus passes the != "" test and
            // concatenates as nothing, giving ch2;\r\n, the same as "".
            string strSend = "";
            if (whichAthlete == "blue")
            {
                if (receiveStatus != "")
                {
                    strSend = "ch1;" + receiveStatus + "\r\n";
                }
                else
                {
                    strSend = "ch1;\r\n";
                }
            }

            else if (whichAthlete == "red")
            {
                if (receiveStatus != "")
                {
                    strSend = "ch2;" + receiveStatus + "\r\n";
                }
                else
                {
                    strSend = "ch2;\r\n";
                }
            }

            else if (whichAthlete == null)
            {
                if (receiveStatus != "")
                {

                    strSend = "ch0;" + receiveStatus + "\r\n";
                }
                else
                {
                    strSend = "ch0;\r\n";
                }
            }
            return strSend;
        }




        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="roundNum"></param>
        /// <param name="athlete1RoundBodyKicks"></param>
        /// <param name="athlete1RoundHeadKicks"></param>
        /// <param name="athlete1RoundPunches"></param>
        /// <param name="athlete1RoundBackKicks"></param>
        /// <param name="athlete1RoundSpinningKicks"></param>
        /// <param name="athlete1RoundGamJeom"></param>
        /// <param name="athlete2RoundBodyKicks"></param>
        /// <param name="athlete2RoundHeadKicks"></param>
        /// <param name="athlete2RoundPunches"></param>
        /// <param name="athlete2RoundBackKicks"></param>
        /// <param name="athlete2RoundSpinningKicks"></param>
        /// <param name="athlete2RoundGamJeom"></param>
        public static string MatchRoundStatistics(int roundNum
            , int athlete1RoundBodyKicks, int athlete1RoundHeadKicks, int athlete1RoundPunches, int athlete1RoundBackKicks, int athlete1RoundSpinningKicks, int athlete1RoundGamJeom
            , int athlete2RoundBodyKicks, int athlete2RoundHeadKicks, int athlete2RoundPunches, int athlete2RoundBackKicks, int athlete2RoundSpinningKicks, int athlete2RoundGamJeom)
        {
            string strSend = "";
            // Each athlete block holds six counts in parameter order (body kicks, head kicks,
            // punches, back kicks, spinning kicks, GamJeom), so round 1 with all zeros gives
            // rst;1;st1;0;0;0;0;0;0;st2;0;0;0;0;0;0;\r\n.
            strSend = "rst;" + roundNum.ToString() + ";"
               + "st1;" + athlete1RoundBodyKicks.ToString() + ";" + athlete1RoundHeadKicks.ToString() + ";" + athlete1RoundPunches.ToString() + ";" + athlete1RoundBackKicks.ToString() + ";" + athlete1RoundSpinningKicks.ToString() + ";" + athlete1RoundGamJeom.ToString() + ";"
               + "st2;" + athlete2RoundBodyKicks.ToString() + ";" + athlete2RoundHeadKicks.ToString() + ";" + athlete2RoundPunches.ToString() + ";" + athlete2RoundBackKicks.ToString() + ";" + athlete2RoundSpinningKicks.ToString() + ";" + athlete2RoundGamJeom.ToString() + ";" + "\r\n";

            return strSend;
        }


        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="restTime"></param>
        public static string MatchBreak(string restTime)
        {
            // restTime is inserted as given: "0:60" gives brk;0:60;\r\n.
            string strSend = "brk;" + restTime + ";\r\n";
            return strSend;
        }

        /// <summary>
        /// 从裁判端传到WT-OVR
        /// </summary>
        /// <param name="round1Winner"></param>
        /// <param name="round2Winner"></param>
        /// <param name="round3Winner"></param>
        public static string RoundWinner(string round1Winner, string round2Winner, string round3Winner)
        {
            // Each round maps "blue" to 1, "red" to 2 and anything else, including null or "Blue",
            // to 0, and all three rounds are always written: ("red", "blue", null) gives
            // wrd;rd1;2;rd2;1;rd3;0;\r\n.
            string strSend = "";
            int round1ToWTWinBy = 0;
            int round2ToWTWinBy = 0;
            int round3ToWTWinBy = 0;
            if (round1Winner == "blue")
            {
                round1ToWTWinBy = 1;
            }
            else if (round1Winner == "red")
            {
                round1ToWTWinBy = 2;
            }

            if (round2Winner == "blue")
            {
                round2ToWTWinBy = 1;
            }
            else if (round2Winner == "red")
            {
                round2ToWTWinBy = 2;
            }

            if (round3Winner == "blue")
            {
                round3ToWTWinBy = 1;
            }
            else if (round3Winner == "red")
            {
                round3ToWTWinBy = 2;
            }

            if (round1Winner == null)
            {
                round1ToWTWinBy = 0;
            }
            if (round2Winner == null)
            {
                round2ToWTWinBy = 0;
            }
            if (round3Winner == null)
            {
                round3ToWTWinBy = 0;
            }

            strSend = "wrd;" + "rd1;" + round1ToWTWinBy.ToString() + ";" + "rd2;" + round2ToWTWinBy.ToString() + ";" + "rd3;" + round3ToWTWinBy.ToString() + ";\r\n";
            return strSend;
        }

        /// <summary>
        /// 从裁判端传到WT-OVR, Be carefull when using any of this three codes: it will trigger point precision.
        /// </summary>
        /// <param name="winnerColor"></param>
        public static string WinnerColor(string winnerColor)
        {
            // Matching is case-sensitive on "Blue" and "Red", so "blue" returns an empty string;
            // the emitted words are BLUE and Red, exactly as written.
            string strSend = "";
            if (winnerColor == "Blue")
            {
                strSend = "win;BLUE;\r\n";
            }
            else if (winnerColor == "Red")
            {
                strSend = "win;Red;\r\n";
            }

            return strSend;
        }


        /// <summary>
        /// 從OVR傳到裁判端
        /// </summary>
        /// <param name="winnerName"></param>
        /// <param name="blueFinalScore"></param>
        /// <param name="redFinalScore"></param>
        /// <param name="winBy"></param>
        public static string Winner(string winnerName, string blueFinalScore, string redFinalScore, string winBy)
        {
            // The two scores join with '-', and winBy follows after a space inside the same field:
            // ("A", "12", "7", "W") gives wmh;A;12-7 W;\r\n.
            string strSend = "wmh;" + winnerName + ";" + blueFinalScore + "-" + redFinalScore + " " + winBy + ";\r\n";
            return strSend; 
        }

    }
}
