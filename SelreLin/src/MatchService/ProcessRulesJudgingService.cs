/*
 * Implements IProcessRulesJudgingService with both members throwing NotImplementedException, so a
 * caller needing a verdict must use another implementation such as
 * PointWinningProcessRulesJudging.
 */
using System;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;

namespace SelreLin.MatchService
{
    public class ProcessRulesJudgingService : IProcessRulesJudgingService
    {
        public bool AutomaticDecisionContext()
        {
            throw new NotImplementedException();
        }

        public bool UpperDivisionProcess(bool enableDiffScore, bool isGoldenMatch, bool isDiffScore, Athletes blueAthletes, Athletes redAthletes)
        {
            throw new NotImplementedException();
        }
    }
}
