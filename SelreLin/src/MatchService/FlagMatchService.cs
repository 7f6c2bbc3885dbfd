/*
 * Maps flag rows from IFlagInfoService into FlagInfo objects and loads each flag image as a WPF
 * BitmapImage. The image URI is the working directory joined with the stored FlagPath. A search
 * returns a list, or null when nothing matches, and a lookup by abbreviation returns the first
 * match or an empty FlagInfo. The remaining methods pass their arguments straight to the data
 * service. The methods differ in how a bad image path is handled: only SelectFlag catches it per
 * row.
 */
using SelreLin.IMatchService;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.LogExt;
using System;
using System.Collections.Generic;
using SelreLin.Data.Core.IDataService;

namespace SelreLin.MatchService
{
    public class FlagMatchService : IFlagMatchService
    {
        private IFlagInfoService iflagInfoService;
        public FlagMatchService(IFlagInfoService _iflagInfoService)
        {
            iflagInfoService = _iflagInfoService;
        }

        public int AddFlagInfo(FlagInfo ali)
        {
            return iflagInfoService.AddFlagInfo(ali);
        }

        public int DelFlags(int id)
        {
            return iflagInfoService.DelFlagWhere(id);

        }

     
   
        public List<FlagInfo> LikeFlag(string FlagText)
        {
            // Any row whose FlagPath cannot form a URI throws out of this loop, so one bad row
            // fails the whole search.
            var data = iflagInfoService.LikeFlagInfo(FlagText);
            List<FlagInfo> AllAthlete = null;

            if (data.Rows.Count>0)
            {
                AllAthlete = new List<FlagInfo>();
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    FlagInfo m = new FlagInfo()
                    {
                        id = Convert.ToInt32(data.Rows[i]["id"]),
                        FlagName = data.Rows[i]["FlagName"].ToString(),
                        FlagNameAbbr = data.Rows[i]["FlagNameAbbr"].ToString(),
                    };
                    System.Windows.Media.Imaging.BitmapImage uriFlagPath = new System.Windows.Media.Imaging.BitmapImage();
                     uriFlagPath.BeginInit();
                    // FlagPath must start with a separator, since it is appended to the working
                    // directory as plain text.
                    uriFlagPath.UriSource = new Uri(Environment.CurrentDirectory + data.Rows[i]["FlagPath"].ToString());
                    uriFlagPath.EndInit();
                    m.FlagPath = uriFlagPath;

                    AllAthlete.Add(m);
                }
            }
            return AllAthlete;
        }


        public List<FlagInfo> SelectFlag()
        {
            var dt = iflagInfoService.GetFlagInfo();
            List<FlagInfo> AllAthlete = null;

            if (dt.Rows.Count > 0)
            {
                AllAthlete = new List<FlagInfo>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FlagInfo m = new FlagInfo()
                    {
                        id = Convert.ToInt32(dt.Rows[i]["id"]),
                        FlagName = dt.Rows[i]["FlagName"].ToString(),
                        FlagNameAbbr = dt.Rows[i]["FlagNameAbbr"].ToString(),
                    };
                    // A row whose image setup throws is logged with its full path at Info level
                    // and left out; if every row fails, the caller gets an empty list instead of
                    // null.
                    try
                    { 
                    System.Windows.Media.Imaging.BitmapImage uriFlagPath = new System.Windows.Media.Imaging.BitmapImage();
                    uriFlagPath.BeginInit();
                    uriFlagPath.UriSource = new Uri(Environment.CurrentDirectory + dt.Rows[i]["FlagPath"].ToString());
                    uriFlagPath.EndInit();
                    m.FlagPath = uriFlagPath;


                    AllAthlete.Add(m);
                    }
                    catch (Exception ex)
                    {
                        Log.Info(Environment.CurrentDirectory + dt.Rows[i]["FlagPath"].ToString());
                    }
                }
            }
            return AllAthlete;
        }

        public FlagInfo SelectFlagwhere(string FlagNameAbbr)
        {
            var data = iflagInfoService.LikeFlagWhere(FlagNameAbbr);
            // An empty FlagInfo, not null, is returned when nothing matches, and only the first
            // matching row is used when several do.
            FlagInfo AllAthlete = new FlagInfo();

            if (data.Rows.Count>0)
            {
                AllAthlete.id = Convert.ToInt32(data.Rows[0]["id"]);
                AllAthlete.FlagName = data.Rows[0]["FlagName"].ToString();
                AllAthlete.FlagNameAbbr = data.Rows[0]["FlagNameAbbr"].ToString();

                System.Windows.Media.Imaging.BitmapImage uriFlagPath = new System.Windows.Media.Imaging.BitmapImage();
                uriFlagPath.BeginInit();
                uriFlagPath.UriSource = new Uri(Environment.CurrentDirectory + data.Rows[0]["FlagPath"].ToString());
                uriFlagPath.EndInit();
                AllAthlete.FlagPath = uriFlagPath;
            }
            return AllAthlete;
        }

        public int SelFlagsWhere(string FlagNameAbbr)
        {
            // Returns the data service's integer result for the abbreviation unchanged.
            return iflagInfoService.SelcFlagInfo(FlagNameAbbr);
        }
    }
}
