/*
 * Holds static device helpers: a background post that activates equipment matched by MAC path,
 * extraction of a MAC from text, and sound playback. Both playback methods share one SoundPlayer,
 * so a newer sound replaces whatever that player was playing. The alarm is gated by an application
 * setting before it reaches the non-looping player.
 */
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.LoginModel;
using UserAccount = SelreLin.Model.LoginModel.UserAccount;
using SelreLin.Untiy;
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace SelreLin.Device
{
    public class DeviceUtils
    {
        public static System.Media.SoundPlayer m_soundPlayer = new System.Media.SoundPlayer();

        public static System.Windows.Media.MediaPlayer mediaPlayer;
        /// <summary>
        /// 是否可用
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public static bool isAvailable(string sn)
        {
            if (!MainWindow.pMainWindow.isNetWorkVersion)
            { //如果未启用 网络版本
                return true;
            }
            return true;
        }

        public static void ActivationDevice(List<string> ls)
        {
            if (MainWindow.pMainWindow.isNetWorkVersion)//认证
            {
                // Runs on the thread pool so the caller returns before the HTTP round trip; the
                // returned Task is discarded, so the caller never sees the response or any
                // exception raised inside.
                Task.Run(() =>
                {
                    List<int> idList = new List<int>();
                    // Keeps the ids of account equipment whose macPath matches a given path and
                    // whose activeStatus is 1. For example, paths A and B, with A as equipment 5
                    // at status 1 and B as equipment 7 at status 0, post IdList "5". A path listed
                    // twice adds its id twice, and no match posts an empty string.
                    foreach (string j in ls)
                    {
                        foreach (Equipment x in UserAccount.GetInstance().EquipmentList)
                        {
                            if (x.macPath == j)
                            {
                                if (x.activeStatus == 1)
                                {
                                    idList.Add(x.equipmentId);
                                }
                            }
                        }
                    }
                    IDictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("IdList", string.Join(",",idList.ToArray()));
                    string url = IOUtils.GetVaule("DeviceActivation_url");
                    HttpWebResponse response = HttpUtils.CreatePostHttpResponse(url, parameters, Encoding.GetEncoding("utf-8"));
                    string result=HttpUtils.GetStringFromResponse(response);
                });
            }
        }

        public static string GetMacString(string str)
        {
            // Returns the text after the last '=', or the input unchanged when it has none:
            // "mac=AA-BB" gives "AA-BB", "a=b=c" gives "c", and "a=" gives an empty string.
            string str2=str;
            if (str.Contains("="))
            {
                str2 = str.Split('=').Last();
            }
            return str2;
            
        }


        /// <summary>
        /// 播放声音
        /// </summary>
        public static void PlayAlarm()
        {
            // Only the exact setting value "1" enables the alarm; the file is resolved under the
            // process's current directory, which is not necessarily the executable's folder.
            if (AppSettingHelper.GetSettingString("JudgeAlarm") == "1")
            {
                PlaySounds2(Environment.CurrentDirectory + "\\work\\sounds\\Alarm.wav", true);
            }
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="soundPath"></param>
        /// <param name="isPlay"></param>
        /// <param name="loopFlag">循环播放, 直到下一个声音</param>
        public static void PlaySounds(string soundPath, bool isPlay = true, bool loopFlag = false)
        {
            // A missing file returns without touching the shared player, so whatever it was
            // playing keeps playing.
            if (!System.IO.File.Exists(soundPath))
            {
                return;
            }
            try
            {
                if (isPlay)
                {
                    m_soundPlayer.SoundLocation = soundPath;
                    if (System.IO.File.Exists(soundPath))
                    {
                        m_soundPlayer.Load();
                        // PlayLooping repeats until the shared player is given another sound or
                        // stopped; any error from Load or play is logged below rather than thrown.
                        if (loopFlag)
                            m_soundPlayer.PlayLooping();
                        else
                            m_soundPlayer.Play();
                    }
                }
            }
            catch (Exception ex)
            {
                LogExt.Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="soundPath"></param>
        /// <param name="isPlay"></param>
        public static void PlaySounds2(string soundPath, bool isPlay = true)
        {
            if (!System.IO.File.Exists(soundPath))
            {
                return;
            }
            try
            {
                if (isPlay)
                {
                    m_soundPlayer.SoundLocation = soundPath;
                    if (System.IO.File.Exists(soundPath))
                    {
                        m_soundPlayer.Load();
                        m_soundPlayer.Play();
                    }
                }
            }
            catch (Exception ex)
            {
                LogExt.Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
