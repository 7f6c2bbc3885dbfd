/*
 * Body and head thresholds as integers, both 0 until set.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MCAThresholds
    {
        public int body { get; set; }
        public int head { get; set; }
    }
}
