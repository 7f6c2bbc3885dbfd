/*
 * Decides which side currently leads, returning 0 for none, 1 for blue and 2 for red, using the
 * shared match data in MatchRoundRuleDetermineContext.Instance. GetSuperiorityRoundWinner first
 * checks the GamJeom limit, then compares totals computed in the configured GamJeom mode. On a tie
 * it fills a RoundResultArg through CountSuperiorityScoreByBestOf3 or
 * CountSuperiorityScoreByPARABestOf3, depending on the match classification, and compares that
 * object's categories in a fixed order. The standard branch can also send one SUPERIORITY
 * broadcast per round while wtUDPBroadcaseFlag is empty, and the PARA branch hands its comparison
 * to DeterminePARATempWinner. Both counting methods only write into the object passed to them and
 * read the blue and red GamJeom lists through pMainWindow.
 */
using SelreLin.Data.Core;
using SelreLin.MatchService;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using log4net;
using Microsoft.Practices.Unity;
using System;
using System.Linq;
using System.Windows;
using MatchAction = SelreLin.Model.AppModel.WT.Enum.MatchAction;

namespace SelreLin
{
    public partial class MainWindow
    {
        /// <summary>
        /// 获取超胜 大于等于最大允许分数
        /// </summary>
        /// <returns></returns>
        public int GetSuperiorityRoundWinner()
        {
            // Red's count is checked first: red reaching MaxGamJeom gives 2 and blue reaching it
            // gives 1. If both have reached the limit, the result is 2 and no score is compared.
            var tempWinner = 0;
            var getMaxGamJeom = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom);
            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom >= getMaxGamJeom)
            {
                // Red大于等于最大允许分数
                tempWinner = 2;
            }
            else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom >= getMaxGamJeom)
            {
                // Blue大于等于最大允许分数
                tempWinner = 1;
            }
            else
            {
                // Both totals start at 0. If UseDoubleGamJeom is neither "0" nor "1", or either
                // GamJeom list is null in mode "1", they stay equal at 0 and the tie-break below
                // decides.
                var blueTotalScore = 0;
                var redTotalScore = 0;
                if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
                {
                    //传统减点方式
                    blueTotalScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
                    redTotalScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
                }
                else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                {
                    //双减方式
                    if (blueGamJeomList != null && redGamJeomList != null)
                    {
                        //双减1分的总条数
                        var blueDoubleGamJeomCount = blueGamJeomList.Count();
                        var redDoubleGamJeomCount = redGamJeomList.Count();
                        //单次减点条数
                        var blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                        var redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                        //真正的双减减点条数
                        var blueRealReduce = Math.Abs(blueGamJeomCount - blueDoubleGamJeomCount);
                        var redRealReduce = Math.Abs(redGamJeomCount - redDoubleGamJeomCount);
                        //最终计算： 双减减点条数 + 真正的双减减点条数 + 双减1分的条数*2
                        blueTotalScore = int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + blueRealReduce + blueDoubleGamJeomCount * 2;
                        redTotalScore = int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redRealReduce + redDoubleGamJeomCount * 2;
                    }
                }
                // The higher total wins, with 1 for blue and 2 for red; equal totals go to the
                // category tie-break.
                if (blueTotalScore > redTotalScore)
                {
                    //蓝方胜
                    tempWinner = 1;
                }
                else if (blueTotalScore < redTotalScore)
                {
                    //红方胜
                    tempWinner = 2;
                }
                else
                {
                    //相同 子规则裁决
                    var roundResultArg = new RoundResultArg();
                    // Both sides are created here because the counting methods write straight into
                    // Blue and Red without creating them.
                    roundResultArg.Blue = new RoundAtheleArg();
                    roundResultArg.Red = new RoundAtheleArg();
                    // Classification 0 uses the standard counting and 1 uses the PARA counting;
                    // any other value leaves the tie at 0.
                    if (DoubleHelper.GetMatchClassification() == 0)
                    {
                        //如果是跆拳道就走原本逻辑
                        CountSuperiorityScoreByBestOf3(roundResultArg);
                        // Categories are compared in order XuanZhuan, Three, Two, One, Gamo and
                        // Hit, and the first unequal pair decides. The larger value wins in every
                        // category, including Gamo. If all six are equal the result is 0.
                        if (roundResultArg.Blue.XuanZhuan > roundResultArg.Red.XuanZhuan)
                        {
                            //蓝方胜
                            tempWinner = 1;
                        }
                        else if (roundResultArg.Blue.XuanZhuan < roundResultArg.Red.XuanZhuan)
                        {
                            //红方胜
                            tempWinner = 2;
                        }
                        else
                        {
                            //相同 判断1点腿法
                            if (roundResultArg.Blue.Three > roundResultArg.Red.Three)
                            {
                                //蓝方胜
                                tempWinner = 1;
                            }
                            else if (roundResultArg.Blue.Three < roundResultArg.Red.Three)
                            {
                                //红方胜
                                tempWinner = 2;
                            }
                            else
                            {
                                //相同 判断旋风踢
                                if (roundResultArg.Blue.Two > roundResultArg.Red.Two)
                                {
                                    //蓝方胜
                                    tempWinner = 1;
                                }
                                else if (roundResultArg.Blue.Two < roundResultArg.Red.Two)
                                {
                                    //红方胜
                                    tempWinner = 2;
                                }
                                else
                                {
                                    //相同 判断拳
                                    if (roundResultArg.Blue.One > roundResultArg.Red.One)
                                    {
                                        //蓝方胜
                                        tempWinner = 1;
                                    }
                                    else if (roundResultArg.Blue.One < roundResultArg.Red.One)
                                    {
                                        //红方胜
                                        tempWinner = 2;
                                    }
                                    else
                                    {
                                        //相同 判断减分
                                        if (roundResultArg.Blue.Gamo > roundResultArg.Red.Gamo)
                                        {
                                            //蓝方胜
                                            tempWinner = 1;
                                        }
                                        else if (roundResultArg.Blue.Gamo < roundResultArg.Red.Gamo)
                                        {
                                            //红方胜
                                            tempWinner = 2;
                                        }
                                        else
                                        {
                                            //相同 判断有效攻击
                                            if (roundResultArg.Blue.Hit > roundResultArg.Red.Hit)
                                            {
                                                //蓝方胜
                                                tempWinner = 1;
                                            }
                                            else if (roundResultArg.Blue.Hit < roundResultArg.Red.Hit)
                                            {
                                                //红方胜
                                                tempWinner = 2;
                                            }
                                            else
                                            {
                                                //都相同
                                                tempWinner = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The broadcast goes out only while the match has started, is in play, is
                        // not in rest time and has a status other than MATCH_TIMEOUT or
                        // ROUND_START. It fires on this standard tie-break path even when the
                        // result is 0.
                        if (wtIsMatchStart && IsMatching && !IsResttime && WTMatchActionName.Of(matchStatus) != "MATCH_TIMEOUT" && WTMatchActionName.Of(matchStatus) != "ROUND_START")
                        {
                            //UDP回调发送（UDP通知）
                            if (wtUDPBroadcaseFlag == "")
                            {
                                // Setting the flag blocks repeat broadcasts until
                                // NextRound_ButtonControlStatus clears it, and wtSuperiority holds
                                // the winner for the message.
                                wtUDPBroadcaseFlag = "SUPERIORITY";
                                wtSuperiority = tempWinner;
                                SendInfoBroadcastToWTTVG(null);
                            }
                        }
                    }
                    else if(DoubleHelper.GetMatchClassification() == 1)
                    {
                        //如果是残奥就走残奥逻辑
                        CountSuperiorityScoreByPARABestOf3(roundResultArg);
                        // The PARA path fills Three and One with 0, so its comparison only uses
                        // XuanZhuan, Two, Gamo and Hit.
                        tempWinner = DeterminePARATempWinner(roundResultArg);
                    }
                }
            }
            return tempWinner;
        }

        /// <summary>
        /// 统计BestOf3超胜局的分数
        /// </summary>
        /// <param name="roundResultArg"></param>
        public void CountSuperiorityScoreByBestOf3(RoundResultArg roundResultArg)
        {
            // Point values are read as strings from the rule configuration; a non-numeric value
            // makes int.Parse throw FormatException.
            int headTechPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
            int bodyTechPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
            int headPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadPoints);
            int bodyPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyPoints);

            //ans:蓝方攻击次数 旋转次数
            int blueBodyTech = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyTechSocres
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Body
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Body;
            // Each technical total adds the general, left-foot and right-foot fields for one side
            // and one target.
            int blueHeadTech = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadTechScores
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Head
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Head;
            int redBodyTech = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyTechSocres +
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Body
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Body;
            int redHeadTech = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadTechScores
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Head
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Head;

            //ans:蓝方中部（旋冲）次数 蓝方上部（旋冲）次数 红方中部（旋冲）次数 红方上部（旋冲）次数

            int blueBodySpin = blueBodyTech / bodyTechPoints;
            // Spin counts are technical totals divided by the technical point value, with integer
            // division. For example, blueBodyTech 4 with bodyTechPoints 2 gives 2 body spins.
            int blueHeadSpin = blueHeadTech / headTechPoints;

            int redBodySpin = redBodyTech / bodyTechPoints;
            int redHeadSpin = redHeadTech / headTechPoints;

            //ans:蓝方一点分数、蓝方二点分数、红方一点分数、红方二点分数

            int blueTwoPoints = blueHeadSpin * headPoints + blueHeadSpin * headTechPoints;
            // Each spin is counted at its base value plus its technical value. With 2 body spins,
            // bodyPoints 2 and bodyTechPoints 2, blueTreePoints is 2*2 + 2*2 = 8. Head spins go
            // into blueTwoPoints.
            int blueTreePoints = blueBodySpin * bodyPoints + blueBodySpin * bodyTechPoints;

            int redTwoPoints = redHeadSpin * headPoints + redHeadSpin * headTechPoints;
            int redTreePoints = redBodySpin * bodyPoints + redBodySpin * bodyTechPoints;

            //ans:蓝方、红方旋风踢的分数
            int blueXuanZhuan = blueTwoPoints + blueTreePoints;
            int redXuanZhuan = redTwoPoints + redTreePoints;

            //ans:蓝方三次 红方三次
            int blueHeadCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadScores
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootScores_Head
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootScores_Head;
            int redHeadCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadScores
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootScores_Head
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootScores_Head;
            // The base head points already credited to spins are removed before dividing by
            // headPoints. For example, head count 9, 1 head spin and headPoints 3 give (9 - 3) / 3
            // = 2.
            int blueThree = (blueHeadCount - blueHeadSpin * headPoints) / headPoints;
            int redThree = (redHeadCount - redHeadSpin * headPoints) / headPoints;

            //ans:蓝方两次 红方两次

            int blueBodyCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyScores
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootScores_Body
                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootScores_Body;
            int redBodyCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyScores
                 + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootScores_Body
                 + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootScores_Body;
            // Same method for the body: with body count 8, 2 body spins and bodyPoints 2, blueTwo
            // is (8 - 4) / 2 = 2.
            int blueTwo = (blueBodyCount - blueBodySpin * bodyPoints) / bodyPoints;
            int redTwo = (redBodyCount - redBodySpin * bodyPoints) / bodyPoints;

            //ans:蓝方拳 红方拳 蓝方减点 红方减点
            int blueOne = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.PunchScores;
            // One is the punch score taken as it is, with no division.
            int redOne = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.PunchScores;
            int blueGamo = 0;
            int redGamo = 0;
            // With setting "0", Gamo is the raw GamJeom count. With "1", it is the count minus the
            // double entries plus twice the double entries; GamJeom 3 with 1 list entry gives 2 +
            // 2 = 4. Any other setting leaves both at 0.
            if (AppSettingHelper.GetSettingString("TheBasisForJudgingADrawInTheCaseOfDoubleGamJeom") == "0")
            {
                //传统判断方式
                blueGamo = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                redGamo = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
            }
            else if (AppSettingHelper.GetSettingString("TheBasisForJudgingADrawInTheCaseOfDoubleGamJeom") == "1")
            {
                //双减1判断方式 如果模式为双减增加比较方式
                var blueDoubleGamJeomCount = pMainWindow.blueGamJeomList.Count(); //双减1分的总条数
                var redDoubleGamJeomCount = pMainWindow.redGamJeomList.Count(); //双减1分的总条数
                var blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom; //单次减点条数
                var redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom; //单次减点条数
                var b = blueGamJeomCount - blueDoubleGamJeomCount; //需要双减扣分的次数
                var r = redGamJeomCount - redDoubleGamJeomCount; //需要双减扣分的次数
                blueGamo = b + blueDoubleGamJeomCount * 2;
                redGamo = r + redDoubleGamJeomCount * 2;
            }
            //ans:蓝方有效攻击次数 红方有效攻击次数
            int blueHit = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount;
            // The hit counts are the final tie-break and are copied unchanged.
            int redHit = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount;

            //ans:把计算的结果返回需要比较的对象中
            roundResultArg.Blue.XuanZhuan = blueXuanZhuan;
            // The results are written into the caller's object, so Blue and Red must already
            // exist, as GetSuperiorityRoundWinner ensures.
            roundResultArg.Red.XuanZhuan = redXuanZhuan;
            roundResultArg.Blue.Three = blueThree;
            roundResultArg.Red.Three = redThree;
            roundResultArg.Blue.Two = blueTwo;
            roundResultArg.Red.Two = redTwo;
            roundResultArg.Blue.One = blueOne;
            roundResultArg.Red.One = redOne;
            roundResultArg.Blue.Gamo = blueGamo;
            roundResultArg.Red.Gamo = redGamo;
            roundResultArg.Blue.Hit = blueHit;
            roundResultArg.Red.Hit = redHit;
        }

        /// <summary>
        /// 统计PARABestOf3超胜局的分数
        /// </summary>
        /// <param name="roundResultArg"></param>
        public void CountSuperiorityScoreByPARABestOf3(RoundResultArg roundResultArg)
        {
            // 获取转身踢和旋转踢的分值
            int turningKickPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
            // Reads the PARA turning-kick and spinning-kick values plus the base body value;
            // int.Parse throws FormatException if any of them is not numeric.
            int spinningKickPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
            int bodyPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyPoints);

            // 计算拳的次数
            int bluePunch = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.PunchScores;
            int redPunch = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.PunchScores;

            // 计算腿法的次数
            int blueBodyTech = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyTechSocres
                               + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Body
                               + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Body;

            // Red's body technical total is built the same way as blue's, from its general,
            // left-foot and right-foot fields.
            int redBodyTech = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyTechSocres
                             + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Body
                             + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Body;

            // 计算转身踢和旋转踢的次数
            int blueBodyKick = 0;
            int redBodyKick = 0;
            // Turning-kick counts come from the punch score divided by the turning-kick value; a
            // zero value leaves both counts at 0 instead of dividing. For example, bluePunch 6
            // with turningKickPoints 3 gives 2 kicks.
            if (turningKickPoints != 0)
            {
                blueBodyKick = bluePunch / turningKickPoints;
                redBodyKick = redPunch / turningKickPoints;
            }
            else
            {
                blueBodyKick = 0;
                redBodyKick = 0;
            }
            // Spinning counts use integer division of the body technical total; blueBodyTech 5
            // with spinningKickPoints 2 gives 2.
            int blueBodySpin = blueBodyTech / spinningKickPoints;
            int redBodySpin = redBodyTech / spinningKickPoints;

            // 计算分数
            int blueTurningPoints = blueBodyKick * bodyPoints + blueBodyKick * turningKickPoints;
            // Each kick is worth the base body value plus its own value. With 2 turning kicks,
            // bodyPoints 2 and turningKickPoints 3, blueTurningPoints is 2*2 + 2*3 = 10.
            int blueSpinningPoints = blueBodySpin * bodyPoints + blueBodySpin * spinningKickPoints;

            int redTurningPoints = redBodyKick * bodyPoints + redBodyKick * turningKickPoints;
            int redSpinningPoints = redBodySpin * bodyPoints + redBodySpin * spinningKickPoints;

            // XuanZhuan is the sum of the turning and spinning points and is the first value
            // DeterminePARATempWinner compares.
            int blueXuanZhuan = blueTurningPoints + blueSpinningPoints;
            int redXuanZhuan = redTurningPoints + redSpinningPoints;

            // 计算旋转次数和旋转踢的分数
            int blueBodyCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyScores
                                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootScores_Body
                                + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootScores_Body;

            int redBodyCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyScores
                               + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootScores_Body
                               + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootScores_Body;

            // The turning-kick values and the spin base values are removed from the body total,
            // and the rest is divided by bodyPoints. For example, body count 14, 2 kicks at 3 and
            // 1 spin at base 2 give (14 - 6 - 2) / 2 = 3.
            int blueRotationSpiningPoionts = (blueBodyCount - blueBodyKick * turningKickPoints - blueBodySpin * bodyPoints) / bodyPoints;
            int redRotationSpiningPoionts = (redBodyCount - redBodyKick * turningKickPoints - redBodySpin * bodyPoints) / bodyPoints;

            // 计算减点和得分
            int blueGamo = 0;
            int redGamo = 0;
            // Same GamJeom rule as the standard counting: "0" uses the raw count, "1" counts each
            // double entry twice, and any other value leaves 0.
            if (AppSettingHelper.GetSettingString("TheBasisForJudgingADrawInTheCaseOfDoubleGamJeom") == "0")
            {
                blueGamo = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                redGamo = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
            }
            else if (AppSettingHelper.GetSettingString("TheBasisForJudgingADrawInTheCaseOfDoubleGamJeom") == "1")
            {
                var blueDoubleGamJeomCount = pMainWindow.blueGamJeomList.Count();
                var redDoubleGamJeomCount = pMainWindow.redGamJeomList.Count();
                var blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                var redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                var b = blueGamJeomCount - blueDoubleGamJeomCount;
                var r = redGamJeomCount - redDoubleGamJeomCount;
                blueGamo = b + blueDoubleGamJeomCount * 2;
                redGamo = r + redDoubleGamJeomCount * 2;
            }

            // 计算有效攻击次数
            int blueHit = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount;
            // Hit counts are copied unchanged as the last tie-break.
            int redHit = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount;

            // 更新返回对象
            roundResultArg.Blue.XuanZhuan = blueXuanZhuan;
            roundResultArg.Red.XuanZhuan = redXuanZhuan;
            // Three and One are always 0 for PARA, so they never separate the sides.
            roundResultArg.Blue.Three = 0;
            roundResultArg.Red.Three = 0;
            roundResultArg.Blue.Two = blueRotationSpiningPoionts;
            roundResultArg.Red.Two = redRotationSpiningPoionts;
            roundResultArg.Blue.One = 0;
            roundResultArg.Red.One = 0;
            roundResultArg.Blue.Gamo = blueGamo;
            roundResultArg.Red.Gamo = redGamo;
            roundResultArg.Blue.Hit = blueHit;
            roundResultArg.Red.Hit = redHit;
        }

        /// <summary>
        /// Compares XuanZhuan, then Two, then Gamo, then Hit, and the first unequal pair decides,
        /// with the larger value winning. It returns 1 for blue, 2 for red, or 0 when all four are
        /// equal.
        /// </summary>
        private int DeterminePARATempWinner(RoundResultArg roundResultArg)
        {
            var tempWinner = 0;
            if (roundResultArg.Blue.XuanZhuan > roundResultArg.Red.XuanZhuan)
            {
                // 蓝方胜
                tempWinner = 1;
            }
            else if (roundResultArg.Blue.XuanZhuan < roundResultArg.Red.XuanZhuan)
            {
                // 红方胜
                tempWinner = 2;
            }
            else
            {
                // 相同 判断旋冲踢
                if (roundResultArg.Blue.Two > roundResultArg.Red.Two)
                {
                    //蓝方胜
                    tempWinner = 1;
                }
                else if (roundResultArg.Blue.Two < roundResultArg.Red.Two)
                {
                    //红方胜
                    tempWinner = 2;
                }
                else
                {
                    //相同 判断减分
                    if (roundResultArg.Blue.Gamo > roundResultArg.Red.Gamo)
                    {
                        //蓝方胜
                        tempWinner = 1;
                    }
                    else if (roundResultArg.Blue.Gamo < roundResultArg.Red.Gamo)
                    {
                        //红方胜
                        tempWinner = 2;
                    }
                    else
                    {
                        //相同 判断有效攻击
                        if (roundResultArg.Blue.Hit > roundResultArg.Red.Hit)
                        {
                            //蓝方胜
                            tempWinner = 1;
                        }
                        else if (roundResultArg.Blue.Hit < roundResultArg.Red.Hit)
                        {
                            //红方胜
                            tempWinner = 2;
                        }
                        else
                        {
                            //都相同
                            tempWinner = 0;
                        }
                    }
                }
            }
            return tempWinner;
        }
    }
}
