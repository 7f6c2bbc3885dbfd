/*
 * Turns operator scoreboard corrections in the point-score window into outbound match messages and
 * keeps the double-penalty figures in step with them. The double-penalty button handlers may
 * change an athlete's GamJeom score, depending on golden-match play and the UseDoubleGamJeom
 * setting. They also write a log entry, update the main window's penalty lists and store an
 * AdjustScoreboard name in a per-window adjuct field. RecordAdjustScoreboardStatus copies sixteen
 * such marker strings into static fields on MainWindow. For each one that holds a recognised add
 * or remove name, it sends through the main window while matchStatus carries the matching
 * MatchAction name. ClearAdjustScoreboardStatus empties both sets of markers, so stale names do
 * not linger.
 */
using DMSkin;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT;
using SelreLin.Model.AppModel.WT.Enum;
using Newtonsoft.Json;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI
{
    /// <summary>
    /// PointScoreWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreWindow : DMSkinWindow
    {
        /// <summary>
        /// Runs its checks in a fixed order: blue head, body, THead, TBody and punch, then the same
        /// five for red, then blue and red GamJeom, then blue and red PARA TBody and PARA SBody.
        /// Each field is compared with exact literal names, so an empty string, null or any other
        /// text sends nothing. Names produced by AdjustScoreboard.ToString() can match, because an
        /// enum's ToString returns the member name. Several fields can fire in one call, and each
        /// produces its own send sequence.
        /// </summary>
        private void RecordAdjustScoreboardStatus(string adjustBlueHeadStatus
                                                                                    , string adjustBlueBodyStatus
                                                                                        , string adjustBlueTHeadStatus
                                                                                        , string adjustBlueTBodyStatus
                                                                                        , string adjustBluePunchStatus
                                                                                        , string adjustRedHeadStatus
                                                                                        , string adjustRedBodyStatus
                                                                                        , string adjustRedTHeadStatus
                                                                                        , string adjustRedTBodyStatus
                                                                                        , string adjustRedPunchStatus
                                                                                        , string adjustBlueGamJeom
                                                                                        , string adjustRedGamJeom
                                                                                        , string adjustBluePARATBodyStatus
                                                                                        , string adjustBluePARASBodyStatus
                                                                                        , string adjustRedPARATBodyStatus
                                                                                        , string adjustRedPARASBodyStatus)
        {
            // All sixteen parameters are stored on MainWindow's static fields before any check.
            // The comparisons below read those copies, and the values stay there after the call
            // until ClearAdjustScoreboardStatus empties them.
            MainWindow.wtAdjustScoreboardBlueHead = adjustBlueHeadStatus;
            MainWindow.wtAdjustScoreboardBlueBody = adjustBlueBodyStatus;
            MainWindow.wtAdjustScoreboardBlueTHead = adjustBlueTHeadStatus;
            MainWindow.wtAdjustScoreboardBlueTBody = adjustBlueTBodyStatus;
            MainWindow.wtAdjustScoreboardBluePunch = adjustBluePunchStatus;
            MainWindow.wtAdjustScoreboardRedHead = adjustRedHeadStatus;
            MainWindow.wtAdjustScoreboardRedBody = adjustRedBodyStatus;
            MainWindow.wtAdjustScoreboardRedTHead = adjustRedTHeadStatus;
            MainWindow.wtAdjustScoreboardRedTBody = adjustRedTBodyStatus;
            MainWindow.wtAdjustScoreboardRedPunch = adjustRedPunchStatus;
            MainWindow.wtAdjustScoreboardBlueGamJeom = adjustBlueGamJeom;
            MainWindow.wtAdjustScoreboardRedGamJeom = adjustRedGamJeom;
            MainWindow.wtAdjustScoreboardBluePARATBody = adjustBluePARATBodyStatus;
            MainWindow.wtAdjustScoreboardBluePARASBody = adjustBluePARASBodyStatus;
            MainWindow.wtAdjustScoreboardRedPARATBody = adjustRedPARATBodyStatus;
            MainWindow.wtAdjustScoreboardRedPARASBody = adjustRedPARASBodyStatus;

            //記錄藍方
            if (MainWindow.wtAdjustScoreboardBlueHead == "ADJUST_ADD_BLUE_HEAD")
            {
                // Every matched block follows the same order. WTMatchActionPosition runs first,
                // then matchStatus is set to the action name, then the WTOVR send and the WTTVG
                // broadcast, both with null, and finally matchStatus returns to READY. The two
                // sends therefore run while matchStatus names the action.
                MainWindow.pMainWindow.WTMatchActionPosition();
                // The MatchAction member name is written as a string, so matchStatus holds text
                // such as ADJUST_ADD_BLUE_HEAD rather than an enum value.
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                // Restoring READY at the end of each block means the next block, and anything
                // after this method, starts from READY again.
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueHead == "ADJUST_REMOVE_BLUE_HEAD")
            {
                // The else-if makes add and remove exclusive for one field: a single string can
                // equal only one of the two names, and add is tested first.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // Body is checked independently of Head. A call that marks both produces two separate
            // send sequences, head first.
            if (MainWindow.wtAdjustScoreboardBlueBody == "ADJUST_ADD_BLUE_BODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueBody == "ADJUST_REMOVE_BLUE_BODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // THead follows the same add/remove pattern with its own MatchAction names.
            if (MainWindow.wtAdjustScoreboardBlueTHead == "ADJUST_ADD_BLUE_THEAD")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueTHead == "ADJUST_REMOVE_BLUE_THEAD")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // TBody uses the same pattern. Its status names are also reused further down by the
            // blue PARA TBody field.
            if (MainWindow.wtAdjustScoreboardBlueTBody == "ADJUST_ADD_BLUE_TBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueTBody == "ADJUST_REMOVE_BLUE_TBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // Punch is the last blue scoring field checked, so its messages go out after head,
            // body, THead and TBody when several are marked.
            if (MainWindow.wtAdjustScoreboardBluePunch == "ADJUST_ADD_BLUE_PUNCH")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBluePunch == "ADJUST_REMOVE_BLUE_PUNCH")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            //記錄紅方
            if (MainWindow.wtAdjustScoreboardRedHead == "ADJUST_ADD_RED_HEAD")
            {
                // Red fields mirror the blue ones and are processed only after all five blue
                // fields, so blue messages go first when both sides are marked.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedHead == "ADJUST_REMOVE_RED_HEAD")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // Red body follows red head independently, in the same way blue body follows blue
            // head.
            if (MainWindow.wtAdjustScoreboardRedBody == "ADJUST_ADD_RED_BODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedBody == "ADJUST_REMOVE_RED_BODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // Red THead uses its own add/remove names with the same one-step sequence.
            if (MainWindow.wtAdjustScoreboardRedTHead == "ADJUST_ADD_RED_THEAD")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedTHead == "ADJUST_REMOVE_RED_THEAD")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // Red TBody status names are also reused below by the red PARA TBody field.
            if (MainWindow.wtAdjustScoreboardRedTBody == "ADJUST_ADD_RED_TBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedTBody == "ADJUST_REMOVE_RED_TBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // Red punch closes the scoring fields; the penalty checks follow.
            if (MainWindow.wtAdjustScoreboardRedPunch == "ADJUST_ADD_RED_PUNCH")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedPunch == "ADJUST_REMOVE_RED_PUNCH")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }


            //記錄藍方遊戲警告
            if (MainWindow.wtAdjustScoreboardBlueGamJeom == "ADJUST_ADD_BLUE_PENALTY")
            {
                // Adding a single blue penalty uses the plain one-step sequence: one WTOVR send
                // and one WTTVG broadcast.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueGamJeom == "ADJUST_REMOVE_BLUE_PENALTY")
            {
                // Removing a penalty sends twice to WTOVR. The first send goes out with
                // matchStatus ADJUST_ADD_PREFIX_ZERO_SCORE and no WTTVG broadcast; the normal
                // remove sequence follows. For ADJUST_REMOVE_BLUE_PENALTY the order is
                // WTOVR(prefix), WTOVR(remove), WTTVG(remove), then READY.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_PREFIX_ZERO_SCORE.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                // Position is refreshed again, so each WTOVR send in this branch is preceded by
                // its own WTMatchActionPosition call.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueGamJeom == "ADJUST_ADD_BLUE_DOUBLE_PENALTY")
            {
                // Double-penalty add is a single step like the single add. The four penalty names
                // form one else-if chain, so a GamJeom field fires at most one of them per call.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_DOUBLE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueGamJeom == "ADJUST_REMOVE_BLUE_DOUBLE_PENALTY")
            {
                // Double-penalty removal uses the same two-step prefix sequence as single-penalty
                // removal: the prefix status goes to WTOVR only, then the remove status goes to
                // both targets.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_PREFIX_ZERO_SCORE.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_DOUBLE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            // Red GamJeom follows the blue chain exactly, with red names, and runs after any blue
            // penalty messages.
            if (MainWindow.wtAdjustScoreboardRedGamJeom == "ADJUST_ADD_RED_PENALTY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedGamJeom == "ADJUST_REMOVE_RED_PENALTY")
            {
                // As on the blue side, removal first sends ADJUST_ADD_PREFIX_ZERO_SCORE to WTOVR
                // alone before the red remove status.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_PREFIX_ZERO_SCORE.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedGamJeom == "ADJUST_ADD_RED_DOUBLE_PENALTY")
            {
                // Red double-penalty add uses the one-step sequence.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_DOUBLE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedGamJeom == "ADJUST_REMOVE_RED_DOUBLE_PENALTY")
            {
                // Red double-penalty removal repeats the prefix-then-remove order, with two
                // WTMatchActionPosition calls and two WTOVR sends.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_PREFIX_ZERO_SCORE.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_DOUBLE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            //記錄藍方身障
            if (MainWindow.wtAdjustScoreboardBluePARATBody == "ADJUST_ADD_BLUE_PARA_TBODY")
            {
                // The PARA TBody add sends with matchStatus ADJUST_ADD_BLUE_TBODY, the same status
                // the regular blue TBody field uses. The outgoing status is therefore the same for
                // both; only the field and the compared string contain PARA.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBluePARATBody == "ADJUST_REMOVE_BLUE_PARA_TBODY")
            {
                // Removal likewise reuses ADJUST_REMOVE_BLUE_TBODY as its status.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            // PARA SBody, unlike PARA TBody, has its own MatchAction names for both add and
            // remove.
            if (MainWindow.wtAdjustScoreboardBluePARASBody == "ADJUST_ADD_BLUE_PARA_SBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBluePARASBody == "ADJUST_REMOVE_BLUE_PARA_SBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_BLUE_PARA_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

            //記錄紅方身障
            if (MainWindow.wtAdjustScoreboardRedPARATBody == "ADJUST_ADD_RED_PARA_TBODY")
            {
                // Red PARA TBody reuses the red TBody status names, mirroring the blue side.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedPARATBody == "ADJUST_REMOVE_RED_PARA_TBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            // Red PARA SBody has its own MatchAction names and is the last check the method makes.
            if (MainWindow.wtAdjustScoreboardRedPARASBody == "ADJUST_ADD_RED_PARA_SBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_ADD_RED_PARA_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedPARASBody == "ADJUST_REMOVE_RED_PARA_SBODY")
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADJUST_REMOVE_RED_PARA_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                MainWindow.matchStatus = MatchAction.READY.ToString();
            }

        }

        /// <summary>
        /// Resets both copies of the sixteen markers: the static MainWindow fields written by
        /// RecordAdjustScoreboardStatus and this window's adjuct fields set by the button handlers.
        /// Empty strings match none of the names compared above, so a recording of cleared values
        /// sends nothing.
        /// </summary>
        private void ClearAdjustScoreboardStatus()
        {
            // The MainWindow fields are static, so clearing them here affects every reader of
            // those fields, not just this window.
            MainWindow.wtAdjustScoreboardBlueHead = "";
            MainWindow.wtAdjustScoreboardBlueBody = "";
            MainWindow.wtAdjustScoreboardBlueTHead = "";
            MainWindow.wtAdjustScoreboardBlueTBody = "";
            MainWindow.wtAdjustScoreboardBluePunch = "";
            MainWindow.wtAdjustScoreboardRedHead = "";
            MainWindow.wtAdjustScoreboardRedBody = "";
            MainWindow.wtAdjustScoreboardRedTHead = "";
            MainWindow.wtAdjustScoreboardRedTBody = "";
            MainWindow.wtAdjustScoreboardRedPunch = "";
            MainWindow.wtAdjustScoreboardBlueGamJeom = "";
            MainWindow.wtAdjustScoreboardRedGamJeom = "";
            MainWindow.wtAdjustScoreboardBluePARATBody = "";
            MainWindow.wtAdjustScoreboardBluePARASBody = "";
            MainWindow.wtAdjustScoreboardRedPARATBody = "";
            MainWindow.wtAdjustScoreboardRedPARASBody = "";

            // Clearing the window's own adjuct fields as well means no marker from an earlier
            // adjustment remains in either place.
            adjuctBlueHead = "";
            adjuctBlueBody = "";
            adjuctBlueTHead = "";
            adjuctBlueTBody = "";
            adjuctBluePunch = "";
            adjuctRedHead = "";
            adjuctRedBody = "";
            adjuctRedTHead = "";
            adjuctRedTBody = "";
            adjuctRedPunch = "";
            adjuctBlueGamJeom = "";
            adjuctRedGamJeom = "";
            adjuctBluePARATBody = "";
            adjuctBluePARASBody = "";
            adjuctRedPARATBody = "";
            adjuctRedPARASBody = "";
        }



        /// <summary>
        /// Acts only when redGamJeomList has an entry whose Value is 2. Otherwise the click does
        /// nothing at all, not even logging. This blue-named handler reads and changes red-side
        /// data: redGamJeomList, RedAthletes and RemoveRedGamJeomList.
        /// </summary>
        private void BtnRemoveBlueDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            //判斷red 是否有雙警告
            if (MainWindow.pMainWindow.redGamJeomList.Any(kvp => kvp.Value == 2))
            {

                // The score is lowered only outside golden-match play with UseDoubleGamJeom equal
                // to "1". In every other case only the log entry, the list removal and the redraw
                // below happen.
                if (!MainWindow.IsGoldenMatch) //不是黃金賽制
                {
                    //是否使用雙警告
                    if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                    {

                        //扣除非合法分數
                        if (newGameConfig.RedAthletes.AthletesScore.GamJeom >= 1)
                        {
                            // The >= 1 guard keeps GamJeom from going below zero: GamJeom 3
                            // becomes 2, while with 0 nothing is subtracted and adjuctBlueGamJeom
                            // is not set. Each click lowers GamJeom and GamJeomCount by 1.
                            newGameConfig.RedAthletes.AthletesScore.GamJeom -= 1;
                            newGameConfig.RedAthletes.AthletesScore.GamJeomCount -= 1;

                            //重新賦值
                            BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                            // BlueGamJeomLabel shows RedAthletes' GamJeom and RedGamJeomLabel
                            // shows BlueAthletes'. Both labels are rewritten so they agree with
                            // the current values.
                            RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
                            // The marker is set only in the branch that actually decremented the
                            // score. A removal blocked by golden-match play, the setting or a zero
                            // count leaves it unchanged.
                            adjuctBlueGamJeom = AdjustScoreboard.ADJUST_REMOVE_BLUE_DOUBLE_PENALTY.ToString();
                        }
                    }
                }


                // Logged whenever the list check passed, in any game mode. The -2 is the seventh
                // numeric argument, the same position where the add handler passes 2; the red
                // remove handler uses the sixth.
                AddLogParameterToList("BLUE_REMOVE_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 0, -2, "", false, 0);
                // addListCount goes up by one with each AddLogParameterToList call in these
                // handlers, keeping the two in step.
                addListCount = addListCount + 1;

                // Removal from the main window's red list runs in every mode, unlike the score
                // change above.
                MainWindow.pMainWindow.RemoveRedGamJeomList();
                // The redraw comes after both the score and the list have changed, so the
                // scoreboard reflects the final state of both.
                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
            }
        }

        /// <summary>
        /// Adding always logs, and adds a list entry of value 2 unless golden-match play meets
        /// UseDoubleGamJeom "1". The score itself is raised only outside golden-match play and with
        /// UseDoubleGamJeom set to "1".
        /// </summary>
        private void BtnAddBlueDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow.IsGoldenMatch) //不是黃金賽制
            {
                //是否使用雙警告
                if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                {
                    //增加非合法分數
                    newGameConfig.RedAthletes.AthletesScore.GamJeom += 1;
                    // Each click adds 1 to both RedAthletes fields, with no upper limit checked in
                    // this method; for example GamJeom 1 becomes 2.
                    newGameConfig.RedAthletes.AthletesScore.GamJeomCount += 1;

                    //重新賦值
                    BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                    // Same label mapping as in removal: the blue label reads RedAthletes and the
                    // red label reads BlueAthletes.
                    RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
                    // The marker is set only when the score was raised, so in golden-match play
                    // adjuctBlueGamJeom is left as it was.
                    adjuctBlueGamJeom = AdjustScoreboard.ADJUST_ADD_BLUE_DOUBLE_PENALTY.ToString();
                }
            }


            // The log entry carries 2 in the seventh numeric argument, matching the -2 written by
            // the blue remove handler.
            AddLogParameterToList("BLUE_ADD_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 0, 2, "", false, 0);
            // The counter is incremented on every click, matching the unconditional log call.
            addListCount = addListCount + 1;
            // Worked cases: a normal match with any setting adds an entry of 2 to the list.
            // Golden-match play with the setting "0" adds 2 with no score change. Golden-match
            // play with "1" adds nothing, so the blue remove handler's Value == 2 check will not
            // find an entry from this click.
            if (!MainWindow.IsGoldenMatch || AppSettingHelper.GetSettingString("UseDoubleGamJeom") != "1")
                MainWindow.pMainWindow.AddRedGamJeomList(2);
            // Redraw runs in every mode, after any score and list change.
            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
        }

        /// <summary>
        /// Mirror of the blue removal. It checks blueGamJeomList for a Value of 2, changes
        /// BlueAthletes, and removes from the blue list; with no such entry, nothing happens.
        /// </summary>
        private void BtnRemoveRedDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            //判斷blue 是否有雙警告
            if (MainWindow.pMainWindow.blueGamJeomList.Any(kvp => kvp.Value == 2))
            {

                // The score change is again limited to non-golden-match play with UseDoubleGamJeom
                // "1". The log, the list removal and the redraw still run in other modes.
                if (!MainWindow.IsGoldenMatch) //不是黃金賽制
                {
                    //是否使用雙警告
                    if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                    {

                        //扣除非合法分數
                        if (newGameConfig.BlueAthletes.AthletesScore.GamJeom >= 1)
                        {
                            // With BlueAthletes GamJeom at 2 it becomes 1, and GamJeomCount also
                            // drops by 1. At 0 the guard skips the change and leaves
                            // adjuctRedGamJeom as it was.
                            newGameConfig.BlueAthletes.AthletesScore.GamJeom -= 1;
                            newGameConfig.BlueAthletes.AthletesScore.GamJeomCount -= 1;

                            //重新賦值
                            BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                            // Both labels are refreshed together, using the same cross mapping as
                            // the other handlers, so neither shows a stale value.
                            RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
                            // Set only when the decrement happened, so the marker reflects an
                            // applied change.
                            adjuctRedGamJeom = AdjustScoreboard.ADJUST_REMOVE_RED_DOUBLE_PENALTY.ToString();
                        }
                    }
                }


                // Here -2 sits in the sixth numeric argument, one position earlier than in the
                // blue handlers' log calls.
                AddLogParameterToList("RED_REMOVE_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, -2, 0, "", false, 0);
                // Counter kept in step with the log call above.
                addListCount = addListCount + 1;

                // Blue-list removal happens in every mode once the Value == 2 check has passed.
                MainWindow.pMainWindow.RemoveBlueGamJeomList();
                // The redraw comes last, so it sees both the adjusted score and the shortened blue
                // list.
                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
            }
        }

    }
}
