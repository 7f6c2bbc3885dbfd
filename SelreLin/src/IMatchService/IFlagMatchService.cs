/*
 * Declares flag record operations on FlagInfo: add, delete by id, list all, search by text and
 * look up by abbreviation.
 */
using SelreLin.Model.DataContext;
using System.Collections.Generic;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 国旗管理(FlagMatchService)
    /// </summary>
    public interface IFlagMatchService
    {
        int AddFlagInfo(FlagInfo ali);

        int DelFlags(int id);

        List<FlagInfo> LikeFlag(string FlagText);

        List<FlagInfo> SelectFlag();

        FlagInfo SelectFlagwhere(string FlagNameAbbr);

        /// <summary>
        /// Takes the same abbreviation key as SelectFlagwhere but returns an int, not a record.
        /// </summary>
        int SelFlagsWhere(string FlagNameAbbr);
    }
}
