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
        /// The main window stores Player1/Player2 (ToString) and the score window compares with
        /// ATHLETE_1/ATHLETE_2 (ToString): being one value, they print alike.
        /// </summary>
        ATHLETE_1 = HOME,
        ATHLETE_2 = AWAY,
        Player1 = HOME,
        Player2 = AWAY,

        /// <summary>
        /// A value of its own: the broadcast compares the stored text with "REFEREE", and an alias
        /// of REFEREE could print as "Referee".
        /// </summary>
        Referee
    }
}
