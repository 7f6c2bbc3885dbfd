/*
 * Declares operations on flag records: reading them, searching by flag text, adding them and
 * deleting them by id.
 */
using System.Data;

namespace SelreLin.Data.Core.IDataService
{
    public interface IFlagInfoService
    {

        DataTable GetFlagInfo();

        int DelFlagWhere(int id);


        DataTable LikeFlagInfo(string FlagText);


        int SelcFlagInfo(string FlagText);

        DataTable LikeFlagWhere(string FlagText);

        int AddFlagInfo(Model.DataContext.FlagInfo ali);
    }
}
