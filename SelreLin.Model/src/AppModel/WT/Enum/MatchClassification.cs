using System;

namespace SelreLin.Model.AppModel.WT.Enum
{
    /// <summary>
    /// The MatchClassification setting: "0" regular (GB), "1" PARA.
    /// </summary>
    public enum MatchClassification
    {
        GB = 0,
        PARA = 1
    }
}
