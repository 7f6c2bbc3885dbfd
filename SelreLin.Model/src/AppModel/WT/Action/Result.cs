/*
 * Action outcome kept in public fields: a decision plus each side's type.
 */
using SelreLin.Model.AppModel.WT.Match;

namespace SelreLin.Model.AppModel.WT.Action
{
    public class Result
    {
        public string decision;
        public string homeType;
        public string awayType;
    }
}
