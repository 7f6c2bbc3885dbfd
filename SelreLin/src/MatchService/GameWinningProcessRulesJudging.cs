/*
 * Decides whether a round should end and records the reason on the main window.
 * UpperDivisionProcess builds each side's score according to the UseDoubleGamJeom setting and
 * reads the score cap, winning margin, penalty limit and round count from the shared
 * MatchRoundRuleDetermineContext. It then runs three checks in order: golden-round conditions, the
 * penalty or score cap, and the score margin. Each check that fires writes
 * MainWindow.pMainWindow.sentenceStateEnum, and a later one can overwrite an earlier one, while
 * the returned flag says whether the round ends. AutomaticDecisionContext takes no part and
 * returns false.
 */
using SelreLin.ConfigFile;
using System;
using System.Linq;
using SelreLin.IMatchService;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;

namespace SelreLin.MatchService
{
    /// <summary>
    /// 胜负处理过程规则判定
    /// </summary>
    public class GameWinningProcessRulesJudging : IProcessRulesJudgingService
    {
        /// <summary>
        /// Always reports false; no state is read or changed.
        /// </summary>
        public bool AutomaticDecisionContext()
        {
            return false;
        }

        #region  3月26更新胜负判断 新旧轮次比较逻辑共存极端生成，新增比赛结束强行判定
        /// <summary>
        /// 分支:
        ///      1、提前结束一个回合的比赛(即胜败已定可提前决出)
        ///      2、一个回合比赛正常结束(通过计时器的判断)
        ///      3、胜负分差的判断
        /// </summary>
        /// <param name="enableDiffScore">允许差距分数</param>
        /// <param name="isGoldenMatch">允许决胜局判断</param>
        /// <param name="isDiffScore">允许差距分数的判断</param>
        /// <param name="blueAthletes">蓝方运动员</param>
        /// <param name="redAthletes">红方运动员</param>
        public bool UpperDivisionProcess(bool enableDiffScore, bool isGoldenMatch, bool isDiffScore, Athletes blueAthletes, Athletes redAthletes)
        {
            // Starts false and is raised by the golden or margin checks; the cap check does not
            // use it and returns true directly.
            bool result = false;//是否为真结束
            int bluesScore = 0;
            int redsScore = 0;
            // With the setting "0" the plain score is used; with "1" double penalties are counted
            // twice; any other value leaves both scores at 0, so only the penalty-count checks
            // below can end the round.
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                bluesScore = blueAthletes.AthletesScore.ToInt();
                redsScore = redAthletes.AthletesScore.ToInt();
            }
            else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                //双扣数量
                int BlueDoubleGJ = MainWindow.pMainWindow.blueGamJeomList.Count();
                // Each double penalty is one entry in the main window's lists; these counts supply
                // the extra weighting below.
                int RedDoubleGJ = MainWindow.pMainWindow.redGamJeomList.Count();
                //已经计算的分数(这里的分数是 最后一次赛前运算时候的分数 和 正赛中实时获取分数的 差值)
                int CalculatedBlueScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                // Penalty totals come from the shared match configuration. The blueAthletes and
                // redAthletes arguments are used only in the plain-score branch and the
                // penalty-limit check.
                int CalculatedRedScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                //未计算的分数
                int UnCalculatedBlueScore = CalculatedBlueScore - BlueDoubleGJ;
                int UnCalculatedRedScore = CalculatedRedScore - RedDoubleGJ;
                // The net effect is base score + GamJeom + doubles, because (GamJeom - doubles) +
                // 2 x doubles = GamJeom + doubles. For example, base 5, GamJeom 3 and one double
                // gives 5 + 2 + 2 = 9. int.Parse throws if the computed string is not a whole
                // number, and nothing here catches it.
                bluesScore = int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + UnCalculatedBlueScore + BlueDoubleGJ * 2;
                redsScore = int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + UnCalculatedRedScore + RedDoubleGJ * 2;
               
            }

            //循环加载最大胜负判定分差
            int maxWinScore = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.CellingScore);
            int diffScore = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.DiffScore);
            int maxGamJeoms = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom);
            // Rounds is a string and is parsed strictly; with Rounds "3", round 4 and later count
            // as golden rounds below.
            int totalRounds = int.Parse(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds);

            // The golden-point checks run only once the current round is past the configured
            // number of rounds.
            if (isGoldenMatch && MainWindow.pMainWindow.currentRound > totalRounds)
            {
                // Reaching the overtime points decides the golden round even while the clock runs.
                // If the clock is also stopped, the block below may overwrite the state: with
                // overtime points 1 and a 1-0 score, RoundWinByGoldenScores is replaced by
                // AutomaticDecisionContext, while a 2-0 score keeps it.
                if (bluesScore >= MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints || redsScore >= MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints)
                {
                    //胜负已出    G-S
                    MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.RoundWinByGoldenScores;
                    MainWindow.IsGoldenMatchOver = false;
                    result = true;
                }
                // When the clock is stopped, a golden round ends as soon as either side has
                // exactly 1 point with scores unequal, or with both tied at 0 or at 1.
                if (!MainWindow.IsMatching)
                {
                    // Scores such as 2-0 or 2-2 match none of these branches, so result keeps
                    // whatever value the overtime check gave it.
                    if (bluesScore != redsScore)
                    {
                        if (bluesScore == 1 || redsScore == 1)
                        {
                            //一方先获得分值  G-E     
                            MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.AutomaticDecisionContext;
                            MainWindow.IsGoldenMatchOver = false;
                            result = true;
                        }
                    }
                    else if (bluesScore == redsScore)
                    {
                        if (bluesScore == 1 && redsScore == 1)
                        {
                            //回合结束
                            MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.AutomaticDecisionContext;
                            // Unlike the unequal-score branch, the tied cases leave
                            // IsGoldenMatchOver unchanged.
                            result = true;
                        }
                        else if (bluesScore == 0 && redsScore == 0)
                        {
                            //回合结束
                            MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.AutomaticDecisionContext;
                            result = true;
                        }
                    }
                    else if (MainWindow.blueWinScores != MainWindow.redWinScores)
                    {
                        //一方先获得分值  G-E     
                        MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.AutomaticDecisionContext;
                        MainWindow.IsGoldenMatchOver = false;
                        result = true;
                    }
                }
            }
            //只要有一方达到最大警告或最高分，比赛结束
            if (blueAthletes.AthletesScore.GamJeomCount >= maxGamJeoms ||
                redAthletes.AthletesScore.GamJeomCount >= maxGamJeoms || bluesScore >= maxWinScore || redsScore >= maxWinScore)
            {
                // MatchWinningCodePUN is set only when the penalty count caused the end, not the
                // maximum score.
                if (blueAthletes.AthletesScore.GamJeomCount >= maxGamJeoms || redAthletes.AthletesScore.GamJeomCount >= maxGamJeoms)
                {
                    MainWindow.pMainWindow.MatchWinningCodePUN = true;
                }

                // Overwrites any golden-round state and skips the margin check. The state is
                // RoundWinByPunitive even when the score cap, not the penalty count, ended the
                // round.
                MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.RoundWinByPunitive;
                return true;
            }
            //第二种情况，自然结束的回合 进行  分差判断
            if (enableDiffScore)
            {
                // Example with a margin of 12: blue 20 and red 8 differ by 12, which ends the
                // round; blue 19 and red 8 do not.
                if (bluesScore - redsScore >= diffScore)
                {
                    //分差

                    MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.RoundWinbyDiffScores;
                    result = true;
                }
                else if (redsScore - bluesScore >= diffScore)
                {
                    //分差
                    MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.RoundWinbyDiffScores;
                    result = true;
                }
                else if (!result)
                {
                    //未达到分差，继续比赛
                    MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.NormalRoundEnd;

                    // NormalRoundEnd is written only when no golden check fired, so a golden
                    // decision keeps its state. When enableDiffScore is false, this block writes
                    // no state at all.
                    result = false;
                }
            }


            return result;
        }
        #endregion


    }
}
