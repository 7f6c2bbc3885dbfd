/*
 * Declares no members, so an instance carries no data.
 */
using SelreLin.Model.AppModel.WT.Match;

namespace SelreLin.Model.AppModel.WT.Action
{
    public class WTMatchAction
    {
    }
}
