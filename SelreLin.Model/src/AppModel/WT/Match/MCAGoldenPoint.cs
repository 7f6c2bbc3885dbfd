/*
 * Golden point settings: an on or off switch and its time as text.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MCAGoldenPoint
    {
        public bool enabled { get; set; }
        public string time { get; set; }
    }
}
