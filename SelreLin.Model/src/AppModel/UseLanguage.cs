/*
 * Holds language selection state: a default language name, a selected index and the index in use.
 * Each property simply wraps its private field.
 */
namespace SelreLin.Model.AppModel
{
    public class UseLanguage
    {
        private int selectedIndex;
        //默认语种
        private string defaultLanguage;
        //当前默认语种
        private int usingLanguage;

        public string DefaultLanguage { get => defaultLanguage; set => defaultLanguage = value; }
        public int SelectedIndex { get => selectedIndex; set => selectedIndex = value; }
        public int UsingLanguage { get => usingLanguage; set => usingLanguage = value; }
    }
}
