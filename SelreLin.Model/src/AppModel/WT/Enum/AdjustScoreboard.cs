/*
 * Scoreboard adjustments whose numeric values follow declaration order from 0 to 35, so inserting
 * or reordering a member shifts the value of every member after it.
 */
using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    public enum AdjustScoreboard
    {
        /// <summary>
        /// Blue scores take 0 to 9 with adds before removes: ADJUST_ADD_BLUE_HEAD is 0 and
        /// ADJUST_REMOVE_BLUE_HEAD is 5.
        /// </summary>
        ADJUST_ADD_BLUE_HEAD,
        ADJUST_ADD_BLUE_BODY,
        ADJUST_ADD_BLUE_THEAD,
        ADJUST_ADD_BLUE_TBODY,
        ADJUST_ADD_BLUE_PUNCH,
        ADJUST_REMOVE_BLUE_HEAD,
        ADJUST_REMOVE_BLUE_BODY,
        ADJUST_REMOVE_BLUE_THEAD,
        ADJUST_REMOVE_BLUE_TBODY,
        ADJUST_REMOVE_BLUE_PUNCH,
        /// <summary>
        /// Red repeats the blue pattern ten higher, so ADJUST_ADD_RED_HEAD is 10.
        /// </summary>
        ADJUST_ADD_RED_HEAD,
        ADJUST_ADD_RED_BODY,
        ADJUST_ADD_RED_THEAD,
        ADJUST_ADD_RED_TBODY,
        ADJUST_ADD_RED_PUNCH,
        ADJUST_REMOVE_RED_HEAD,
        ADJUST_REMOVE_RED_BODY,
        ADJUST_REMOVE_RED_THEAD,
        ADJUST_REMOVE_RED_TBODY,
        ADJUST_REMOVE_RED_PUNCH,
        /// <summary>
        /// Penalty adjustments occupy 20 to 27.
        /// </summary>
        ADJUST_ADD_BLUE_PENALTY,
        ADJUST_ADD_RED_PENALTY,
        ADJUST_ADD_BLUE_DOUBLE_PENALTY,
        ADJUST_ADD_RED_DOUBLE_PENALTY,
        ADJUST_REMOVE_BLUE_PENALTY,
        ADJUST_REMOVE_RED_PENALTY,
        ADJUST_REMOVE_BLUE_DOUBLE_PENALTY,
        ADJUST_REMOVE_RED_DOUBLE_PENALTY,
        /// <summary>
        /// The PARA entries occupy 28 to 35.
        /// </summary>
        ADJUST_ADD_BLUE_PARA_TBODY,
        ADJUST_ADD_BLUE_PARA_SBODY,
        ADJUST_ADD_RED_PARA_TBODY,
        ADJUST_ADD_RED_PARA_SBODY,
        ADJUST_REMOVE_BLUE_PARA_TBODY,
        ADJUST_REMOVE_BLUE_PARA_SBODY,
        ADJUST_REMOVE_RED_PARA_TBODY,
        ADJUST_REMOVE_RED_PARA_SBODY
    }
}
