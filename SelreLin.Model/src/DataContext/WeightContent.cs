/*
 * Stores a weight class row: ID, contest, gender, weight, and Bl, Hl and Pl held as strings.
 */
namespace SelreLin.Model.DataContext
{
    public class WeightContent
    {
        public int Id { get; set; }
        public string Contest { get; set; }
        public string Gender { get; set; }
        public string Weight { get; set; }
        public string Bl { get; set; }
        public string Hl { get; set; }
        public string Pl { get; set; }
    }
}
