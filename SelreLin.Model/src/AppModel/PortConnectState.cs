/*
 * Pairs a port status label text with the brush for its background.
 */
using System.Windows.Media;

namespace SelreLin.Model.AppModel;

public class PortConnectState
{
    public string            StateLabelContent    { get; set; }
    public SolidColorBrush StateLabelBackground { get; set; }
}
