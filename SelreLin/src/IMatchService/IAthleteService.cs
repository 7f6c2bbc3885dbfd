/*
 * Declares athlete operations on AthleteInfo: add one, delete by integer id, and read all athletes
 * or one by id.
 */
using SelreLin.Model.DataContext;
using System.Collections.Generic;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 运动员管理(AthleteService)
    /// </summary>
    public interface IAthleteService
    {
        List<AthleteInfo> AddAthlete(AthleteInfo ali);

        int DelAthleteID(int id);

        List<AthleteInfo> GetAthleteData();

        AthleteInfo GetAthleteData(int AthleteID);
    }
}
