/*
 * Covers four pieces of library logic. UserAccount expiry is checked from facility state and end
 * time. The comma-joined text that PointsRules and RoundConfig produce for the device is checked
 * field by field. AthletesScore totals are checked with and without penalty points.
 * WTUDPBroadcast's semicolon-separated scoreboard lines are checked, including the empty string it
 * returns for values it does not handle.
 */
using System;
using SelreLin.Communication.WTOVR;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;
using Xunit;

namespace SelreLin.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// The end time is given as formatted text, the form in which the account holds it.
        /// </summary>
        private static bool Expired(int facilityOpen, DateTime end) => new SelreLin.Model.LoginModel.UserAccount
        {
            FacilityOpen = facilityOpen,
            OpenEndTime = end.ToString("yyyy-MM-dd HH:mm:ss"),
        }.IsAuthorityExpired();

        [Fact]
        public void ClosedOrLapsedAccountReadsAsExpired()
        {
            // A future end time alone is not enough. Facility states 0 and 2 read as expired, and
            // only state 1 with a future end time does not.
            Assert.True(Expired(0, DateTime.Now.AddDays(30)));
            Assert.True(Expired(1, DateTime.Now.AddDays(-1)));
            Assert.True(Expired(2, DateTime.Now.AddDays(30)));
            Assert.False(Expired(1, DateTime.Now.AddDays(30)));
        }
    }

    public class DeviceAndScoreboardTextTests
    {
        [Fact]
        public void RulesAndRoundsGoToTheDeviceInFixedOrder()
        {
            var rules = new PointsRules
            {
                BodyPoints = "2", BodyTechPoints = "2", HeadPoints = "3", HeadTechPoints = "2", PunchPoints = "1",
                CellingScore = "50", DiffScore = "20", OvertimePoints = 2, NearMissLevel = "0",
                PARASpinningKickPoints = "4", PARATurningKickPoints = "2", JudgeLeftTechPoints = 2, JudgeRightTechPoints = 2,
            };
            var round = new RoundConfig
            {
                Rounds = "3", RoundMinute = "2", RoundSecond = "0", KyeShiMinute = "1", KyeShiSecond = "0",
                RestMinute = "1", RestSecond = "0", GoldenPointEnable = true, GoldenPointMinute = "1", GoldenPointSecond = "0",
            };

            // The fields print in declaration order, so BodyPoints 2, BodyTechPoints 2, HeadPoints
            // 3 and so on give "2,2,3,…". GoldenPointEnable prints as "True".
            Assert.Equal("2,2,3,2,1,50,20,2,0,4,2,2,2", rules.ToString());
            Assert.Equal("3,2,0,1,0,1,0,True,1,0", round.ToString());
        }

        [Fact]
        public void ScoreboardTotalCountsPenaltyPointsUnlessDoubleGamJeomRules()
        {
            var score = new AthletesScore { BodyScores = 2, HeadScores = 3, PunchScores = 1, GamJeom = 2 };

            // The hits give 2+3+1 = 6, and GamJeom 2 brings the total to 8. The double gam-jeom
            // variant leaves the penalty out and gives 6. InitWithOutGamJeom clears the hits but
            // keeps the 2, and Init clears everything.
            Assert.Equal("8", score.ToString());
            Assert.Equal(8, score.ToInt());
            Assert.Equal("6", score.CalculateScoreByDoubleGamJeomConditionToString());
            score.InitWithOutGamJeom();
            Assert.Equal("2", score.ToString());
            score.Init();
            Assert.Equal("0", score.ToString());
        }

        [Fact]
        public void UdpLinesForTheScoreboard()
        {
            // Every field ends with ';', and every line ends with CRLF.
            Assert.Equal("sc1;5;sc2;3;\r\n", WTUDPBroadcast.MatchScore("5", "3"));
            Assert.Equal("wg1;1;wg2;2;\r\n", WTUDPBroadcast.MatchGamJeom(1, 2));
            Assert.Equal("rnd;2;\r\n", WTUDPBroadcast.MatchRound(2));
            Assert.Equal("at1;ABC;Long A;KOR;at2;XYZ;Long B;USA;\r\n", WTUDPBroadcast.AthletesSend("ABC", "Long A", "KOR", "XYZ", "Long B", "USA"));
        }

        [Fact]
        public void UdpLinesOnlyForKnownValues()
        {
            // A null state drops that field from the line, while "pause", blue points of 6 and
            // superiority 3 each give an empty string.
            Assert.Equal("clk;1:30;start;\r\n", WTUDPBroadcast.MatchClock("1:30", "start"));
            Assert.Equal("clk;1:30;\r\n", WTUDPBroadcast.MatchClock("1:30", null));
            Assert.Equal("", WTUDPBroadcast.MatchClock("1:30", "pause"));
            Assert.Equal("pt2;3;\r\n", WTUDPBroadcast.MatchPoints("red", 3));
            Assert.Equal("", WTUDPBroadcast.MatchPoints("blue", 6));
            Assert.Equal("hl1;25;\r\n", WTUDPBroadcast.MatchHitLevel("blue", 25));
            Assert.Equal("", WTUDPBroadcast.MatchSuperiority(3));
        }
    }
}
