/*
 * Reads and updates the default round settings in the SQLite PDefaultRoundConfig table. These
 * cover points, timings, golden round, limits and judge scoring. Reads return every row with the
 * highest id first. Updates always target the row with id 1, so that row must exist for a save to
 * change anything.
 */
using SelreLin.Data.Core.IDataService;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Model.AppModel;
using System.Data;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class PDefaultRoundConfig : IPDefaultRoundConfig
    {
        /// <summary>
        /// The first row of the result is the one with the largest id, which need not be the row
        /// that the update writes.
        /// </summary>
        public DataTable GetPDefaultRoundConfig()
        {
            string strSql = string.Format("select * from PDefaultRoundConfig order by id desc");
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// Writes all 32 settings into the row with id 1 and returns the affected count, which is 0
        /// if that row is missing. Placeholders {0} to {31} must match the arguments one to one and
        /// in order. Adding a column needs a placeholder and an argument at the same index. An
        /// index with no argument makes string.Format throw a FormatException. MaxJeomCount {25}
        /// and MaxGamJeom {26} are unquoted, so they must be non-empty numeric text or the SQL will
        /// not parse. Every other value is stored as quoted text.
        /// </summary>
        public int UpdatePDefaultRoundConfig(PDefaultRoundConfigModel pDefaultRoundConfigModel)
        {
            string strSql = string.Format("UPDATE PDefaultRoundConfig SET BodyPoints = '{0}'" +
                ",JudgeLeftTopPoints = '{1}', JudgeLeftCenterPoints = '{2}',JudgeLeftBottomPoints = '{3}'," +
                " JudgeRightTopPoints = '{4}',JudgeRightCenterPoints = '{5}',JudgeRightBottomPoints = '{6}'," +
                "HeadPoints = '{7}', CellingScore = '{8}', DifferencialScore = '{9}', OverTimePoints = '{10}'," +
                " NearMissLevel = '{11}', PARASPoints = '{12}', PARATPoints = '{13}', Rounds = '{14}'," +
                " RoundMinute = '{15}', RoundSecond = '{16}', KyeShiMinute = '{17}', KyeShiSecond = '{18}'," +
                "RestMinute = '{19}', RestSecond = '{20}', EnableGolden = '{21}', GoldenMinute = '{22}'," +
                "GoldenSecond = '{23}', MatchType = '{24}', MaxJeomCount = {25}, MaxGamJeom = {26}, DiffScore = '{27}'," +
                " JudgeRightFrontPoints = '{28}',JudgeLeftFrontPoints='{29}', HeadTechPoints = '{30}', BodyTechPoints = '{31}' where id = 1;",
                SqlValue.Escape(pDefaultRoundConfigModel.BodyPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.JudgeLeftTopPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.JudgeLeftCenterPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.JudgeLeftBottomPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.JudgeRightTopPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.JudgeRightCenterPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.JudgeRightBottomPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.HeadPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.CellingScore),
                 SqlValue.Escape(pDefaultRoundConfigModel.DifferencialScore),
                 SqlValue.Escape(pDefaultRoundConfigModel.OverTimePoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.NearMissLevel),
                 SqlValue.Escape(pDefaultRoundConfigModel.PARASPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.PARATPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.Rounds),
                 SqlValue.Escape(pDefaultRoundConfigModel.RoundMinute),
                 SqlValue.Escape(pDefaultRoundConfigModel.RoundSecond),
                 SqlValue.Escape(pDefaultRoundConfigModel.KyeShiMinute),
                 SqlValue.Escape(pDefaultRoundConfigModel.KyeShiSecond),
                 SqlValue.Escape(pDefaultRoundConfigModel.RestMinute),
                 SqlValue.Escape(pDefaultRoundConfigModel.RestSecond),
                 SqlValue.Escape(pDefaultRoundConfigModel.EnableGolden),
                 SqlValue.Escape(pDefaultRoundConfigModel.GoldenMinute),
                 SqlValue.Escape(pDefaultRoundConfigModel.GoldenSecond),
                 SqlValue.Escape(pDefaultRoundConfigModel.MatchType),
                 SqlValue.Escape(pDefaultRoundConfigModel.MaxJeomCount),
                 SqlValue.Escape(pDefaultRoundConfigModel.MaxGamJeom),
                 SqlValue.Escape(pDefaultRoundConfigModel.DiffScore)
                 ,SqlValue.Escape(pDefaultRoundConfigModel.JudgeRightFrontPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.JudgeLeftFrontPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.HeadTechPoints),
                 SqlValue.Escape(pDefaultRoundConfigModel.BodyTechPoints));
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }
    }
}
