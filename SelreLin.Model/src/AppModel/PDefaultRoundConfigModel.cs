/*
 * Flat record of default round and scoring settings: point values for body, head and each judge
 * position, the ceiling and difference scores, overtime and near-miss values, para points, round,
 * KyeShi, rest and golden-point times split into minute and second parts, the match type and
 * penalty limits. Most values are strings. Only the para points, MaxJeomCount, MaxGamJeom and the
 * two tech-point values are ints, so the string values need parsing before any arithmetic.
 */
namespace SelreLin.Model.AppModel {
    public class PDefaultRoundConfigModel {
        public string BodyPoints { get; set; }
        public string JudgeLeftTopPoints { get; set; }
        public string JudgeLeftCenterPoints { get; set; }
        public string JudgeLeftBottomPoints { get; set; }
        public string JudgeRightTopPoints { get; set; }
        public string JudgeRightCenterPoints { get; set; }
        public string JudgeRightBottomPoints { get; set; }
        public string JudgeRightFrontPoints { get; set; }
        public string JudgeLeftFrontPoints { get; set; }
        public string HeadPoints { get; set; }
        public string CellingScore { get; set; }
        public string DifferencialScore { get; set; }
        public string OverTimePoints { get; set; }
        public string NearMissLevel { get; set; }

        public int PARASPoints { get; set; }
        public int PARATPoints { get; set; }
        public string Rounds { get; set; }
        public string RoundMinute { get; set; }
        public string RoundSecond { get; set; }
        public string KyeShiMinute { get; set; }
        public string KyeShiSecond { get; set; }
        public string RestMinute { get; set; }
        public string RestSecond { get; set; }
        /// <summary>
        /// EnableGolden is text, not a bool, so its value has to be compared as a string.
        /// </summary>
        public string EnableGolden { get; set; }
        public string GoldenMinute { get; set; }
        public string GoldenSecond { get; set; }
        public string MatchType { get; set; }
        public int MaxJeomCount { get; set; }
        public int MaxGamJeom { get; set; }
        public string DiffScore { get; set; }
        public int HeadTechPoints { get; set; }
        public int BodyTechPoints { get; set; }
    }
}
