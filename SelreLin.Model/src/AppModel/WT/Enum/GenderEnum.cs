/*
 * Gender values numbered by declaration order: FEMALE 0, MALE 1, MIXED 2.
 */
using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    public enum GenderEnum
    {
        FEMALE,
        MALE,
        MIXED
    }
}
