/*
 * Shows an athlete with table ID, name, numeric ID and country; despite its name, FlagPath holds a
 * loaded WPF BitmapImage, not a path.
 */
using System.Windows.Media.Imaging;

namespace SelreLin.Model.DataContext
{
    public class AthleteInfo
    {
        public int id { get; set; } // Athlete表的ID
        public string AthleteName { get; set; } // 名字
        public int AthleteID { get; set; } // 选手编号 --对应wtCompetitorId
        public string AthleteCountry { get; set; } // 国籍
        public BitmapImage FlagPath { get; set; } // 国旗路径
    }
}
