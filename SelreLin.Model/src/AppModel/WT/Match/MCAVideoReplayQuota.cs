/*
 * Video replay quota for each side, home and away, as integers.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MCAVideoReplayQuota
    {
        public int home { get; set; }
        public int away { get; set; }
    }
}
