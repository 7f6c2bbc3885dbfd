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
        REFEREE,

        /// <summary>
        /// The main window stores Player1 (red request, counted as athlete 2) and Player2 (blue,
        /// athlete 1) as ToString; the score window compares with ATHLETE_1/ATHLETE_2 (ToString):
        /// being one value, they print alike. Athlete 1 is blue, HOME.
        /// </summary>
        ATHLETE_1 = HOME,
        ATHLETE_2 = AWAY,
        Player1 = AWAY,
        Player2 = HOME
    }
}
