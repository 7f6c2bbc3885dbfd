/*
 * Keeps a flag's name, abbreviation, enable state and file path string, together with a separately
 * held BitmapImage in FlagPath.
 */
using System.Windows.Media.Imaging;

namespace SelreLin.Model.DataContext
{
    public class FlagInfo
    {
        public int id { get; set; }
        public string FlagName { get; set; }//国旗名称
        public string FlagNameAbbr { get; set; }//国旗首字母
        public BitmapImage FlagPath { get; set; }//国旗地址
        public string path { get; set; }
        public bool IsEnable { get; set; }
    }
}
