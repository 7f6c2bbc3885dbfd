/*
 * Describes one logged match event as text only: system and round times, a type, parallel B- and
 * R-prefixed sets of J1 to J3, hit, GJ and p values, plus value, score, both points and hit. The
 * last fields hold presentation strings such as corner radius, background, hit image paths and
 * per-side GameJeom values, so a record carries display values as well as data.
 */
namespace SelreLin.Model.AppModel
{
    public class MatchLogData
    {
        public string SystemTime { get; set; }
        public string Round { get; set; }
        public string RoundTime { get; set; }
        public string TYPE { get; set; }
        public string BJ1 { get; set; }
        public string BJ2 { get; set; }
        public string BJ3 { get; set; }
        public string BHit { get; set; }
        public string BGJ { get; set; }
        public string Bp { get; set; }
        public string RJ1 { get; set; }
        public string RJ2 { get; set; }
        public string RJ3 { get; set; }
        public string RHit { get; set; }
        public string RGJ { get; set; }
        public string Rp { get; set; }
        public string Value { get; set; }
        public string Score { get; set; }
        public string BluePoint { get; set; }
        public string RedPoint { get; set; }
        public string Hit { get; set; }
        public string JudgeCornerRadius { get; set; }
        public string JudgeBackground { get; set; }
        public string RedHitImagePath { get; set; }
        public string BlueHitImagePath { get; set; }
        public string RedGameJeomVal { get; set; }
        public string BlueGameJeomVal { get; set; }
    }
}
