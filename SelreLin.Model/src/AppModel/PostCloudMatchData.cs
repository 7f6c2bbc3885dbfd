/*
 * Flat record of one match's summary: its own and parent IDs, match name, number and times, phase,
 * gender, contest and weight, then each athlete's ID, UID, name, flag and video quota, the final
 * scores, the winner's colour, name and ID, and the penalty limit, hit levels and bHScore. Apart
 * from id, pId, organizationId and matchOrPractise, every value is a string, including the scores
 * and times.
 */
namespace SelreLin.Model.AppModel {
    public class PostCloudMatchData {
        public int id { get; set; }
        public int pId { get; set; }
        public string matchName { get; set; }
        public string matchNumber { get; set; }
        public string matchStartTime { get; set; }
        public string matchEndTime { get; set; }
        public string phase { get; set; }
        public string gender { get; set; }
        public string contest { get; set; }
        public string weight { get; set; }
        public string blueAthleteID { get; set; }
        public string blueAthleteUid { get; set; }
        public string blueAthleteName { get; set; }
        public string blueAthleteFlag { get; set; }
        public string blueVideoQuota { get; set; }
        public string redAthleteID { get; set; }
        public string redAthleteUid { get; set; }
        public string redAthleteName { get; set; }
        public string redAthleteFlag { get; set; }
        public string redVideoQuota { get; set; }
        public string blueAthleteFinalScore { get; set; }
        public string redAthleteFinalScore { get; set; }
        public string matchWinBy { get; set; }
        public string matchWinnerColor { get; set; }
        public string matchWinnerName { get; set; }
        public string matchWinnerId { get; set; }
        public string maxGamJeom { get; set; }
        public string bodyLevel { get; set; }
        public string headLevel { get; set; }
        public string bHScore { get; set; }
        public int organizationId { get; set; }
        public int matchOrPractise { get; set; }
    }
}
