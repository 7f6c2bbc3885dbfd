using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    /// <summary>
    /// Compared by name with MainWindow.matchStatus, which holds MatchAction names.
    /// </summary>
    public enum MatchStatusEnum
    {
        MATCH_TIME = (int)MatchAction.MATCH_TIME
    }
}
