/*
 * Maps athlete rows from IAthleteInfoService into AthleteInfo objects. For a single athlete it
 * also looks up a flag row by the athlete's country through IFlagInfoService and attaches the
 * image as a WPF BitmapImage. The list methods read the id, AthleteName, AthleteID and
 * AthleteCountry columns of each row. They return null rather than an empty list when the table
 * has no rows. Adding an athlete is followed by a full reread, so the caller gets the whole
 * refreshed list.
 */
using SelreLin.IMatchService;
using SelreLin.Model.DataContext;
using BrataVik.Data.Core.IDataService;
using SelreLin.Data.Core.IDataService;
using System;
using System.Collections.Generic;

namespace SelreLin.MatchService
{
    public class AthleteService : IAthleteService
    {
        IAthleteInfoService _athleteInfoService;

        IFlagInfoService _iflagInfoService;
        public AthleteService( IAthleteInfoService athleteInfoService,IFlagInfoService iflagInfoService)
        {
            _athleteInfoService = athleteInfoService;
            _iflagInfoService = iflagInfoService;
        }
        /// <summary>
        /// 添加运动员返回所有的新的运动员
        /// <summary>
        public List<AthleteInfo> AddAthlete(AthleteInfo ali)
        {

            int ilin =  _athleteInfoService.AddAthlete(ali);
            var dt=  _athleteInfoService.GetAthleteInfo();
            List<AthleteInfo> AllAthlete = null;
            if (dt.Rows.Count>0)
            {
                AllAthlete = new List<AthleteInfo>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Convert.ToInt32 throws on a DBNull id or AthleteID, so each row needs both
                    // columns filled.
                    AthleteInfo m = new AthleteInfo()
                    {
                        id = Convert.ToInt32(dt.Rows[i]["id"]),
                        AthleteName = dt.Rows[i]["AthleteName"].ToString(),
                        AthleteID = Convert.ToInt32(dt.Rows[i]["AthleteID"]),
                        AthleteCountry = dt.Rows[i]["AthleteCountry"].ToString(),
                    };
                    AllAthlete.Add(m);
                }
            }
            return AllAthlete;
        }
        public int DelAthleteID(int id)
        {
           return _athleteInfoService.DelAthleteID(id);
        }
        public List<AthleteInfo> GetAthleteData()
        {
            var data= _athleteInfoService.GetAthleteInfo();
            List<AthleteInfo> AllAthlete = null;
            if (data.Rows.Count > 0)
            {
                AllAthlete = new List<AthleteInfo>();
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    AthleteInfo m = new AthleteInfo()
                    {
                        id = Convert.ToInt32(data.Rows[i]["id"]),
                        AthleteName = data.Rows[i]["AthleteName"].ToString(),
                        AthleteCountry = data.Rows[i]["AthleteCountry"].ToString(),
                        AthleteID = Convert.ToInt32(data.Rows[i]["AthleteID"]),
                    };
                    AllAthlete.Add(m);
                }
            }
            return AllAthlete;
        }

        public AthleteInfo GetAthleteData(int AthleteID)
        {
            var data = _athleteInfoService.SelAthleteID(AthleteID);
            // Unlike the list methods, a missing athlete yields an empty AthleteInfo here, not
            // null, so callers must check its fields rather than test for null.
            AthleteInfo Athlete = new AthleteInfo();
            if (data.Rows.Count > 0)
            {
               Athlete=new AthleteInfo
                    {
                            id = Convert.ToInt32(data.Rows[0]["id"]),
                            AthleteName = data.Rows[0]["AthleteName"].ToString(),
                            AthleteCountry = data.Rows[0]["AthleteCountry"].ToString(),
                            AthleteID = Convert.ToInt32(data.Rows[0]["AthleteID"]),
                    };
                // The flag lookup uses the athlete's country text as its key; when no flag row
                // matches, FlagPath stays unset.
                var data2 = _iflagInfoService.LikeFlagWhere(Athlete.AthleteCountry);
                if (data2.Rows.Count > 0)
                {
                System.Windows.Media.Imaging.BitmapImage uriFlagPath = new System.Windows.Media.Imaging.BitmapImage();
                uriFlagPath.BeginInit();
                // The stored FlagPath is appended to the working directory as plain text, so it
                // must begin with a path separator: C:\App plus \Flags\a.png gives
                // C:\App\Flags\a.png. A malformed result throws from new Uri and is not caught
                // here; UriSource is set between BeginInit and EndInit as BitmapImage requires.
                uriFlagPath.UriSource = new Uri(Environment.CurrentDirectory + data2.Rows[0]["FlagPath"].ToString());
                uriFlagPath.EndInit();
                Athlete.FlagPath = uriFlagPath;
                }
            }
            return Athlete;
        }
      
    }
}
