/*
 * Match phases declared from R256 at 0 to F at 7, with BMC last at 8.
 */
using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    public enum PhaseEnum
    {
        R256,
        R128,
        R64,
        R32,
        R16,
        QF,
        SF,
        F,
        BMC
    }
}
