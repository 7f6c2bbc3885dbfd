// Stand-in for the DMSkin library (not served by any registry): the program uses DMSkinWindow only
// as a Window base class with standard Window attributes.
using System.Windows;

namespace DMSkin
{
    public class DMSkinWindow : Window
    {
    }
}
