/*
 * Generic envelope whose data and included arrays share element type T and stay null until
 * assigned.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class SingleMatchJson<T>
    {
        public T[] data { get; set; }
        public T[] included { get; set; }
    }
}
