using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    /// <summary>
    /// Scoreboard corrections: add or remove, for blue or red, by scoring kind or penalty.
    /// </summary>
    public enum AdjustScoreboard
    {
        /// <summary>
        /// Values are numbered by position, so inserting or reordering members changes any stored
        /// or compared numbers.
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
        /// Penalty adjustments come after all blue and red score adjustments.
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
        /// Para body adjustments come last; new members belong at the end to keep earlier numbers.
        /// </summary>
        ADJUST_ADD_BLUE_PARA_TBODY,
        ADJUST_ADD_BLUE_PARA_SBODY,
        ADJUST_ADD_RED_PARA_TBODY,
        ADJUST_ADD_RED_PARA_SBODY,
        ADJUST_REMOVE_BLUE_PARA_TBODY,
        ADJUST_REMOVE_BLUE_PARA_SBODY,
        ADJUST_REMOVE_RED_PARA_TBODY,
        ADJUST_REMOVE_RED_PARA_SBODY,
        /// <summary>
        /// Further names the score windows send. Only the names are used (ToString), so each member keeps a value of its own.
        /// </summary>
        BC_BLUE_BODY_POINT_CUT,
        BC_BLUE_BODY_POINT_PLUS,
        BC_BLUE_GAM_JEOM_CUT,
        BC_BLUE_GAM_JEOM_PLUS,
        BC_BLUE_HEAD_POINT_CUT,
        BC_BLUE_HEAD_POINT_PLUS,
        BC_BLUE_PUNCH_POINT_PLUS,
        BC_RED_BODY_POINT_CUT,
        BC_RED_BODY_POINT_PLUS,
        BC_RED_GAM_JEOM_CUT,
        BC_RED_GAM_JEOM_PLUS,
        BC_RED_HEAD_POINT_PLUS,
        BC_RED_PUNCH_POINT_CUT,
        BC_RED_PUNCH_POINT_PLUS,
        BLUE_BODY_TECH_POINT,
        BLUE_HEAD_TECH_POINT,
        BLUE_PARA_BODY_SPINNING_KICK_TECH_POINT,
        BLUE_PARA_BODY_TURNING_KICK_TECH_POINT,
        BlueBodyTech,
        BlueHeadTech,
        BluePARABodyKick,
        BluePARATBody,
        BluePARATechPunchTXB,
        BluePARATurningKickSCE,
        BluePlayerHeadTesScore,
        BluePlayerTechnicalScore,
        BlueSubtractPunchPoints,
        BlueTBody,
        BlueTHead,
        CR_1_ADD_HEAD_3,
        CW2_ADD_BODY_15,
        CW2_ADD_BODY_3,
        CW_1_ADD_HEAD_3,
        PARASBody,
        PARAS_BLUE_BODY_POINT_ADD1,
        PARAS_BLUE_BODY_POINT_MINUS1,
        PARAS_RED_BODY_POINT_ADD1,
        PARAS_RED_BODY_POINT_MINUS1,
        PARAT_BLUE_BODY_POINT_ADD1,
        PARAT_BLUE_BODY_POINT_MINUS1,
        PARAT_RED_BODY_POINT_ADD1,
        PARAT_RED_BODY_POINT_MINUS1,
        RED_BODY_TECH_POINT,
        RED_HEAD_TECH_POINT,
        RED_MINUS_DOUBLE_GAM_JEOM,
        RED_PARA_BODY_SPINNING_KICK_TECH_POINT,
        RED_PARA_BODY_TURNING_KICK_TECH_POINT,
        RedBodyTech,
        RedHeadTech,
        RedPARATBody,
        RedPARATechPunchTXB,
        RedPARATurningKickSCE,
        RedPlayerHeadTXB,
        RedPlayerTechnicalTXB,
        RedTBody,
        RedTHead,
        ReduceRedHeadScore,
        ReduceTBlueBodyScore,
        ReduceTBlueHeadScore,
        ReduceTRedBodyScore,
        TBlueBodyScore,
        TBlueHeadScore,
        TRedBodyScore,
        TRedHeadScore,
        TechnicalPointsRemove
    }
}
