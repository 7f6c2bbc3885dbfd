/*
 * Turns the live scoring state held in MatchRoundRuleDetermineContext.Instance into JSON:API-style
 * payloads for the WT data protocol. There are three payload kinds: a "match-actions" payload for
 * each clock or match event, a "match-results" payload for round breaks and provisional outcomes,
 * and a final match result. Each send method posts to every enabled URL in OvrEventList and then
 * to the context's host URL, and does nothing unless pMainWindow.isUseWTDataProtocol is set. Blue
 * is reported as home and red as away. The methods share matchActionPosition, which
 * WTMatchActionPosition advances, and matchRoundDecision, which SendRoundDecisionToWTOVR fills
 * just before the operation payload reads it. The final-result sender clears wtMatchId once it has
 * posted.
 */
using SelreLin.Model.AppModel.WT.Enum;
using System;
using SelreLin.Communication.OVR.Context;
using SelreLin.Communication.WTOVR;
using SelreLin.Communication.WTOVR.Action;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.OperationResult;
using SelreLin.Model.AppModel.WT.Result;
using SelreLin.Untiy.JsonExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;

namespace SelreLin
{
    public partial class MainWindow
    {
        #region 每局开始已经结束后对每一局的数据进行统计

        /// <summary>
        /// 获取单局统计 
        /// 此处进行赋值处理之后放到最终上报结果中进行统一处理
        /// 存储每局的统计数据
        /// </summary>
        public static void WTRoundStatistics()
        {
            #region 蓝色队员部分

            // Blue's body tally adds the plain body points to the body technical points from both
            // feet. The divisions below turn point totals into kick counts at a fixed value per
            // kick, and integer division drops any remainder.
            int Blue_BodyKick = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyScores + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Body +
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Body;
            int Blue_HeadKick = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadScores + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Head +
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Head;
            // Body and head technical points are pooled here, so the spinning-kick count further
            // down does not tell which target was hit.
            int Blue_TechKick = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyTechSocres + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadTechScores;
            // Two points per body kick: a total of 4 + 2 + 0 = 6 gives 3 kicks, and a total of 7
            // also gives 3.
            wtAthlete1RoundBodyKicks = Blue_BodyKick / 2;
            // Three points per head kick: totals of 9, 10 and 11 all give 3 kicks.
            wtAthlete1RoundHeadKicks = Blue_HeadKick / 3;
            //打击类型：0是手，1是脚
            if (AppSettingHelper.GetSettingString("MatchClassification")== "0")
            {
                // Under setting "0" the PunchScores value is reported as punches and back kicks
                // are zeroed. Any setting other than "0" or "1" leaves both fields holding
                // whatever the previous call stored.
                wtAthlete1RoundPunches = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.PunchScores;
                wtAthlete1RoundBackKicks = 0;
            }
            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
            {
                wtAthlete1RoundPunches = 0;
                // Under setting "1" the same PunchScores value is reported as back kicks instead
                // of punches.
                wtAthlete1RoundBackKicks = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.PunchScores;
            }

            // Halving the pooled technical points: 5 technical points give 2 spinning kicks.
            wtAthlete1RoundSpinningKicks = Blue_TechKick / 2;
            // Athlete 1 (blue) takes its penalty figure from the red record, the same
            // home-from-red pairing the payloads below use. Golden-point play switches to the
            // separate GoldGamJeom counter.
            if (IsGoldenMatch)
                wtAthlete1RoundGamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom;
            else
                wtAthlete1RoundGamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;

            #endregion

            #region 红方选手部分

            // Red repeats the blue computation with the same divisors, so both sides' counts are
            // derived the same way.
            int Red_BodyKick = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyScores + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Body+
                               MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Body;
            int Red_HeadKick = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadScores + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Head+
                               MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Head;
            int Red_TechKick = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyTechSocres + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadTechScores;
            wtAthlete2RoundBodyKicks = Red_BodyKick / 2;
            wtAthlete2RoundHeadKicks = Red_HeadKick / 3;
            //打击类型：0是手，1是脚
            if (AppSettingHelper.GetSettingString("MatchClassification")== "0")
            {
                wtAthlete2RoundPunches = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.PunchScores;
                wtAthlete2RoundBackKicks = 0;
            }
            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
            {
                wtAthlete2RoundPunches = 0;
                wtAthlete2RoundBackKicks = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.PunchScores;
            }

            wtAthlete2RoundSpinningKicks = Red_TechKick / 2;
            // Mirrors the blue case: athlete 2 (red) takes its penalty figure from the blue
            // record.
            if (IsGoldenMatch)
                wtAthlete2RoundGamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom;
            else
                wtAthlete2RoundGamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;

            #endregion
        }

        #endregion

        #region 每次比赛动作上报统计

        /// <summary>
        /// Builds one "match-actions" payload from the current clock, scores and penalties, then
        /// posts it to each enabled event URL and finally to the host URL. The method is async
        /// void, so callers cannot await it. Any exception inside the try, including a failed post,
        /// is logged and skips the posts that follow.
        /// </summary>
        public async void SendMatchInfoToWTOVR(object _matchInfo = null)
        {
            // Every status comparison below uses this mapped name, not the raw matchStatus value.
            string matchStatus = WTMatchActionName.Of(MainWindow.matchStatus);
            // When the WT data protocol is off, nothing is built or sent. The try wraps the whole
            // body, so no exception leaves this async void method.
            if (pMainWindow.isUseWTDataProtocol)
                try
                {
                    NewGameConfig newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                    // The round field is forced to 1 for MATCH_START, and for a ROUND_START while
                    // currentRound is still 0, so the first round is never reported as round 0.
                    // Every other action sends currentRound unchanged.
                    MatchActionJson matchActionJson = new MatchActionJson();
                    //类型赋值 比赛动作用的是match-actions
                    matchActionJson.data.type = "match-actions";
                    //动作属性赋值 动作状态实时获取
                    matchActionJson.data.attributes.action = matchStatus;
                    //击中区域赋值
                    matchActionJson.data.attributes.hitlevel = wtHitLevel;
                    //当前回合数 从第一局开始为1
                    if (matchStatus == "MATCH_START" || (matchStatus == "ROUND_START" && currentRound == 0))
                        matchActionJson.data.attributes.round = 1;
                    else
                        matchActionJson.data.attributes.round = currentRound;
                    //将本局时间按照要求格式进行赋值 格式：02:30
                    if (int.TryParse(gameSecond.ToString(), out int i))
                    {
                        // Only whole-second clock values reach this branch. Fractional seconds
                        // fall to the else branch further down.
                        Console.WriteLine(matchStatus);
                        //比赛开始，请注意跳蓝色块后，秒表重置后回合时间应是约定的回合时间
                        if (currentRound == 0 && !StartGame)
                        {
                            // Before the first round has started, the configured round length is
                            // sent instead of the running clock. For example, RoundMinute "2" and
                            // RoundSecond "0" give "02:00". A non-numeric RoundMinute makes
                            // int.Parse throw, so the exception is logged and nothing is posted.
                            RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
                            int formatMatchMinuteByInt = int.Parse(roundConfig.RoundMinute);
                            string formatMatchMinuteByString = formatMatchMinuteByInt.ToString("00");
                            matchActionJson.data.attributes.roundTime = formatMatchMinuteByString + ":" +
                                                                        roundConfig.RoundSecond.PadLeft(2, '0');
                        }
                        //比赛中
                        else
                        {
                            RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;

                            // Running clock: gameMinute 1 and gameSecond 5 are padded to "01:05".
                            // Values that already have two or more digits are left as they are.
                            matchActionJson.data.attributes.roundTime = gameMinute.ToString().PadLeft(2, '0') + ":" +
                                gameSecond.ToString().PadLeft(2, '0');
                        }
                    }
                    else
                    {
                        // MATCH_TIME actions whose seconds are fractional are dropped by the
                        // return below, so clock ticks are posted only on whole seconds.
                        if(matchStatus != "MATCH_TIME")
                        {
                            // Fractional seconds are truncated. "5.3" is too long for padding to
                            // change, double.Parse yields 5.3, the cast gives 5, and the "00"
                            // format produces "05".
                            RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
                            //拿分秒进行重新构造
                            matchActionJson.data.attributes.roundTime = gameMinute.ToString().PadLeft(2, '0') + ":" +
                                                                        ((int) double.Parse(
                                                                            gameSecond.ToString().PadLeft(2, '0')
                                                                        )).ToString("00");
                        }
                        else
                        {
                            // Returning here ends the call before any payload is posted.
                            return;
                        }
                    }

                    //比赛动作中每局唯一
                    matchActionJson.data.attributes.position = matchActionPosition;
                    // Both scores come from the scoreboard helper, blue as home and red as away,
                    // so they follow whatever GamJeom handling that helper applies.
                    matchActionJson.data.attributes.score.home =
                        ReturnBlueAndRedScoreOnScoreboardByChosenGamJeomConditionForWTProtocol("blue"); //回合比分 动态 
                    matchActionJson.data.attributes.score.away =
                        ReturnBlueAndRedScoreOnScoreboardByChosenGamJeomConditionForWTProtocol("red"); //回合比分 动态 

                    // At MATCH_END in round-win mode, the scores are replaced by the number of
                    // rounds each side has won. In total-score mode the empty branch keeps the
                    // scoreboard values.
                    if (matchActionJson.data.attributes.action == "MATCH_END")
                    {
                        if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        {
                        }
                        else
                        {
                            matchActionJson.data.attributes.score.home = blueWinRoundCount;
                            matchActionJson.data.attributes.score.away = redWinRoundCount;
                        }
                    }

                    // Penalties cross over: home (blue) takes the red record's counter and away
                    // takes the blue record's. Outside golden point, total-score mode sends
                    // GamJeomCount and round mode sends GamJeom. Golden point sends GoldGamJeom in
                    // either mode.
                    if (!IsGoldenMatch)
                    {
                        matchActionJson.data.attributes.penalties.home =
                            MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore
                                ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                    .GamJeomCount
                                : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                    .GamJeom; //犯规次数 动态
                        matchActionJson.data.attributes.penalties.away =
                            MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore
                                ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                    .GamJeomCount
                                : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                    .GamJeom; //犯规次数 动态
                    }
                    else
                    {
                        matchActionJson.data.attributes.penalties.home = MatchRoundRuleDetermineContext.Instance
                            .newMatchConfig.RedAthletes.AthletesScore
                            .GoldGamJeom; //犯规次数 动态
                        matchActionJson.data.attributes.penalties.away = MatchRoundRuleDetermineContext.Instance
                            .newMatchConfig.BlueAthletes.AthletesScore
                            .GoldGamJeom; //犯规次数 动态
                    }

                    //备注
                    matchActionJson.data.attributes.description = null;
                    //发送时间获取
                    DateTime now = DateTime.UtcNow;
                    //RFC 3339 标准
                    string rfc3339Format = now.ToString("yyyy-MM-ddTHH:mm:ssZ");
                    // Formatting UtcNow to whole seconds and parsing it back drops the sub-second
                    // part, so actions sent within the same second carry the same timestamp.
                    matchActionJson.data.attributes.timestamp = Convert.ToDateTime(rfc3339Format); //发送时间动态

                    //数据联系
                    //类型 matches
                    matchActionJson.data.relationships.match.data.type = "matches";
                    //ID MatchId
                    matchActionJson.data.relationships.match.data.id = wtMatchId;
                    //类型 competitors
                    matchActionJson.data.relationships.homeCompetitor.data.type = "competitors";
                    //ID homeCompetitorId
                    matchActionJson.data.relationships.homeCompetitor.data.id = homeCompetitorId;
                    //类型 competitors
                    matchActionJson.data.relationships.awayCompetitor.data.type = "competitors";
                    //ID awayCompetitorId
                    matchActionJson.data.relationships.awayCompetitor.data.id = awayCompetitorId;

                    // Echoes the complete serialized payload to the console before any post.
                    Console.WriteLine(matchActionJson.GetJson());

                    // Enabled extra endpoints are posted in list order, each awaited before the
                    // next; disabled entries are skipped. The payload is serialized again for
                    // every post.
                    if (OvrEventList.Count > 0)
                        foreach (OvrUrlContent ovrUrlContent in OvrEventList)
                            if (ovrUrlContent.isEnable)
                                await WTOVRManager.PostMatchAction(ovrUrlContent.url, wtMatchId,
                                    matchActionJson.GetJson());

                    // The host URL is posted last, even when the event list is empty. If an
                    // earlier post throws, this post is skipped.
                    await WTOVRManager.PostMatchAction(MatchRoundRuleDetermineContext.Instance.ovr_HostUrl,
                        wtMatchId, matchActionJson.GetJson());
                }
                catch (Exception e)
                {
                    // Failures are only logged; the payload is not resent.
                    Log.Error(MatchException.GetError(e));
                }
        }

        //比赛动作position赋值

        public void WTMatchActionPosition()
        {
            // Advances the action sequence number that all three payload kinds read. Once the
            // match is over, the next call restarts the number at 1 instead of incrementing it.
            // With the WT protocol off, the counter never changes. The send methods only read this
            // value, so it changes only when this method is called.
            if (pMainWindow.isUseWTDataProtocol)
                if (IsMatchIsOver)
                    matchActionPosition = 1;
                else
                    matchActionPosition++;
        }

        #endregion

        #region 根据不同操作保存对应的数据进项发送操作

        /// <summary>
        /// Sends a "match-results" payload whose content depends on the mapped status. INTERMEDIATE
        /// reports the round just finished, and UNCONFIRMED reports the provisional match outcome.
        /// Any other status sends only the status, round, position, timestamp and relationships.
        /// Exceptions are logged and skip the remaining posts.
        /// </summary>
        public async void SendOperationMatchResultToWTOVR()
        {
            // This mapped name fills the status attribute and also selects the branch below.
            string matchStatus = WTMatchActionName.Of(MainWindow.matchStatus);
            if (pMainWindow.isUseWTDataProtocol)
            {
                try
                {
                    NewGameConfig newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                    // The round here is currentRound as is, without the first-round adjustment the
                    // action payload applies.
                    WTOperationMatchResultJson wtOperationMatchResultJson = new WTOperationMatchResultJson();
                    //类型赋值 比赛操作结果用的是match-results
                    wtOperationMatchResultJson.data.type = "match-results";
                    //操作状态
                    wtOperationMatchResultJson.data.attributes.status = matchStatus;
                    //所在局序数 第一局为1 应该是从0到4
                    wtOperationMatchResultJson.data.attributes.round = currentRound;
                    //每个回合一定是ROUND-START之后到ROUND-END之后 当一个回合开始时回合序号随机
                    wtOperationMatchResultJson.data.attributes.position = matchActionPosition;
                    // SendRoundDecisionToWTOVR has to run first because matchRoundDecision is read
                    // straight after it.
                    if (matchStatus == "INTERMEDIATE")
                    {
                        //回合结果原因 有几大类型4种
                        SendRoundDecisionToWTOVR();
                        wtOperationMatchResultJson.data.attributes.result.decision = matchRoundDecision;
                        //新方法获取上一回合的胜利者
                        if (matchRoundDecision == "R-RSC" || matchRoundDecision == "R-WDR")
                        {
                            // Winner is compared in three forms: the enum name, a literal Chinese
                            // corner label, and the localized resource text for the corner. If
                            // none match, homeType and awayType stay as the new payload object
                            // left them.
                            if (Winner == nameof(MatchWinCorner.Blue) || Winner == "青方" || (Winner == this.TryFindResource(nameof(MatchWinCorner.Blue)).ToString()))
                            {
                                wtOperationMatchResultJson.data.attributes.result.homeType = "WIN";
                                wtOperationMatchResultJson.data.attributes.result.awayType = "LOSS";
                            }
                            else if (Winner == nameof(MatchWinCorner.Red) || Winner == "红方" || (Winner == this.TryFindResource(nameof(MatchWinCorner.Red)).ToString()))
                            {
                                wtOperationMatchResultJson.data.attributes.result.homeType = "LOSS";
                                wtOperationMatchResultJson.data.attributes.result.awayType = "WIN";
                            }
                        }
                        else
                        {
                            //旧方法获取上一回合的胜利者
                            if (winner_prev == 1)
                            {
                                // For every decision other than R-RSC and R-WDR, the winner comes
                                // from winner_prev. A value of 1 makes blue (home) the winner, 2
                                // makes red the winner, and any other value leaves both result
                                // types unset.
                                wtOperationMatchResultJson.data.attributes.result.homeType = "WIN";
                                wtOperationMatchResultJson.data.attributes.result.awayType = "LOSS";
                            }
                            else if (winner_prev == 2)
                            {
                                wtOperationMatchResultJson.data.attributes.result.homeType = "LOSS";
                                wtOperationMatchResultJson.data.attributes.result.awayType = "WIN";
                            }
                        }

                        //回合胜负区分
                        //回合得分 蓝色红色
                        wtOperationMatchResultJson.data.attributes.score.home =
                            int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                .ToString()); //回合比分
                        // Both round scores are parsed from the string form of each athlete's
                        // score record. If that string is not an integer, int.Parse throws and the
                        // whole send ends in the catch with nothing posted.
                        wtOperationMatchResultJson.data.attributes.score.away =
                            int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                .ToString()); //回合比分

                        //每小局的犯规数
                        if (!IsGoldenMatch)
                        {
                            // Same penalty pairing as the action payload: home from red and away
                            // from blue, with the counter chosen by golden point and by
                            // roundConfig's total-score flag.
                            wtOperationMatchResultJson.data.attributes.penalties.home =
                                MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore
                                    ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                        .GamJeomCount
                                    : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                        .GamJeom; //犯规次数 动态
                            wtOperationMatchResultJson.data.attributes.penalties.away =
                                MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore
                                    ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                        .GamJeomCount
                                    : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                        .GamJeom; //犯规次数 动态
                        }
                        else
                        {
                            wtOperationMatchResultJson.data.attributes.penalties.home = MatchRoundRuleDetermineContext
                                .Instance.newMatchConfig.RedAthletes.AthletesScore
                                .GoldGamJeom; //犯规次数 动态
                            wtOperationMatchResultJson.data.attributes.penalties.away = MatchRoundRuleDetermineContext
                                .Instance.newMatchConfig.BlueAthletes.AthletesScore
                                .GoldGamJeom; //犯规次数 动态
                        }
                    }
                    else if (matchStatus == "UNCONFIRMED")
                    {
                        //回合结果原因 有几大类型5种
                        wtOperationMatchResultJson.data.attributes.result.decision = matchResultDecision;
                        //判断获胜方
                        if (Winner == nameof(MatchWinCorner.Blue) || Winner == "青方" || (Winner == this.TryFindResource(nameof(MatchWinCorner.Blue)).ToString()))
                        {
                            // The UNCONFIRMED branch forwards matchResultDecision unchanged, with
                            // no R- prefix, and resolves the winner through the same three Winner
                            // forms as above.
                            wtOperationMatchResultJson.data.attributes.result.homeType = "WIN";
                            wtOperationMatchResultJson.data.attributes.result.awayType = "LOSS";
                        }
                        else if (Winner == nameof(MatchWinCorner.Red) || Winner == "红方" || (Winner == this.TryFindResource(nameof(MatchWinCorner.Red)).ToString()))
                        {
                            wtOperationMatchResultJson.data.attributes.result.homeType = "LOSS";
                            wtOperationMatchResultJson.data.attributes.result.awayType = "WIN";
                        }

                        //回合得分 蓝色红色
                        if (!IsGoldenMatch)
                        {
                            // Outside golden point, the score mode is read from
                            // newMatchConfig.IsTotalScore while the penalty counter is chosen by
                            // roundConfig.IsTotalScore. Total-score mode sends each side's current
                            // score total; round mode sends the rounds each side has won.
                            wtOperationMatchResultJson.data.attributes.score.home =
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore
                                    ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                        .ToInt()
                                    : blueWinRoundCount;
                            wtOperationMatchResultJson.data.attributes.score.away =
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore
                                    ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                        .ToInt()
                                    : redWinRoundCount;
                            wtOperationMatchResultJson.data.attributes.penalties.home =
                                MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore
                                    ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                        .GamJeomCount
                                    : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                        .GamJeom; //犯规次数 动态
                            wtOperationMatchResultJson.data.attributes.penalties.away =
                                MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore
                                    ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                        .GamJeomCount
                                    : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                        .GamJeom; //犯规次数 动态
                        }
                        else
                        {
                            // In golden point, both sides always send their current score totals,
                            // whichever scoring mode is set.
                            wtOperationMatchResultJson.data.attributes.score.home = MatchRoundRuleDetermineContext
                                .Instance.newMatchConfig.BlueAthletes.AthletesScore
                                .ToInt(); //回合比分
                            wtOperationMatchResultJson.data.attributes.score.away = MatchRoundRuleDetermineContext
                                .Instance.newMatchConfig.RedAthletes.AthletesScore
                                .ToInt(); //回合比分
                            wtOperationMatchResultJson.data.attributes.penalties.home = MatchRoundRuleDetermineContext
                                .Instance.newMatchConfig.RedAthletes.AthletesScore
                                .GoldGamJeom; //犯规次数 动态
                            wtOperationMatchResultJson.data.attributes.penalties.away = MatchRoundRuleDetermineContext
                                .Instance.newMatchConfig.BlueAthletes.AthletesScore
                                .GoldGamJeom; //犯规次数 动态
                        }
                    }

                    //动作序号WTMatchActionPosition()中更改回合从1开始 从0结束
                    //备注
                    wtOperationMatchResultJson.data.attributes.description = null;
                    //发送时间获取
                    DateTime now = DateTime.UtcNow;
                    //RFC 3339 标准
                    string rfc3339Format = now.ToString("yyyy-MM-ddTHH:mm:ssZ");
                    // Same whole-second timestamp as the action payload, so results sent within
                    // one second share a timestamp.
                    wtOperationMatchResultJson.data.attributes.timestamp = Convert.ToDateTime(rfc3339Format); //发送时间动态

                    //数据联系
                    /*"relationships": {
                            match 类型 matches
                            {
                                id 比赛唯一ID 应该使用比赛中形成的guid
                            }
                            homeCompetitor 类型 competitors
                            {
                                id 运动员唯一ID 蓝色运动员ID选手开始计时后赋值
                            }
                            awayCompetitor 类型 competitors
                            {
                                id 运动员唯一ID 红色运动员ID选手开始计时后赋值
                            }
                        }*/
                    //类型 matches
                    wtOperationMatchResultJson.data.relationships.match.data.type = "matches";
                    //ID MatchId
                    wtOperationMatchResultJson.data.relationships.match.data.id = wtMatchId;
                    //类型 competitors
                    wtOperationMatchResultJson.data.relationships.homeCompetitor.data.type = "competitors";
                    //ID homeCompetitorId
                    wtOperationMatchResultJson.data.relationships.homeCompetitor.data.id = homeCompetitorId;
                    //类型 competitors
                    wtOperationMatchResultJson.data.relationships.awayCompetitor.data.type = "competitors";
                    //ID awayCompetitorId
                    wtOperationMatchResultJson.data.relationships.awayCompetitor.data.id = awayCompetitorId;

                    Console.WriteLine("操作*****" + wtOperationMatchResultJson.GetJson());

                    // Posting follows the action payload: enabled endpoints one at a time in list
                    // order, then the host URL.
                    if (OvrEventList.Count > 0)
                        foreach (OvrUrlContent ovrUrlContent in OvrEventList)
                            if (ovrUrlContent.isEnable)
                                await WTOVRManager.PostMatchResult(ovrUrlContent.url, wtMatchId,
                                    wtOperationMatchResultJson.GetJson());

                    await WTOVRManager.PostMatchResult(MatchRoundRuleDetermineContext.Instance.ovr_HostUrl, wtMatchId,
                        wtOperationMatchResultJson.GetJson());
                }
                catch (Exception e)
                {
                    // A failure is only logged. Any endpoints not yet reached, and the host, do
                    // not receive this result.
                    Log.Error(MatchException.GetError(e));
                }
            }
        }

        #endregion


        #region 判断回合结果

        /// <summary>
        /// Picks the round decision code by checking in a fixed order, where the first match wins:
        /// point gap, RSC, penalty limit, DQB, WDR, tie, and otherwise points. This method only
        /// sets matchRoundDecision; the operation payload reads it afterwards.
        /// </summary>
        public void SendRoundDecisionToWTOVR()
        {
            int BlueScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
            int RedScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            // Despite their names, these two hold each side's GamJeom count, not a score. Either
            // side reaching MaxGamJeom yields R-PUN.
            int RedMaxScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
            int BlueMaxScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;

            // Examples. Blue 20 and red 8 with DiffScore 12 is a gap of 12, so R-PTG wins even if
            // matchResultDecision is "RSC". Blue 5 and red 5, with no special decision and
            // penalties under the limit, gives R-SUP. Blue 6 and red 5 gives R-PTF. A DiffScore or
            // MaxGamJeom that Convert.ToInt32 cannot convert throws to the caller.
            if (Math.Abs(BlueScore - RedScore) >= Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.DiffScore)) //分差
                matchRoundDecision = "R-PTG";
            else if (matchResultDecision == "RSC")
                matchRoundDecision = "R-RSC";
            else if (RedMaxScore >= Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom) || BlueMaxScore >= Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom))
                matchRoundDecision = "R-PUN";
            else if (matchResultDecision == "DQB")
                matchRoundDecision = "R-DQB";
            else if (matchResultDecision == "WDR")
                matchRoundDecision = "R-WDR";

            else if (BlueScore == RedScore)
                matchRoundDecision = "R-SUP";
            else
                matchRoundDecision = "R-PTF";
        }

        #endregion

        #region 比赛结束之后的结果上报

        /// <summary>
        /// Sends the final match result, and only once per match ID. After the host post succeeds,
        /// wtMatchId is cleared, so any later call returns before posting until wtMatchId is
        /// assigned again. The method is static and async void; exceptions are logged.
        /// </summary>
        public static async void SendMatchResultToWTOVR()
        {
            if (pMainWindow.isUseWTDataProtocol)
            {
                try
                {
                    NewGameConfig newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                    // Round and position are sent as they currently stand; unlike the action
                    // payload, the round is not adjusted here.
                    WTMatchResultJson wtMatchResultJson = new WTMatchResultJson();
                    //类型赋值 比赛动作用的是match-results
                    wtMatchResultJson.data.type = "match-results";
                    //所在局序数 第一局为1 应该是从0到4
                    wtMatchResultJson.data.attributes.round = pMainWindow.currentRound;
                    //每个回合一定是ROUND-START之后到ROUND-END之后 当一个回合开始时回合序号随机
                    wtMatchResultJson.data.attributes.position = matchActionPosition;
                    //回合结果原因
                    wtMatchResultJson.data.attributes.result.decision = matchResultDecision;
                    //判断获胜方
                    if (matchResultWinner == "BLUE")
                    {
                        // Only the exact value "BLUE" gives home the win. Every other value,
                        // including an unset winner, reports red as the winner.
                        wtMatchResultJson.data.attributes.result.homeType = "WIN";
                        wtMatchResultJson.data.attributes.result.awayType = "LOSS";
                    }
                    else
                    {
                        wtMatchResultJson.data.attributes.result.homeType = "LOSS";
                        wtMatchResultJson.data.attributes.result.awayType = "WIN";
                    }

                    //回合得分 蓝色红色
                    //把所有回合的总和进行显示
                    wtMatchResultJson.data.attributes.score.home =
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore
                            ? Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.BlueFinalScore)
                            : blueWinRoundCount;
                    // Total-score mode (newMatchConfig's flag) sends the final scores from
                    // matchResult, converted with Convert.ToInt32. Round mode sends the rounds
                    // each side has won.
                    wtMatchResultJson.data.attributes.score.away =
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore
                            ? Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.RedFinalScore)
                            : redWinRoundCount;

                    if (IsGoldenMatch)
                    {
                        // In golden point, the golden-point counter is added to the per-side
                        // counts accumulated in the context, with home paired to red as elsewhere.
                        wtMatchResultJson.data.attributes.penalties.home = MatchRoundRuleDetermineContext.Instance
                            .RedGamJeomCounts + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes
                            .AthletesScore.GoldGamJeom; //犯规次数 动态
                        wtMatchResultJson.data.attributes.penalties.away = MatchRoundRuleDetermineContext.Instance
                            .BlueGamJeomCounts + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes
                            .AthletesScore.GoldGamJeom; //犯规次数 动态
                    }
                    else
                    {
                        // Outside golden point, total-score mode sends the current record's
                        // GamJeomCount, while round mode sends the accumulated per-side counts
                        // from the context.
                        if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        {
                            wtMatchResultJson.data.attributes.penalties.home =
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                                    .GamJeomCount; //犯规次数 动态
                            wtMatchResultJson.data.attributes.penalties.away =
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                                    .GamJeomCount; //犯规次数 动态
                        }
                        else
                        {
                            wtMatchResultJson.data.attributes.penalties.home = MatchRoundRuleDetermineContext.Instance
                                .RedGamJeomCounts; //犯规次数 动态
                            wtMatchResultJson.data.attributes.penalties.away = MatchRoundRuleDetermineContext.Instance
                                .BlueGamJeomCounts; //犯规次数 动态
                        }
                    }

                    //备注
                    wtMatchResultJson.data.attributes.description = null;
                    //发送时间获取
                    DateTime now = DateTime.UtcNow;
                    //RFC 3339 标准
                    string rfc3339Format = now.ToString("yyyy-MM-ddTHH:mm:ssZ");
                    wtMatchResultJson.data.attributes.timestamp = Convert.ToDateTime(rfc3339Format); //发送时间动态


                    /* "data": {
                        匹配结果这里已经结束了所以只用操作部分的联系
                        "relationships": {
                            "homeCompetitor": {
                                "data": {
                                    "type": "competitors",
                                    "id": "homeCompetitorId"
                                }
                            },
                            "awayCompetitor": {
                                "data": {
                                    "type": "competitors",
                                    "id": "awayCompetitorId"
                                }
                            },
                        }
                    }*/
                    //蓝方
                    wtMatchResultJson.data.relationships.homeCompetitor.data.type = "competitors";
                    wtMatchResultJson.data.relationships.homeCompetitor.data.id = homeCompetitorId;
                    //红方
                    wtMatchResultJson.data.relationships.awayCompetitor.data.type = "competitors";
                    wtMatchResultJson.data.relationships.awayCompetitor.data.id = awayCompetitorId;

                    // Echoes the complete serialized final result to the console before any post.
                    Console.WriteLine("结果*****" + wtMatchResultJson.GetJson());

                    if (OvrEventList.Count > 0)
                        foreach (OvrUrlContent ovrUrlContent in OvrEventList)
                            if (ovrUrlContent.isEnable)
                            {
                                // An empty wtMatchId makes the whole method return at the first
                                // enabled endpoint, so neither the remaining endpoints nor the
                                // host receive the result.
                                if (wtMatchId != "")
                                    await WTOVRManager.PostMatchResult(ovrUrlContent.url, wtMatchId,
                                        wtMatchResultJson.GetJson());
                                else
                                    return;
                            }

                    // With no extra endpoints, this is the only check on the match ID before the
                    // host post.
                    if (wtMatchId != "")
                        await WTOVRManager.PostMatchResult(MatchRoundRuleDetermineContext.Instance.ovr_HostUrl,
                            wtMatchId, wtMatchResultJson.GetJson());
                    else
                        return;
                    // This line runs only after every post has succeeded. If any post throws, the
                    // catch skips it and the ID stays set, so a later call would send the result
                    // again.
                    wtMatchId = "";
                }
                catch (Exception e)
                {
                    // The error is logged and wtMatchId keeps its value.
                    Log.Error(MatchException.GetError(e));
                }
            }
        }

        #endregion
    }
}
