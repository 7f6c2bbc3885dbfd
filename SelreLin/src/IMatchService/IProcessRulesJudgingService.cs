/*
 * Declares a win-rule check taking score-difference and golden-point flags plus both athletes,
 * returning a bool.
 */
using SelreLin.Model.AppModel;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 胜负规则判定
    /// </summary>
    public interface IProcessRulesJudgingService
    {
        bool UpperDivisionProcess(bool enableDiffScore, bool isGoldenMatch, bool isDiffScore, Athletes blueAthletes, Athletes redAthletes);
    }
}
