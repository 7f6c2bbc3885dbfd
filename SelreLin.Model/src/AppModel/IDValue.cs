/*
 * Plain pair of an integer Id and a string Name with no behaviour.
 */
namespace SelreLin.Model.AppModel
{
    public class IDValue
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
