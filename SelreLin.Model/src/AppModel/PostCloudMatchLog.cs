/*
 * One logged match event with its timing, round, type, judge, equipment-hit and foot values and
 * both scores. id and pId are fields, and the rest are properties.
 */
namespace SelreLin.Model.AppModel {
    public class PostCloudMatchLog {
        public int id;
        public int pId;
        public string eventTime { get; set; }
        public int round { get; set; }
        public string roundTime { get; set; }
        public string type { get; set; }
        public int judgeNumber { get; set; }
        public int judgePoints { get; set; }
        public int equHitType { get; set; }
        public int equHitLevel { get; set; }
        public int footLR { get; set; }
        public int blueScore { get; set; }
        public int redScore { get; set; }
        public string score { get; set; }
    }
}
