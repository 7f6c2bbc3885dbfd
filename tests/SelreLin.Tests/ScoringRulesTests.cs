using SelreLin.Untiy.StateExt;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>
    /// The judge agreement rule that the hardware simulator (and the receiver) apply to a
    /// pending hit before it is withdrawn as not effective: ScoreContent.IsEffictive /
    /// IsRightEffictive.
    /// </summary>
    public class ScoringRulesTests
    {
        private static ScoreContent Pressed(bool j1, bool j2, bool j3, string v1 = "B", string v2 = "B", string v3 = "B")
        {
            return new ScoreContent { IsJudge1 = j1, IsJudge2 = j2, IsJudge3 = j3, judges1 = v1, judges2 = v2, judges3 = v3 };
        }

        [Fact]
        public void TwoAgreeingJudgesOfThreeMakeTheHitEffective()
        {
            Assert.True(Pressed(true, false, true).IsEffictive(3));
            Assert.True(Pressed(false, true, true).IsEffictive());
        }

        [Fact]
        public void OneJudgeAloneIsNotEnoughWithThreeJudges()
        {
            Assert.False(Pressed(true, false, false).IsEffictive(3));
            Assert.False(Pressed(false, false, false).IsEffictive(3));
        }

        [Fact]
        public void JudgesThatPressedMustReportTheSameValue()
        {
            Assert.False(Pressed(true, true, false, "B", "T").IsEffictive(3));
            // All three pressed: one differing value is enough to reject, even if two agree.
            Assert.False(Pressed(true, true, true, "B", "B", "T").IsEffictive(3));
            Assert.True(Pressed(true, true, true).IsEffictive(3));
        }

        [Fact]
        public void WithOneJudgeEveryHitIsEffective()
        {
            Assert.True(Pressed(false, false, false).IsEffictive(1));
            Assert.True(Pressed(false, false, false).IsRightEffictive(1));
        }

        [Fact]
        public void RightVariantCountsTheRightJudgeFlagsOnly()
        {
            var sc = Pressed(true, true, false);
            Assert.False(sc.IsRightEffictive(3));
            sc.IsRightJudge2 = true;
            sc.IsRightJudge3 = true;
            Assert.True(sc.IsRightEffictive(3));
        }
    }
}
