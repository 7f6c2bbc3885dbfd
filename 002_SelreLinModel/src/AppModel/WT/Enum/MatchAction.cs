using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    /// <summary>
    /// Match events, numbered by position; inserting or reordering members shifts the values of all
    /// later ones.
    /// </summary>
    public enum MatchAction
    {
        MATCH_LOADED,
        MATCH_START,
        ROUND_START,
        MATCH_TIME,
        MATCH_TIMEOUT,
        MATCH_RESUME,
        ROUND_END,
        MATCH_END,
        /// <summary>
        /// Home scores and penalties come first, then the same set for away.
        /// </summary>
        SCORE_HOME_PUNCH,
        SCORE_HOME_KICK,
        SCORE_HOME_TKICK,
        SCORE_HOME_SKICK,
        SCORE_HOME_HEAD,
        SCORE_HOME_THEAD,
        PENALTY_HOME,
        DOUBLE_PENALTY_HOME,
        SCORE_AWAY_PUNCH,
        SCORE_AWAY_KICK,
        SCORE_AWAY_TKICK,
        SCORE_AWAY_SKICK,
        SCORE_AWAY_HEAD,
        SCORE_AWAY_THEAD,
        PENALTY_AWAY,
        DOUBLE_PENALTY_AWAY,
        /// <summary>
        /// A general invalidation, then one per home and away score or penalty kind.
        /// </summary>
        INVALIDATE_SCORE,
        INVALIDATE_SCORE_HOME_PUNCH,
        INVALIDATE_SCORE_HOME_KICK,
        INVALIDATE_SCORE_HOME_TKICK,
        INVALIDATE_SCORE_HOME_SKICK,
        INVALIDATE_SCORE_HOME_HEAD,
        INVALIDATE_SCORE_HOME_THEAD,
        INVALIDATE_PENALTY_HOME,
        INVALIDATE_DOUBLE_PENALTY_HOME,
        INVALIDATE_SCORE_AWAY_PUNCH,
        INVALIDATE_SCORE_AWAY_KICK,
        INVALIDATE_SCORE_AWAY_TKICK,
        INVALIDATE_SCORE_AWAY_SKICK,
        INVALIDATE_SCORE_AWAY_HEAD,
        INVALIDATE_SCORE_AWAY_THEAD,
        INVALIDATE_PENALTY_AWAY,
        INVALIDATE_DOUBLE_PENALTY_AWAY,
        ADJUST_SCORE,
        ADJUST_PENALTY,
        /// <summary>
        /// Video replay request and outcome for each side.
        /// </summary>
        VR_HOME_REQUEST,
        VR_HOME_ACCEPTED,
        VR_HOME_REJECTED,
        VR_AWAY_REQUEST,
        VR_AWAY_ACCEPTED,
        VR_AWAY_REJECTED,
        INTERMEDIATE,
        UNCONFIRMED
    }
}
