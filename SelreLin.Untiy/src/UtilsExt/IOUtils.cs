/*
 * Wraps file reading, appSettings access and window language switching. GetVaule and SetValue read
 * and write keys in the executable's configuration file; GetAllLanguage reads the Language1 to
 * Language3 keys through GetVaule, and GetDefaultLanguageIndex looks a code up in the list it
 * builds. SetLanguage loads a XAML resource dictionary for a language code and replaces the
 * window's merged dictionaries with it. ReadFileToCreateControl returns a file's lines, showing a
 * message box on a missing file or read error.
 */
using SelreLin.Model.AppModel;
using SelreLin.Untiy.LogExt;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows;

namespace SelreLin.Untiy.UtilsExt
{

    public class IOUtils
    {

        /// <summary>
        /// 一行一行读取文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static List<string> ReadFileToCreateControl(string filePath)
        {
            List<string> ls = new List<string>();
            // A missing file returns null, while a read error partway returns the lines read so
            // far, so callers must handle both.
            if (!File.Exists(filePath))
            {
                MessageBox.Show("文件不存在!");
                return null;
            }
            // Opening happens outside the try, so an exception here, such as the file vanishing
            // after the existence check, reaches the caller.
            FileStream fs = new FileStream(filePath, FileMode.Open);
            StreamReader sr = new StreamReader(fs);
            try
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                    ls.Add(line);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            finally
            {
                sr.Close();
                fs.Close();
            }
            return ls;
        }

        /// <summary>
        /// 获取所有使用的语言
        /// </summary>
        /// <returns></returns>
        public static List<UseLanguage> GetAllLanguage()
        {
            List<UseLanguage> ls = new List<UseLanguage>();
            for (int i = 1; i <= 3; i++)
            {
                // Reading stops at the first empty or absent key: if Language2 is blank, Language3
                // is never read and the list holds one entry.
                if (string.IsNullOrEmpty(IOUtils.GetVaule("Language" + i.ToString())?.Trim()))
                {
                    return ls;
                }
                // SelectedIndex is zero-based, so Language1 gets index 0.
                UseLanguage use = new UseLanguage()
                {
                    DefaultLanguage = IOUtils.GetVaule("Language" + i.ToString()).Trim(),
                    SelectedIndex = i - 1
                };
                ls.Add(use);
            }
            return ls;

        }


        /// <summary>
        /// 设置语言
        /// </summary>
        /// <param name="win"></param>
        public static void SetLanguage(string language, Window win)
        {
            ResourceDictionary resourceDictionary = null;
            // With an empty or unknown code, resourceDictionary stays null and the window's
            // current dictionaries are left as they are.
            if (language != string.Empty && language != "")
            {
                try
                {
                    // Codes are compared case-sensitively, so "zh" is treated like an unknown
                    // code.
                    if (language == "ZH")
                    {

                        resourceDictionary = Application.LoadComponent(new Uri(@"Resource\Language\ZH.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                    else if (language == "EN")
                    {
                        resourceDictionary = Application.LoadComponent(new Uri(@"Resource\Language\EN.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                    else if (language == "RU")
                    {
                        resourceDictionary = Application.LoadComponent(new Uri(@"Resource\Language\RU.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                    else if (language == "ES")
                    {
                        resourceDictionary = Application.LoadComponent(new Uri(@"Resource\Language\ES.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                    else if (language == "KO")
                    {
                        resourceDictionary = Application.LoadComponent(new Uri(@"Resource\Language\KO.xaml", UriKind.Relative)) as ResourceDictionary;
                    }

                }
                catch (Exception ex)
                {
                    // A failed load is logged and the window keeps its existing dictionaries.
                    Log.Error(MatchException.GetError(ex));
                    return;
                }
            }
            if (resourceDictionary == null)
            {
                return;
            }
            if (win.Resources.MergedDictionaries.Count > 0)
            {
                // Every merged dictionary is removed, not only a previous language, so any other
                // dictionary merged into this window is dropped too.
                win.Resources.MergedDictionaries.Clear();
            }
            win.Resources.MergedDictionaries.Add(resourceDictionary);
        }

        /// <summary>  
        /// 读取appSettings中的配置值  
        /// </summary>  
        /// <param name="strKey"></param>  
        /// <returns></returns>  
        public static string GetVaule(string strKey)
        {
            try
            {
                // A missing key gives null, and the catch also turns configuration errors into
                // null, so callers see both cases the same way.
                string vaule = ConfigurationManager.AppSettings[strKey]?.ToString();

                return vaule;
            }
            catch
            {
                return null;
            }

        }


        /// <summary>
        /// 获取默认语言索引
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        public static int GetDefaultLanguageIndex(List<UseLanguage> ls, string language)
        {
            foreach (var use in ls)
            {
                // Returns the first match; an unknown language falls back to index 0, the same as
                // Language1.
                if (use.DefaultLanguage == language)
                    return use.SelectedIndex;
            }
            return 0;


        }


        /// <summary>根据key设置appSettings</summary>
        /// <param name="key">设置App.Config文件的appSettings的key</param><param name="value"></param>
        public static void SetValue(string key, string value)
        {

            //获取Configuration对象
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            //根据Key读取<add>元素的Value
            if (ConfigurationManager.AppSettings[key] != null)
            {
                // The key is removed before Add, so its value is replaced rather than added to.
                config.AppSettings.Settings.Remove(key);
            }
            // Save writes the modified entries to the executable's config file, and RefreshSection
            // then makes later GetVaule calls read the new value instead of the cached section.
            config.AppSettings.Settings.Add(key, value);
            //写入到在应用程序配置文件
            config.Save(ConfigurationSaveMode.Modified);
            //强制重新载入配置文件的AppSettings节点
            ConfigurationManager.RefreshSection("appSettings");


        }

    }





}
