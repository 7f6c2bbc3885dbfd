/*
 * Holds the string names of match events as public constants: sensor and judge scoring per corner,
 * foot, target and technique, penalties, round and match flow, video review, and the online state
 * of sensors and judge devices. There are no methods or state, only compile-time strings that
 * other code compares against. For most fields the value is the field name in upper case, but
 * several differ in word order, spelling or wording, so the value is what matters. Because they
 * are const, each value is copied into every compiled caller, so a changed value only takes effect
 * in callers once they are rebuilt.
 */
using SelreLin.Untiy.Enum;
using System;
using System.IO.Ports;
using System.Windows.Controls;
using static SelreLin.Untiy.Enum.PssEnum;

namespace SelreLin.Untiy.StateExt
{
    /// <summary>
    /// Event names shared by sender and receiver; the string values are the wire identity, so
    /// renaming a field is harmless but changing a value breaks matching on the other side.
    /// </summary>
    public class PssContext
    {
        /// <summary>
        /// The sixteen foot hit names cover corner (blue, red) × foot (left, right) × target (body,
        /// head) × plain or TECH, 2×2×2×2 = 16. TECH sits between foot and target, as in
        /// BLUE_LEFTFOOT_TECH_BODY_HIT, not at the end.
        /// </summary>
        public const string blue_leftfoot_body_hit = "BLUE_LEFTFOOT_BODY_HIT";
        public const string blue_leftfoot_tech_body_hit = "BLUE_LEFTFOOT_TECH_BODY_HIT";
        public const string blue_leftfoot_head_hit = "BLUE_LEFTFOOT_HEAD_HIT";
        public const string blue_leftfoot_tech_head_hit = "BLUE_LEFTFOOT_TECH_HEAD_HIT";
        public const string blue_rightfoot_body_hit = "BLUE_RIGHTFOOT_BODY_HIT";
        public const string blue_rightfoot_tech_body_hit = "BLUE_RIGHTFOOT_TECH_BODY_HIT";
        public const string blue_rightfoot_head_hit = "BLUE_RIGHTFOOT_HEAD_HIT";
        public const string blue_rightfoot_tech_head_hit = "BLUE_RIGHTFOOT_TECH_HEAD_HIT";
        /// <summary>
        /// The red block repeats the blue block in the same order, with only the corner prefix
        /// changed.
        /// </summary>
        public const string red_leftfoot_body_hit = "RED_LEFTFOOT_BODY_HIT";
        public const string red_leftfoot_tech_body_hit = "RED_LEFTFOOT_TECH_BODY_HIT";
        public const string red_leftfoot_head_hit = "RED_LEFTFOOT_HEAD_HIT";
        public const string red_leftfoot_tech_head_hit = "RED_LEFTFOOT_TECH_HEAD_HIT";
        public const string red_rightfoot_body_hit = "RED_RIGHTFOOT_BODY_HIT";
        public const string red_rightfoot_tech_body_hit = "RED_RIGHTFOOT_TECH_BODY_HIT";
        public const string red_rightfoot_head_hit = "RED_RIGHTFOOT_HEAD_HIT";
        public const string red_rightfoot_tech_head_hit = "RED_RIGHTFOOT_TECH_HEAD_HIT";
        /// <summary>
        /// These foot tech point names carry no left or right. BLUE_FOOT_TECH_HEAD_POINT is a
        /// different string from BLUE_LEFTFOOT_TECH_HEAD_POINT and BLUE_RIGHTFOOT_TECH_HEAD_POINT,
        /// so a match on one of them does not catch the others.
        /// </summary>
        public const string blue_foot_tech_head_point = "BLUE_FOOT_TECH_HEAD_POINT";
        public const string blue_foot_tech_body_point = "BLUE_FOOT_TECH_BODY_POINT";
        /// <summary>
        /// Punch hits are named only by corner, with no foot or target. RED_PUNCH_HIT is also a
        /// member name of PssEnum.LogMatchEvent, so this value must stay equal to that name when it
        /// is turned into a string.
        /// </summary>
        public const string blue_punch_hit = "BLUE_PUNCH_HIT";
        public const string red_punch_hit = "RED_PUNCH_HIT";
        /// <summary>
        /// Judge, point and tech names below repeat per corner; keep blue and red entries paired
        /// when adding one so both corners stay symmetric.
        /// </summary>
        public const string blue_judge_topoints = "BLUE_JUDGE_TOPOINTS";
        public const string red_judge_topoints = "RED_JUDGE_TOPOINTS";
        /// <summary>
        /// The blue judge head and body tech names are here; the red ones appear further down,
        /// after the red punch names.
        /// </summary>
        public const string blue_judge_head_tech = "BLUE_JUDGE_HEAD_TECH";
        public const string blue_judge_body_tech = "BLUE_JUDGE_BODY_TECH";
        /// <summary>
        /// The per-foot point names have plain and TECH forms. The TECH point forms follow a few
        /// lines down, with TECH before the target, as in the hit names.
        /// </summary>
        public const string blue_leftfoot_body_point = "BLUE_LEFTFOOT_BODY_POINT";
        public const string blue_leftfoot_head_point = "BLUE_LEFTFOOT_HEAD_POINT";
        public const string blue_rightfoot_body_point = "BLUE_RIGHTFOOT_BODY_POINT";
        public const string blue_rightfoot_head_point = "BLUE_RIGHTFOOT_HEAD_POINT";
        public const string blue_rightfoot_tech_head_point = "BLUE_RIGHTFOOT_TECH_HEAD_POINT";
        public const string blue_rightfoot_tech_body_point = "BLUE_RIGHTFOOT_TECH_BODY_POINT";
        public const string blue_leftfoot_tech_head_point = "BLUE_LEFTFOOT_TECH_HEAD_POINT";
        public const string blue_leftfoot_tech_body_point = "BLUE_LEFTFOOT_TECH_BODY_POINT";
        /// <summary>
        /// BLUE_HEAD_TECH_POINT puts the target before TECH and has no foot, so it differs from
        /// BLUE_FOOT_TECH_HEAD_POINT even though both speak of a head tech point.
        /// </summary>
        public const string blue_head_tech_point = "BLUE_HEAD_TECH_POINT";
        public const string blue_body_tech_point = "BLUE_BODY_TECH_POINT";
        /// <summary>
        /// The red tech point names match the blue ones above, but in a different order. Pair them
        /// by value, not by position.
        /// </summary>
        public const string red_leftfoot_tech_head_point = "RED_LEFTFOOT_TECH_HEAD_POINT";
        public const string red_leftfoot_tech_body_point = "RED_LEFTFOOT_TECH_BODY_POINT";
        public const string red_rightfoot_tech_body_point = "RED_RIGHTFOOT_TECH_BODY_POINT";
        public const string red_rightfoot_tech_head_point = "RED_RIGHTFOOT_TECH_HEAD_POINT";
        public const string red_head_tech_point = "RED_HEAD_TECH_POINT";
        public const string red_body_tech_point = "RED_BODY_TECH_POINT";
        public const string red_foot_tech_head_point = "RED_FOOT_TECH_HEAD_POINT";
        public const string red_foot_tech_body_point = "RED_FOOT_TECH_BODY_POINT";
        /// <summary>
        /// The blue counterparts of these two names appear further down, next to MEETING.
        /// BLUE_JUDGE_PUNCH and BLUE_PUNCH_POINT are PssEnum.LogMatchEvent names; RED_JUDGE_PUNCH
        /// and RED_PUNCH_POINT are not.
        /// </summary>
        public const string red_judge_punch = "RED_JUDGE_PUNCH";
        public const string red_punch_point = "RED_PUNCH_POINT";
        public const string red_judge_head_tech = "RED_JUDGE_HEAD_TECH";
        public const string red_judge_body_tech = "RED_JUDGE_BODY_TECH";
        /// <summary>
        /// These four red per-foot point names have no TECH in them and stand for the plain point
        /// form only.
        /// </summary>
        public const string red_leftfoot_body_point = "RED_LEFTFOOT_BODY_POINT";
        public const string red_leftfoot_head_point = "RED_LEFTFOOT_HEAD_POINT";
        public const string red_rightfoot_body_point = "RED_RIGHTFOOT_BODY_POINT";
        public const string red_rightfoot_head_point = "RED_RIGHTFOOT_HEAD_POINT";
        /// <summary>
        /// The S and T variants exist only for the body target. Each corner has four names, a judge
        /// tech and a point for S and for T, so there are eight here.
        /// </summary>
        public const string blue_judge_body_s_tech = "BLUE_JUDGE_BODY_S_TECH";
        public const string blue_body_s_tech_point = "BLUE_BODY_S_TECH_POINT";
        public const string blue_judge_body_t_tech = "BLUE_JUDGE_BODY_T_TECH";
        public const string blue_body_t_tech_point = "BLUE_BODY_T_TECH_POINT";
        public const string red_judge_body_s_tech = "RED_JUDGE_BODY_S_TECH";
        public const string red_body_s_tech_point = "RED_BODY_S_TECH_POINT";
        public const string red_judge_body_t_tech = "RED_JUDGE_BODY_T_TECH";
        public const string red_body_t_tech_point = "RED_BODY_T_TECH_POINT";

        /// <summary>
        /// The field names say rfid while the values say TAG; the values are what gets compared, so
        /// keep them as they are.
        /// </summary>
        public const string blue_body_no_read_rfid = "BLUE_BODY_NO_READ_TAG";
        public const string blue_head_no_read_rfid = "BLUE_HEAD_NO_READ_TAG";
        public const string red_body_no_read_rfid = "RED_BODY_NO_READ_TAG";
        public const string red_head_no_read_rfid = "RED_HEAD_NO_READ_TAG";

        /// <summary>
        /// The field name is misspelled but the value is PUNCH; refer to it by the field name as it
        /// stands.
        /// </summary>
        public const string pubch = "PUNCH";
        /// <summary>
        /// GAM_JEOM names no corner. The per-corner add and remove penalty events below are
        /// separate strings and do not contain this value.
        /// </summary>
        public const string gam_jeom = "GAM_JEOM";
        /// <summary>
        /// Each round and match flow step has its own string. START_ROUND and START_MATCH differ,
        /// and END_ROUND and NEXT_ROUND differ, so code must match the exact step.
        /// </summary>
        public const string start_round = "START_ROUND";
        public const string start_match = "START_MATCH";
        public const string timeout = "TIMEOUT";
        public const string resume = "RESUME";
        public const string end_round = "END_ROUND";
        public const string next_round = "NEXT_ROUND";
        public const string kye_shi = "KYE_SHI";
        /// <summary>
        /// MATCH_FINISHED and MATCH_FINAL_NEEDS_CONFIRM_DECISION are separate events. Neither value
        /// contains the other, so checking for one never matches the other.
        /// </summary>
        public const string match_finished = "MATCH_FINISHED";

        public const string match_final_needs_confirm_decision = "MATCH_FINAL_NEEDS_CONFIRM_DECISION";

        /// <summary>
        /// These hit and point pairs name corner and target but no foot, so they are distinct from
        /// the LEFTFOOT and RIGHTFOOT names above.
        /// </summary>
        public const string blue_head_hit = "BLUE_HEAD_HIT";
        public const string blue_head_point = "BLUE_HEAD_POINT";
        public const string blue_body_hit = "BLUE_BODY_HIT";
        public const string blue_body_point = "BLUE_BODY_POINT";
        /// <summary>
        /// The OT prefix marks the same hit name with a separate value, so consumers must match the
        /// OT form on its own.
        /// </summary>
        public const string ot_blue_head_hit = "OT_BLUE_HEAD_HIT";
        public const string ot_blue_body_hit = "OT_BLUE_BODY_HIT";

        /// <summary>
        /// The red head and body hit and point names mirror the blue set, including the two OT
        /// forms.
        /// </summary>
        public const string red_head_hit = "RED_HEAD_HIT";
        public const string red_head_point = "RED_HEAD_POINT";
        public const string red_body_hit = "RED_BODY_HIT";
        public const string red_body_point = "RED_BODY_POINT";
        public const string ot_red_head_hit = "OT_RED_HEAD_HIT";
        public const string ot_red_body_hit = "OT_RED_BODY_HIT";


        /// <summary>
        /// BYJUDGE, JUDGE_TO_POINTS and GET_POINTS_JUDGE are distinct strings; their word order
        /// differs from the field names, so copy values exactly when matching.
        /// </summary>
        public const string red_head_hit_byjudge = "RED_HEAD_HIT_BYJUDGE";
        public const string blue_head_hit_byjudge = "BLUE_HEAD_HIT_BYJUDGE";

        public const string red_body_hit_byjudge = "RED_BODY_HIT_BYJUDGE";
        public const string blue_body_hit_byjudge = "BLUE_BODY_HIT_BYJUDGE";

        /// <summary>
        /// Here the word order is corner, target, JUDGE_TO_POINTS, so bluebody_judge_topoints gives
        /// BLUE_BODY_JUDGE_TO_POINTS. The earlier blue_judge_topoints gives BLUE_JUDGE_TOPOINTS,
        /// with no target and no underscore in TOPOINTS.
        /// </summary>
        public const string bluebody_judge_topoints = "BLUE_BODY_JUDGE_TO_POINTS";
        public const string redbody_judge_topoints = "RED_BODY_JUDGE_TO_POINTS";

        public const string bluehead_judge_topoints = "BLUE_HEAD_JUDGE_TO_POINTS";
        public const string redhead_judge_topoints = "RED_HEAD_JUDGE_TO_POINTS";

        /// <summary>
        /// The getpoints values end with JUDGE rather than putting it in the middle, as in
        /// BLUE_BODY_GET_POINTS_JUDGE. They are four strings, one per corner and target.
        /// </summary>
        public const string bluebody_judge_getpoints = "BLUE_BODY_GET_POINTS_JUDGE";
        public const string redbody_judge_getpoints = "RED_BODY_GET_POINTS_JUDGE";

        public const string bluehead_judge_getpoints = "BLUE_HEAD_GET_POINTS_JUDGE";
        public const string redhead_judge_getpoints = "RED_HEAD_GET_POINTS_JUDGE";

        /// <summary>
        /// BLUE_JUDGE_PUNCH and BLUE_PUNCH_POINT are also PssEnum.LogMatchEvent member names.
        /// Changing either value here would break that equality with the enum's ToString.
        /// </summary>
        public const string blue_judge_punch = "BLUE_JUDGE_PUNCH";
        public const string blue_punch_point = "BLUE_PUNCH_POINT";
        /// <summary>
        /// MEETING carries no corner, unlike the names around it.
        /// </summary>
        public const string meeting = "MEETING";
        /// <summary>
        /// Each corner has three OT judge names, for punch, head tech and body tech. The red three
        /// follow after the red foot tech block.
        /// </summary>
        public const string ot_blue_judge_punch = "OT_BLUE_JUDGE_PUNCH";
        public const string ot_blue_judge_head_tech = "OT_BLUE_JUDGE_HEAD_TECH";
        public const string ot_blue_judge_body_tech = "OT_BLUE_JUDGE_BODY_TECH";
        /// <summary>
        /// BLUE_JUDGE_TECH and BLUE_TECH_POINT name no target, so they do not match the head or
        /// body judge tech names.
        /// </summary>
        public const string blue_judge_tech = "BLUE_JUDGE_TECH";
        public const string blue_tech_point = "BLUE_TECH_POINT";
        public const string red_judge_tech = "RED_JUDGE_TECH";
        public const string red_tech_point = "RED_TECH_POINT";
        /// <summary>
        /// Foot tech names come for left foot, right foot and any foot, per target and corner: 3 ×
        /// 2 × 2 = 12 values in the blocks that follow.
        /// </summary>
        public const string blue_leftfoot_body_tech = "BLUE_LEFTFOOT_BODY_TECH";
        public const string blue_rightfoot_body_tech = "BLUE_RIGHTFOOT_BODY_TECH";

        public const string blue_foot_body_tech = "BLUE_FOOT_BODY_TECH";


        public const string blue_leftfoot_head_tech = "BLUE_LEFTFOOT_HEAD_TECH";


        public const string blue_rightfoot_head_tech = "BLUE_RIGHTFOOT_HEAD_TECH";


        public const string blue_foot_head_tech = "BLUE_FOOT_HEAD_TECH";


        /// <summary>
        /// The red foot tech names follow the same left, right and any-foot pattern as the blue
        /// block above.
        /// </summary>
        public const string red_leftfoot_body_tech = "RED_LEFTFOOT_BODY_TECH";


        public const string red_rightfoot_body_tech = "RED_RIGHTFOOT_BODY_TECH";


        public const string red_foot_body_tech = "RED_FOOT_BODY_TECH";


        public const string red_leftfoot_head_tech = "RED_LEFTFOOT_HEAD_TECH";


        public const string red_rightfoot_head_tech = "RED_RIGHTFOOT_HEAD_TECH";

        public const string red_foot_head_tech = "RED_FOOT_HEAD_TECH";

        /// <summary>
        /// These red OT judge names mirror the blue OT set: punch, head tech and body tech.
        /// </summary>
        public const string ot_red_judge_punch = "OT_RED_JUDGE_PUNCH";
        public const string ot_red_judge_head_tech = "OT_RED_JUDGE_HEAD_TECH";
        public const string ot_red_judge_body_tech = "OT_RED_JUDGE_BODY_TECH";
        /// <summary>
        /// These values spell JEON while the double variants spell JEOM; the strings must stay as
        /// written to match existing senders.
        /// </summary>
        public const string blue_add_game_jeom = "BLUE_ADD_GAME_JEON";
        public const string red_add_game_jeom = "RED_ADD_GAME_JEON";
        /// <summary>
        /// Value is spelled as the field name; it will not equal a correctly spelled SCOREBOARD.
        /// </summary>
        public const string socreboard = "SOCREBOARD";
        /// <summary>
        /// Penalty events are split by corner, add or remove, and single or double, giving 2 × 2 ×
        /// 2 = 8 names. PssEnum.GamJeom.DubGamJeom holds the count 2 for the double case.
        /// </summary>
        public const string blue_remove_game_jeom = "BLUE_REMOVE_GAME_JEON";
        public const string red_remove_game_jeom = "RED_REMOVE_GAME_JEON";
        public const string blue_add_double_gam_jeom = "BLUE_ADD_DOUBLE_GAM_JEOM";
        public const string blue_remove_double_gam_jeom = "BLUE_REMOVE_DOUBLE_GAM_JEOM";
        public const string red_add_double_gam_jeom = "RED_ADD_DOUBLE_GAM_JEOM";
        public const string red_remove_double_gam_jeom = "RED_REMOVE_DOUBLE_GAM_JEOM";


        /// <summary>
        /// Video review has request, request_out and quota_changed names for blue, red and referee,
        /// giving 9 values. The blue and red ones are declared out of step, so check all three per
        /// owner when editing.
        /// </summary>
        public const string blue_video_request = "BLUE_VIDEO_REQUEST";
        public const string blue_video_quota_changed = "BLUE_VIDEO_QUOTA_CHANGED";
        public const string red_video_request = "RED_VIDEO_REQUEST";
        public const string red_video_request_out = "RED_VIDEO_REQUEST_OUT";
        public const string blue_video_request_out = "BLUE_VIDEO_REQUEST_OUT";
        public const string red_video_quota_changed = "RED_VIDEO_QUOTA_CHANGED";

        /// <summary>
        /// NETWORK_ERROR is a single value with no device or corner in it.
        /// </summary>
        public const string network_error = "NETWORK_ERROR";


        /// <summary>
        /// The referee video names carry no corner and stand beside the blue and red sets.
        /// </summary>
        public const string referee_video_quota_changed = "REFEREE_VIDEO_QUOTA_CHANGED";
        public const string referee_video_request = "REFEREE_VIDEO_REQUEST";
        public const string referee_video_request_out = "REFEREE_VIDEO_REQUEST_OUT";
        /// <summary>
        /// TECHNICAL_REVIEW is its own value and does not contain VIDEO, so code matching on the
        /// video names does not catch it.
        /// </summary>
        public const string technical_review = "TECHNICAL_REVIEW";

        /// <summary>
        /// The field name reads reveiver, but the value is RECEIVER_RECONNECT.
        /// </summary>
        public const string receiverOffLine = "RECEIVER_OFF_LINE";
        public const string reveiverReConnect = "RECEIVER_RECONNECT";

        /// <summary>
        /// Offline names cover seven devices: blue body, blue head, red body, red head and judges 1
        /// to 3. These are the same seven that PssEnum.DeviceType numbers 1 to 7.
        /// </summary>
        public const string blueBodyLauncherOffLine = "BLUE_BODY_LAUNCHER_OFF_LINE";
        public const string blueHeadLauncherOffLine = "BLUE_HEAD_LAUNCHER_OFF_LINE";
        public const string redBodyLauncherOffLine = "RED_BODY_LAUNCHER_OFF_LINE";
        public const string redHeadLauncherOffLine = "RED_HEAD_LAUNCHER_OFF_LINE";
        /// <summary>
        /// Judge launcher values put the number between JUDGE and LAUNCHER with underscores on both
        /// sides, as in JUDGE_1_LAUNCHER_OFF_LINE.
        /// </summary>
        public const string judge1LauncherOffLine = "JUDGE_1_LAUNCHER_OFF_LINE";
        public const string judge2LauncherOffLine = "JUDGE_2_LAUNCHER_OFF_LINE";
        public const string judge3LauncherOffLine = "JUDGE_3_LAUNCHER_OFF_LINE";

        /// <summary>
        /// Launcher events exist per device and per judge; offline, reconnect and interface events
        /// must stay in step across the sets.
        /// </summary>
        public const string blueBodyLauncherReConncet = "BLUE_BODY_LAUNCHER_RECONNECT";
        /// <summary>
        /// The reconnect names cover the same seven devices as the offline names, in the same
        /// order, so each offline value has one reconnect partner.
        /// </summary>
        public const string blueHeadLauncherReConncet = "BLUE_HEAD_LAUNCHER_RECONNECT";
        public const string redBodyLauncherReConncet = "RED_BODY_LAUNCHER_RECONNECT";
        public const string redHeadLauncherReConncet = "RED_HEAD_LAUNCHER_RECONNECT";
        public const string judge1LauncherReConncet = "JUDGE_1_LAUNCHER_RECONNECT";
        public const string judge2LauncherReConncet = "JUDGE_2_LAUNCHER_RECONNECT";
        public const string judge3LauncherReConncet = "JUDGE_3_LAUNCHER_RECONNECT";

        /// <summary>
        /// Interface disconnect names exist only for the four body and head devices. There is none
        /// for the three judges.
        /// </summary>
        public const string blueBodyLauncherInterfaceDisConnect = "BLUE_BODY_LAUNCHER_INTERFACE_DISCONNECT";
        public const string blueHeadLauncherInterfaceDisConnect = "BLUE_HEAD_LAUNCHER_INTERFACE_DISCONNECT";
        public const string redBodyLauncherInterfaceDisConnect = "RED_BODY_LAUNCHER_INTERFACE_DISCONNECT";
        public const string redHeadLauncherInterfaceDisConnect = "RED_HEAD_LAUNCHER_INTERFACE_DISCONNECT";


        /// <summary>
        /// These values end in RECONNCET, unlike the launcher values above that end in RECONNECT; a
        /// consumer matching RECONNECT will miss them.
        /// </summary>
        public const string blueBodyLauncherInterfaceReConncet = "BLUE_BODY_LAUNCHER_INTERFACE_RECONNCET";
        public const string blueHeadLauncherInterfaceReConncet = "BLUE_HEAD_LAUNCHER_INTERFACE_RECONNCET";
        public const string redBodyLauncherInterfaceReConncet = "RED_BODY_LAUNCHER_INTERFACE_RECONNCET";
        public const string redHeadLauncherInterfaceReConncet = "RED_HEAD_LAUNCHER_INTERFACE_RECONNCET";


    }
}
