/*
 * Serves match-management calls by passing each data request (video and live-scoring addresses,
 * match logs, personal results, default round settings) to the matching injected service, and
 * returns its DataTable or integer unchanged. GetSoundPath is the one method with logic of its
 * own: it copies sound file paths, volumes and enable flags from the SoundFilePath settings into
 * the soundsPath object of the shared MatchRoundRuleDetermineContext singleton. While doing so it
 * turns bundled-sound entries into paths under the current working directory. DelMatchResult
 * removes a contestant's result before the match log for the same pid, and logs a failure instead
 * of throwing it.
 */
using SelreLin.ConfigFile;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;

using SelreLin.Data.Core.IDataService;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy;
using LogExt = SelreLin.Untiy.LogExt;
using System.Windows.Controls;

namespace SelreLin.MatchService
{
    public class FunctionManagerService : IFunctionManagerService
    {
        /// <summary>
        /// The constructor sets these dependencies once and nothing in this class reassigns them;
        /// each forwarding method below uses exactly one of them.
        /// </summary>
        private IPDefaultRoundConfig _pDefaultRoundConfig;
        private IOvrUrlService _iOvrUrlService;
        private IWTUDPUrlService _iWTUDPUrlService;
        private IPMatchLogService _pMatchLogService;
        private IPersonalMatchResult _iPersonalMatchResult;

        /// <summary>
        /// Stores the injected services without null checks, so a missing one shows up only as a
        /// NullReferenceException when the method that uses it is called.
        /// </summary>
        public FunctionManagerService(IPersonalMatchResult iPersonalMatchResult, IPMatchLogService pMatchLogService, IPDefaultRoundConfig pDefaultRoundConfig
            ,IOvrUrlService ovrUrlService,IWTUDPUrlService wtUDPUrlService)
        {
            _pDefaultRoundConfig = pDefaultRoundConfig;
            _iOvrUrlService = ovrUrlService;
            _iWTUDPUrlService = wtUDPUrlService;
            _pMatchLogService = pMatchLogService;
            _iPersonalMatchResult = iPersonalMatchResult;
        }

        /// <summary>
        /// 获取视频地址
        /// </summary>
        /// <returns></returns>
        public DataTable GetOvrUrl()
        {
            // Returns the video-address table from the address service as it is; no filtering or
            // reshaping happens here.
            var dt = _iOvrUrlService.GetOvrUrl();
            return dt;
        }
        /// <summary>
        /// 获取动态计分地址
        /// </summary>
        /// <returns></returns>
        public DataTable GetWTUDPUrl()
        {
            // Same pass-through for the dynamic-scoring address table, using the UDP address
            // service.
            var dt = _iWTUDPUrlService.GetWTUDPUrl();
            return dt;
        }


     

        /// <summary>
        /// 根据pid查找对应记录
        /// </summary>
        /// <param name="pid">pid</param>
        /// <returns>记录表</returns>
        public DataTable SelectMatchLogByPid(int pid)
        {
            // The pid goes to the match-log service unchanged; what an unknown pid yields depends
            // on that service.
            var dt = _pMatchLogService.SelectMatchLogByPid(pid);
            return dt;
        }

        /// <summary>
        /// 加载默认配置
        /// </summary>
        public DataTable GetPDefaultRoundConfig()
        {
            // Pass-through read of the default round settings; UpdatePDefaultRoundConfig below
            // writes through the same service.
            var defaultRoundConfig = _pDefaultRoundConfig.GetPDefaultRoundConfig();
            return defaultRoundConfig;
        }

        /// <summary>
        /// 加载语音配置
        /// </summary>
        public void GetSoundPath()
        {
            // The empty catch logs nothing and the caller receives no error, so the only sign of a
            // failed load is stale or missing paths in the shared soundsPath object that the rest
            // of the match code reads.
            try
            {
                // A value containing "System" marks a bundled sound: the part after the first '-'
                // is appended to the working directory, so the stored text must hold a '-' or
                // Split(...)[1] throws and the catch below skips every later assignment. Any other
                // value is used as a full path unchanged.
                if (SoundFilePath.Default.BeforeStart.Contains("System"))
                {
                    // Only the text between the first and second '-' is kept, so a relative part
                    // that itself contains '-' is cut short. For a value System-\a.wav the result
                    // is the working directory followed by \a.wav. Contains is case-sensitive and
                    // matches 'System' anywhere, so a full path holding that word also takes this
                    // branch.
                    MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart = Environment.CurrentDirectory + SoundFilePath.Default.BeforeStart.Split('-')[1];
                }
                else
                {
                    // Non-bundled values are stored verbatim, so an empty setting leaves an empty
                    // path here rather than a default.
                    MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart = SoundFilePath.Default.BeforeStart;
                }
                // This working-directory path is overwritten further down by the WhenKyongGoPath
                // branch, so only the later assignment takes effect.
                if (SoundFilePath.Default.WhenKyongGoPath != "" && SoundFilePath.Default.WhenKyongGoPath != string.Empty)
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenKyongGoPath = Environment.CurrentDirectory + SoundFilePath.Default.WhenKyongGoPath;
                // The remaining cues follow the same System-prefix rule as BeforeStart, each read
                // from its own setting.
                if (SoundFilePath.Default.EndOfTimePath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimePath = Environment.CurrentDirectory + SoundFilePath.Default.EndOfTimePath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimePath = SoundFilePath.Default.EndOfTimePath;
                }
                if (SoundFilePath.Default.TechMettingPath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath = Environment.CurrentDirectory + SoundFilePath.Default.TechMettingPath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath = SoundFilePath.Default.TechMettingPath;
                }

                // The beep path is fixed and not read from settings, so it resolves against
                // whatever the current directory is at call time.
                MatchRoundRuleDetermineContext.Instance.soundsPath.Du = Environment.CurrentDirectory + "\\work\\sounds\\Beep1s.wav";//嘟的声音一段

          


                if (SoundFilePath.Default.WhenBodyHitPath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath = Environment.CurrentDirectory + SoundFilePath.Default.WhenBodyHitPath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath = SoundFilePath.Default.WhenBodyHitPath;
                }

                if (SoundFilePath.Default.WhenGameJeomPath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenGameJeomPath = Environment.CurrentDirectory + SoundFilePath.Default.WhenGameJeomPath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenGameJeomPath = SoundFilePath.Default.WhenGameJeomPath;
                }
                if (SoundFilePath.Default.WhenHeadHitPath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath = Environment.CurrentDirectory + SoundFilePath.Default.WhenHeadHitPath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath = SoundFilePath.Default.WhenHeadHitPath;
                }
                // punchPath and Last10Seconds receive only a path; no volume or enable flag is
                // copied for either of them below.
                if (SoundFilePath.Default.punchPath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath = Environment.CurrentDirectory + SoundFilePath.Default.punchPath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath = SoundFilePath.Default.punchPath;
                }
                if (SoundFilePath.Default.WhenKyongGoPath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenKyongGoPath = Environment.CurrentDirectory + SoundFilePath.Default.WhenKyongGoPath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.WhenKyongGoPath = SoundFilePath.Default.WhenKyongGoPath;
                }
                if(SoundFilePath.Default.Last10Seconds.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.Last10Seconds = Environment.CurrentDirectory + SoundFilePath.Default.Last10Seconds.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.Last10Seconds = SoundFilePath.Default.Last10Seconds;
                }


                // Volumes and enable flags are copied only if every path step above succeeded; an
                // exception in any path step leaves them at their previous values.
                MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStartVolume = SoundFilePath.Default.BeforeStartRoundVolume;
                MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimeVolume = SoundFilePath.Default.EndOfTimeVolume;
                MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingVolume = SoundFilePath.Default.TechMettingVolume;
                MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitVolume = SoundFilePath.Default.WhenBodyHitVolume;
                // The settings spell the penalty cue GamJeom while soundsPath uses GameJeom; the
                // two are paired one to one here and for the enable flag below.
                MatchRoundRuleDetermineContext.Instance.soundsPath.WhenGameJeomVolume = SoundFilePath.Default.WhenGamJeomVolume;
                MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitVolume = SoundFilePath.Default.WhenHeadHitVolume;
                MatchRoundRuleDetermineContext.Instance.soundsPath.WhenKyongGoVolume = SoundFilePath.Default.WhenKyongGoVolume;
                // Enable flags are copied for the same seven cues that get a volume; the Du beep,
                // punch, Last10Seconds, addScore and deleteScore cues get no flag here.
                MatchRoundRuleDetermineContext.Instance.soundsPath.IsBeforeStart = SoundFilePath.Default.BeforeStartEnable;
                MatchRoundRuleDetermineContext.Instance.soundsPath.IsEndOfTime = SoundFilePath.Default.EndOfTimeEnable;
                MatchRoundRuleDetermineContext.Instance.soundsPath.IsTechMetting = SoundFilePath.Default.TechMettingEnable;
                MatchRoundRuleDetermineContext.Instance.soundsPath.IsWhenBodyHit = SoundFilePath.Default.WhenBodyHitEnable;
                MatchRoundRuleDetermineContext.Instance.soundsPath.IsWhenGameJeom = SoundFilePath.Default.WhenGamJeomEnable;
                MatchRoundRuleDetermineContext.Instance.soundsPath.IsWhenHeadHit = SoundFilePath.Default.WhenHeadHitEnable;
                MatchRoundRuleDetermineContext.Instance.soundsPath.IsWhenKyongGo = SoundFilePath.Default.WhenKyongGoEnable;

                // addScore and deleteScore are resolved after the volume block, so their paths are
                // loaded only if every earlier step succeeded.
                if (SoundFilePath.Default.addScorePath.Contains("System"))
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.addScore = Environment.CurrentDirectory + SoundFilePath.Default.addScorePath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.addScore = SoundFilePath.Default.addScorePath;
                }
                // The add-score cue has no volume setting of its own and reuses the end-of-time
                // volume, so it must be assigned after EndOfTimeVolume.
                MatchRoundRuleDetermineContext.Instance.soundsPath.addScoreVolume = MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimeVolume;

                if (SoundFilePath.Default.deviceOfflinePath.Contains("System"))
                {
                    // The device-offline sound setting is loaded into the deleteScore slot.
                    MatchRoundRuleDetermineContext.Instance.soundsPath.deleteScore = Environment.CurrentDirectory + SoundFilePath.Default.deviceOfflinePath.Split('-')[1];
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.soundsPath.deleteScore = SoundFilePath.Default.deviceOfflinePath;
                }
                // Like addScore, deleteScore shares the end-of-time volume.
                MatchRoundRuleDetermineContext.Instance.soundsPath.deleteScoreVolume = MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimeVolume;


            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// 更新默认配置
        /// </summary>
        /// <returns></returns>
        public int UpdatePDefaultRoundConfig(SelreLin.Model.AppModel.PDefaultRoundConfigModel pDefaultRoundConfigModel)
        {
            // Returns the update service's integer result unchanged; its meaning is defined by
            // that service.
            return _pDefaultRoundConfig.UpdatePDefaultRoundConfig(pDefaultRoundConfigModel);
        }

        public DataTable GetPersonalMatchResult()
        {
            // Pass-through read of the personal match results table from the result service.
            return _iPersonalMatchResult.GetPersonalMatchResult();
        }

        public void DelMatchResult(int pid)
        {
            try
            {
                // The result rows are deleted first; if this call throws, the log delete is
                // skipped and only the error is logged.
                var number = _iPersonalMatchResult.DelPersonalMatchResult(pid);
                // The match log is removed for the pid whenever the result delete returns zero or
                // more, including when no result row existed.
                if (number >= 0)
                {
                    _pMatchLogService.DelPMatchLog(pid);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so callers cannot tell whether either
                // delete ran.
                LogExt.Log.Error(MatchException.GetError(ex));
            }
        }


    }
}
