using System;
using System.Linq;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy.Enum;
using Xunit;
using DeviceType = SelreLin.Untiy.Enum.PssEnum.DeviceType;
using TimeType = SelreLin.Untiy.Enum.PssEnum.TimeType;

namespace SelreLin.Tests
{
    /// <summary>
    /// States set under one name and read under another must be one value.
    /// </summary>
    public class EnumJoinTests
    {
        // The case labels of MainWindow.TimerStatus.
        static readonly TimeType[] TimerStatusCases =
        {
            TimeType.比赛计时器, TimeType.最近十秒动态计时App正式按一秒一调, TimeType.暂停即受伤KyeShi调用,
            TimeType.局间休息计时器, TimeType.最近五秒时间静态暂停动作, TimeType.比赛超时较准,
            TimeType.检录页面开启Timer, TimeType.教练员暂停挑战,
        };

        [Fact]
        public void EveryTimeTypeIsACaseOfTimerStatus()
        {
            foreach (TimeType t in Enum.GetValues(typeof(TimeType)))
                Assert.Contains(t, TimerStatusCases);
            Assert.Equal(8, TimerStatusCases.Distinct().Count());
        }

        [Fact]
        public void RoundStartStopsAllThenStartsTheMatchClock()
        {
            // StartGameButton_Click: TimerStatus(START); TimerStatus(GAP).
            Assert.Equal(TimeType.最近五秒时间静态暂停动作, TimeType.START);
            Assert.Equal(TimeType.比赛计时器, TimeType.GAP);
            // OnTimedEvent at 0:10 and the video-review resume under ten seconds.
            Assert.Equal(TimeType.最近十秒动态计时App正式按一秒一调, TimeType.Time);
            Assert.Equal(TimeType.最近十秒动态计时App正式按一秒一调, TimeType.Standard);
            Assert.Equal(TimeType.局间休息计时器, TimeType.REST);
        }

        [Fact]
        public void FrameDispatchScoresInARunningRoundOutsideATest()
        {
            // TimerStatus sets BeAcceptData while the match clock runs; MatchPortPara scores a
            // 0x21/0x26/0x11 frame only when the state is UnReceive, and ProtocolResolve queues
            // hit frames only when it is IsNotAcquisition (or the test state is MatchPlay).
            Assert.Equal(ReceiveMatchDataEnum.BeAcceptData, ReceiveMatchDataEnum.UnReceive);
            Assert.Equal(ReceiveMatchDataEnum.BeAcceptData, ReceiveMatchDataEnum.IsNotAcquisition);
            Assert.NotEqual(ReceiveMatchDataEnum.BeNotAcceptData, ReceiveMatchDataEnum.UnReceive);
            // Outside a test (start state, or after EquCheckWindow closed) the test state is Invalid.
            Assert.Equal(TestStateEnum.Invalid, default(TestStateEnum));
            Assert.Equal(TestStateEnum.Invalid, TestStateEnum.Normal);
            Assert.NotEqual(TestStateEnum.MatchPlay, TestStateEnum.Normal);
        }

        [Fact]
        public void FrameDispatchSendsHitsToTheTestWindowDuringATest()
        {
            // EquCheckWindow sets DeviceTest: hits are queued (MatchPlay) and go to the test
            // window (Effective), not to scoring (Invalid).
            Assert.Equal(TestStateEnum.DeviceTest, TestStateEnum.Effective);
            Assert.Equal(TestStateEnum.DeviceTest, TestStateEnum.MatchPlay);
            Assert.NotEqual(TestStateEnum.DeviceTest, TestStateEnum.Invalid);
        }

        [Fact]
        public void StoredHitsMeetTheJudgeConfirmation()
        {
            // A sensor hit goes into the scorer's list under the protector it struck
            // (MatchPortPara.KickHits/.PunchHits); MatchPortPara.TechScoreConfirm matches that list against SENSOR_<scorer>_*.
            Assert.Equal(DeviceType.SENSOR_BLUE_HEAD_SCORE, DeviceType.RedHead);
            Assert.Equal(DeviceType.SENSOR_BLUE_BODY_SCORE, DeviceType.RedBody);
            Assert.Equal(DeviceType.SENSOR_BLUE_PUNCH_SCORE, DeviceType.Blue);
            Assert.Equal(DeviceType.SENSOR_RED_HEAD_SCORE, DeviceType.BlueHead);
            Assert.Equal(DeviceType.SENSOR_RED_BODY_SCORE, DeviceType.BlueBody);
            Assert.Equal(DeviceType.SENSOR_RED_PUNCH_SCORE, DeviceType.Red);
            // The simulator stores TYPE_<scorer>_*; HardwareSimulatorWindow.TechPointConfirm matches them.
            Assert.True(DeviceType.TYPE_BLUE_HEAD == DeviceType.Chest && DeviceType.TYPE_BLUE_BODY == DeviceType.Body && DeviceType.TYPE_BLUE_PUNCH == DeviceType.Vest);
            Assert.True(DeviceType.TYPE_RED_HEAD == DeviceType.RedHead && DeviceType.TYPE_RED_BODY == DeviceType.RedBody && DeviceType.DEVICE == DeviceType.Belt);
            // Within one list head, body and punch stay apart.
            Assert.Equal(3, new[] { DeviceType.RedHead, DeviceType.RedBody, DeviceType.Blue }.Distinct().Count());
            Assert.Equal(3, new[] { DeviceType.BlueHead, DeviceType.BlueBody, DeviceType.Red }.Distinct().Count());
            Assert.Equal(3, new[] { DeviceType.Chest, DeviceType.Body, DeviceType.Vest }.Distinct().Count());
            // Entries added without a sensor reading keep the default.
            Assert.Equal(DeviceType.NONE, default(DeviceType));
            Assert.Equal(DeviceType.NONE, DeviceType.Mock);
        }

        [Fact]
        public void VideoRequestRolesMeetTheirOutcome()
        {
            // MainWindow.DeviceStatus stores the role as text; PointScoreWindow.JudgeIVRFinalStatus and
            // the broadcast (MainWindow.TvGraphics, "REFEREE") compare that text. The red request counts
            // as athlete 2, the blue one as athlete 1.
            Assert.Equal(RequestIVRRole.ATHLETE_2.ToString(), RequestIVRRole.Player1.ToString());
            Assert.Equal(RequestIVRRole.ATHLETE_1.ToString(), RequestIVRRole.Player2.ToString());
            Assert.Equal("REFEREE", RequestIVRRole.REFEREE.ToString());
        }

        [Theory]
        [InlineData(typeof(MatchAction))]
        [InlineData(typeof(AdjustScoreboard))]
        [InlineData(typeof(PssEnum.LogMatchEvent))]
        [InlineData(typeof(SetPoint))]
        public void NamesSentAsTextEachHaveTheirOwnValue(Type type)
        {
            // These are sent and logged as ToString(); two names on one value could print as
            // the other one.
            foreach (string name in Enum.GetNames(type))
                Assert.Equal(name, Enum.Parse(type, name).ToString());
        }
    }
}
