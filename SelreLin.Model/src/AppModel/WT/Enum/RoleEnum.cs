/*
 * Role values by declaration order: ATHLETE 0, REFEREE 1, COACH 2.
 */
using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    public enum RoleEnum
    {
        ATHLETE,
        REFEREE,
        COACH
    }
}
