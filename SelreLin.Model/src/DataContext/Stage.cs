/*
 * Pairs an integer ID with a stage name string.
 */
namespace SelreLin.Model.DataContext
{
    public class Stage
    {
        public int ID { get; set; }
        public string StageName { get; set; }
    }
}
