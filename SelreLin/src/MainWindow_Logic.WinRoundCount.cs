/*
 * Tallies each round's winner into the blue and red win counts and remembers it in winner_prev, so
 * that WinStateContext can take that tally back and rerun ShowWinRoundCount after the score
 * changes.
 */
using SelreLin.Untiy.StateExt;

namespace SelreLin
{
    public partial class MainWindow
    {
        /// <summary>
        /// 回合结束：记入本回合胜者（winner_prev：0 平局，1 蓝方，2 红方）和红蓝胜局数，并刷新回合比分与胜局标志。
        /// 总分制按 CountTotalScoreWinRound，逐回合制按 GetSuperiorityRoundWinner。
        /// </summary>
        private void ShowWinRoundCount()
        {
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                int blueBefore = blueWinRoundCount;
                int redBefore = redWinRoundCount;
                CountTotalScoreWinRound();
                // CountTotalScoreWinRound's result is read from which counter it raised, with blue
                // checked first: blue going from 1 to 2 gives 1, and neither changing gives 0.
                winner_prev = blueWinRoundCount > blueBefore ? 1 : (redWinRoundCount > redBefore ? 2 : 0);
            }
            else
            {
                winner_prev = GetSuperiorityRoundWinner();
                if (winner_prev == 1)
                {
                    blueWinRoundCount++;
                }
                else if (winner_prev == 2)
                {
                    redWinRoundCount++;
                }
            }
            updatePerRoundResult();
        }

        /// <summary>
        /// 局间休息中改分或改判罚后：撤回本回合已记入的胜局，再按改后的比分重新判定本回合胜者。
        /// 金点回合不计胜局（同 RoundEnd）。
        /// </summary>
        private void WinStateContext()
        {
            if (IsGoldenMatch)
            {
                return;
            }
            // The undo relies on winner_prev still holding this round's tally from
            // ShowWinRoundCount.
            if (winner_prev == 1)
            {
                blueWinRoundCount--;
            }
            else if (winner_prev == 2)
            {
                redWinRoundCount--;
            }
            ShowWinRoundCount();
        }
    }
}
