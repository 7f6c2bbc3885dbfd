/*
 * Rule sets: CONVENTIONAL is 0 and BESTOF3 is 1.
 */
using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    public enum RulesEnum
    {
        CONVENTIONAL,
        BESTOF3
    }
}
