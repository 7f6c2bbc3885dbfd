using System.ComponentModel.Design;
using System.Data;

namespace BrataVik.Data.Core.IDataService
{
    /// <summary>
    /// This interface is declared in the BrataVik namespace, not the SelreLin one, so callers need
    /// that using directive.
    /// </summary>
    public interface IAthleteInfoService
    {
        DataTable GetAthleteInfo();
        int AddAthlete(SelreLin.Model.DataContext.AthleteInfo ali);

        DataTable SelAthleteID(int id);

        int DelAthleteID(int id);
    }
}
