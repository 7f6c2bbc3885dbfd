/*
 * Decides whether a match is over under the point-win rule by reading both athletes' scores and
 * the shared rule configuration, then writing the verdict into the main window's state.
 * UpperDivisionProcess runs its checks in a fixed order: golden match, penalty limit, score
 * ceiling, score gap. Each check that fires overwrites sentenceStateEnum and may reset the
 * penalty-win flags, so the last rule that fires sets the shown verdict. The method returns true
 * if any rule fired and never sets the result back to false.
 */
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;

namespace SelreLin.MatchService
{
    /// <summary>
    /// 0:선수승리 방식(得点승)
    /// </summary>
    public class PointWinningProcessRulesJudging : IProcessRulesJudgingService
    {
        public bool AutomaticDecisionContext()
        {
            throw new NotImplementedException();
        }

        public bool UpperDivisionProcess(bool enableDiffScore, bool isGoldenMatch, bool isDiffScore, Model.AppModel.Athletes blueAthletes, Model.AppModel.Athletes redAthletes)
        {
            bool result = false;
            int athleteBlueScores = blueAthletes.AthletesScore.ToInt();//파랑점수
            int athleteRedScores = redAthletes.AthletesScore.ToInt();//빨강점수
            int maximumAllowableScore = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.CellingScore);//허용 최고점
            int roundDifference = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.DiffScore);//점수 차
            int SurplusScore = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom);//감점 한계(감점 자동승)
            // Rounds is parsed with Int32.Parse, which throws on non-numeric text before any check
            // runs.
            int MaxRounds = Int32.Parse(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds);//시합 라운드
            if (isGoldenMatch)//연장전 중일때 결과출력
            {
                // Golden-match checks apply only once the current round is past the configured
                // round count.
                if (MainWindow.pMainWindow.currentRound > MaxRounds)
                {
                    // Either side reaching OvertimePoints sets 黄金得点승 even when IsMatching is true.
                    if (athleteBlueScores >= MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints || athleteRedScores >= MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints)
                    {
                        MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.黄金得点승;
                        result = true;
                    }
                    // When IsMatching is false, differing scores decide only when one side has
                    // exactly 1, as in 1 to 0, and that also clears IsGoldenMatchOver; equal
                    // scores of 1 to 1 or 0 to 0 also yield 승리.
                    if (!MainWindow.IsMatching)
                    {
                        if (athleteBlueScores != athleteRedScores)
                        {
                            if (athleteBlueScores == 1 || athleteRedScores == 1)
                            {
                                MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.승리;
                                MainWindow.IsGoldenMatchOver = false;
                                result = true;
                            }
                        }
                        else//相等
                        {
                            if (athleteBlueScores == 1 && athleteRedScores == 1)//两个人都获得一个点
                            {
                                MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.승리;
                                result = true;
                            }
                            else if (athleteBlueScores == 0 && athleteRedScores == 0)//两个人都获得 0个点
                            {
                                MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.승리;
                                result = true;
                            }
                        }
                    }
                }
            }
            // Blue is checked before red, so if both reach the penalty limit the red block runs
            // last and leaves redMaxGamJeomWin true and blueMaxGamJeomWin false.
            if (blueAthletes.AthletesScore.GamJeomCount >= SurplusScore)
            {
                MainWindow.pMainWindow.MatchWinningCodePUN = true;
                MatchRoundRuleDetermineContext.Instance.blueMaxGamJeomWin = true;
                MatchRoundRuleDetermineContext.Instance.redMaxGamJeomWin = false;
                MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.沦点승;
                result = true;
            }
            if (redAthletes.AthletesScore.GamJeomCount >= SurplusScore)
            {
                MainWindow.pMainWindow.MatchWinningCodePUN = true;
                MatchRoundRuleDetermineContext.Instance.redMaxGamJeomWin = true;
                MatchRoundRuleDetermineContext.Instance.blueMaxGamJeomWin = false;
                MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.沦点승;
                result = true;
            }
            // Reaching the ceiling clears both penalty-win flags set just above, so in the same
            // call a ceiling win takes the place of a penalty win.
            if (athleteBlueScores >= maximumAllowableScore || athleteRedScores >= maximumAllowableScore)
            {
                MainWindow.pMainWindow.PARAMaximumAllowableScoreMsgResult = true;
                MatchRoundRuleDetermineContext.Instance.blueMaxGamJeomWin = false;
                MatchRoundRuleDetermineContext.Instance.redMaxGamJeomWin = false;
                MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.最高点승;
                result = true;
            }
            // The gap rule applies from the configured RoundDifference round onward; with a gap
            // setting of 12, blue 20 against red 8 differs by 12 and decides the match.
            if (MainWindow.pMainWindow.currentRound >= MatchRoundRuleDetermineContext.Instance.roundConfig.RoundDifference)
            {
                if (enableDiffScore)//是否启动分数差
                {
                    // Both signed differences are tested so that either side can lead, and an
                    // exact gap counts. Only a gap that decides clears the penalty-win flags.
                    if (athleteBlueScores - athleteRedScores >= roundDifference || athleteRedScores - athleteBlueScores >= roundDifference)
                    {
                        MatchRoundRuleDetermineContext.Instance.blueMaxGamJeomWin = false;
                        MatchRoundRuleDetermineContext.Instance.redMaxGamJeomWin = false;
                        MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.最高点승;
                        MainWindow.pMainWindow.DifferentialMsgResult = result = true;
                    }
                }
            }
            // A one-round match repeats the gap test in round 1, so it can decide even when
            // RoundDifference is set above 1.
            if (MainWindow.pMainWindow.currentRound == 1 && MaxRounds == 1)//单局单回局合并处理
            {
                if (enableDiffScore)//是否启动分数差
                {
                    if (athleteBlueScores - athleteRedScores >= roundDifference || athleteRedScores - athleteBlueScores >= roundDifference)
                    {
                        MatchRoundRuleDetermineContext.Instance.blueMaxGamJeomWin = false;
                        MatchRoundRuleDetermineContext.Instance.redMaxGamJeomWin = false;
                        MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.最高点승;
                        MainWindow.pMainWindow.DifferentialMsgResult = result = true;
                    }
                }
            }
            return result;
        }
    }
}
