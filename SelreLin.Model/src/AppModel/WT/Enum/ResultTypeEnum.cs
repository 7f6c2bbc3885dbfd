/*
 * Outcome values by declaration order: WIN 0, LOSS 1, TIE 2.
 */
using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    public enum ResultTypeEnum
    {
        WIN,
        LOSS,
        TIE
    }
}
