/*
 * Describes a weight category by name, gender and subcategory, with integer scoring levels for
 * body, head and punch.
 */
namespace SelreLin.Model.AppModel
{
    public class Category
    {
        public string name { get; set; }
        public string gender { get; set; }
        public string subCategory { get; set; }
        public int bodyLevel { get; set; }
        public int headLevel { get; set; }
        public int punchLevel { get; set; }
    }
}
