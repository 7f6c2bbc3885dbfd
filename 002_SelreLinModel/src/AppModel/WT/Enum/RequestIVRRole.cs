using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    /// <summary>
    /// Who asks for a video replay: either side or the referee.
    /// </summary>
    public enum RequestIVRRole
    {
        HOME,
        AWAY,
        REFEREE
    }
}
