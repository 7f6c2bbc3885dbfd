/*
 * Declares personal match handling across two sets: matches already set up and downloaded matches,
 * both read back as MatchConfiguration lists; downloaded ones are added from WebPKMatch and can be
 * cleared all at once.
 */
using SelreLin.Model;
using SelreLin.Model.AppModel;
using System.Collections.Generic;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 比赛管理(MatchManagerService)
    /// </summary>
    public interface IMatchManagerService
    {
        int AddPersonalMatch(PersonalMatchModel personalMatch);

        int AddPersonalMatchAlready(int pid, PersonalMatchModel personalMatchModel, RoundConfig roundConfig);

        int AddPersonalMatchDownLoad(WebPKMatch personalMatchModel);

        /// <summary>
        /// Removal is keyed by the match number string and reports success as a bool.
        /// </summary>
        bool DelPersonalMatchAddPersonalMatchAlready(string matchNumber);

        void GetDefaultRulesRound(MatchConfiguration match);

        List<MatchConfiguration> GetPersonalMatchAlready();

        List<MatchConfiguration> GetPersonalMatchDownLoad();

        bool DelAllPersonalMatchDownLoad();
    }
}
