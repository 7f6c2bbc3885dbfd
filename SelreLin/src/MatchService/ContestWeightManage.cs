/*
 * Wraps IContestWeightService to manage contests and their weight levels, turning each DataTable
 * it returns into a list of WeightContent objects. Every list method returns null, not an empty
 * list, when the query has no rows, and AddContestWei reads that null as meaning a contest has no
 * levels yet. Deleting a contest is the one operation that opens its own SQLite connection. It
 * runs both deletes inside one transaction, so the contest and its levels are removed together or
 * not at all. The remaining methods pass their arguments straight through to the data service.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using SelreLin.IMatchService;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace SelreLin.MatchService
{
    public class ContestWeightManage : IContestWeightManage
    {
        IContestWeightService icontestWeightService;
        public ContestWeightManage(IContestWeightService _icontestWeightService)
        {
            icontestWeightService = _icontestWeightService;
        }
      
        /// <summary>
        /// 添加比赛信息/// <summary>
        public int AddContest(string name)
        {
            return icontestWeightService.AddContest(name);
        }
        /// <summary>
        /// 添加比赛级别信息/// <summary>
        public int AddContestWei(WeightContent ali)
        {
            // Duplicates are checked against the levels already stored for this contest; a null
            // result means none exist and the insert runs unconditionally.
            List<WeightContent> a= SelContestWeiWhere(ali.Contest);
            int b = 0;
            if (a!=null)
            {
                // Weight and Gender are compared as exact strings, so 59 and 59kg count as
                // different levels.
                a = a.Where(WeightContent => WeightContent.Weight == ali.Weight

                                            && WeightContent.Gender == ali.Gender).ToList();
                // An insert happens unless exactly one stored level has the same weight and
                // gender; adding male 59 when male 59 already exists returns 0 and leaves the
                // table unchanged.
                if (a.Count!=1)
                {
                   b= icontestWeightService.AddContestWei(ali);
                }
            }
            else
            {
                b= icontestWeightService.AddContestWei(ali);
            }
            // b carries the data service's insert result, or 0 when the level was skipped.
            return b;
        }
        public int DelContest(string Contest)
        {
            int b = 0;
           
            // The connection comes from SQLiteHelper and is opened here because both deletes must
            // share it and the transaction started on it.
            SQLiteConnection con = SQLiteHelper.GetCon();
            con.Open();
            using (SQLiteTransaction trans = con.BeginTransaction())
            {
                // Levels are deleted before the contest name. Both calls receive the same
                // connection and transaction, so Rollback below undoes either one if the other
                // fails.
                try
                {
                    //删除表中的比赛级别
                    icontestWeightService.DelContestWei(Contest, con, trans);
                    //删除表中的比赛名称
                    icontestWeightService.DelContesti(Contest, con, trans);
                    //顺利完成提交事务;  
                    trans.Commit();
                    b = 1;
                }
                catch (Exception er)
                {
                    //当有操作有问题的时候回滚;  
                    trans.Rollback();
                    // Errors are logged and swallowed; the caller sees 0 when the delete
                    // failed.
                    Log.Error(MatchException.GetError(er));
                }
            }
            // The connection is closed only after the using block has disposed the transaction.
            con.Close();
            // b is 1 when the transaction committed and 0 when it was rolled back.
            return b;
        }
        /// <summary>
        /// 删除比赛级别根据ID
        /// <summary>
        public int DelContestWei(int id)
        {
           // Passes the level's Id straight to the data service; the contest name row is not
           // touched here.
           return icontestWeightService.DelContestWei(id);
        }
        /// <summary>
        /// 查询所有比赛名称
        /// <summary>
        public List<WeightContent> listContest()
        {
            var data = icontestWeightService.SelContest();
            List<WeightContent> AllAthlete = null;
            if (data.Rows.Count > 0)
            {
                AllAthlete = new List<WeightContent>();
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    // The contest query exposes the name as ContestName, which is mapped to
                    // Contest; Gender, Weight and the other level fields stay unset.
                    WeightContent m = new WeightContent()
                    {
                        Id = Convert.ToInt32(data.Rows[i]["Id"]),
                        Contest = data.Rows[i]["ContestName"].ToString(),
                    };
                    AllAthlete.Add(m);
                }
            }
            return AllAthlete;
        }
        /// <summary>
        /// 查询所有比赛级别根据比赛名称或性别因为模糊查询
        /// <summary>
        public List<WeightContent> listContwhere(string Contest, string Gender)
        {
            // Both filters are handed to the data service as given, and each returned row is
            // mapped with all seven level columns.
            var data = icontestWeightService.SelContWeiWhere(Contest,Gender);
            List<WeightContent> AllAthlete = null;
            if (data.Rows.Count > 0)
            {
                AllAthlete = new List<WeightContent>();
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    WeightContent m = new WeightContent()
                    {
                        Id = Convert.ToInt32(data.Rows[i]["Id"]),
                        Contest = data.Rows[i]["Contest"].ToString(),
                        Gender = data.Rows[i]["Gender"].ToString(),
                        Weight = data.Rows[i]["Weight"].ToString(),
                        Bl = data.Rows[i]["Bl"].ToString(),
                        Hl = data.Rows[i]["Hl"].ToString(),
                        Pl = data.Rows[i]["Pl"].ToString(),
                    };
                    AllAthlete.Add(m);
                }
            }
            return AllAthlete;
        }
        /// <summary>
        /// 接口封装查询所有比赛级别
        /// <summary>
        public List<WeightContent> Listselwc()
        {
            // Reads every level of every contest with the same column mapping as listContwhere.
            var data = icontestWeightService.SelContestWeight();
            List<WeightContent> AllAthlete = null;
            if (data.Rows.Count > 0)
            {
                AllAthlete = new List<WeightContent>();
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    WeightContent m = new WeightContent()
                    {
                        Id = Convert.ToInt32(data.Rows[i]["Id"]),
                        Contest = data.Rows[i]["Contest"].ToString(),
                        Gender = data.Rows[i]["Gender"].ToString(),
                        Weight = data.Rows[i]["Weight"].ToString(),
                        Bl = data.Rows[i]["Bl"].ToString(),
                        Hl = data.Rows[i]["Hl"].ToString(),
                        Pl = data.Rows[i]["Pl"].ToString(),
                    };
                    AllAthlete.Add(m);
                }
            }
            return AllAthlete;

        }
        /// <summary>
        /// 查询比赛名称比赛名称
        /// <summary>
        public int SelcContestInfo(string name)
        {
            // Returns the data service's integer result for the contest name unchanged.
            return icontestWeightService.SelcContestInfo(name);
        }
        /// <summary>
        /// 查询所有比赛级别根据比赛名称/
        /// <summary>
        public List<WeightContent> SelContestWeiWhere(string Contest)
        {
            var data = icontestWeightService.SelContestWeightWhere(Contest);
            List<WeightContent> AllAthlete = null;
            if (data.Rows.Count > 0)
            {
                AllAthlete = new List<WeightContent>();
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    // Convert.ToInt32 throws if a row's Id is DBNull; the other columns become
                    // strings through ToString.
                    WeightContent m = new WeightContent()
                    {
                        Id = Convert.ToInt32(data.Rows[i]["Id"]),
                        Contest = data.Rows[i]["Contest"].ToString(),
                        Gender = data.Rows[i]["Gender"].ToString(),
                        Weight = data.Rows[i]["Weight"].ToString(),
                        Bl = data.Rows[i]["Bl"].ToString(),
                        Hl = data.Rows[i]["Hl"].ToString(),
                        Pl = data.Rows[i]["Pl"].ToString(),
                    };
                    AllAthlete.Add(m);
                }
            }
            return AllAthlete;
        }
    }
}
