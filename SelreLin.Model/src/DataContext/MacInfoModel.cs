/*
 * Maps a MAC record with an integer MacID and string field, position, number and label, plus four
 * reserve string fields.
 */
namespace SelreLin.Model.DataContext
{
    public class MacInfoModel
    {
        public int MacID { get; set; }
        public string MacField { get; set; }
        public string MacPosition { get; set; }
        public string MacNum { get; set; }
        public string MacLabel { get; set; }        
        public string MacReserve { get; set; }
        public string Reserve { get; set; }
        public string Reserve1 { get; set; }
        public string Reserve2 { get; set; }
    }
}
