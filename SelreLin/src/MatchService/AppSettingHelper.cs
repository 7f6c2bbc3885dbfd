/*
 * Reads and writes appSettings entries of the application's exe configuration through
 * System.Configuration. Reads use the loaded settings, while updates rewrite the config file on
 * disk and then refresh the cached section so the next read sees the new value.
 */
using System;
using System.Collections.Generic;


namespace SelreLin.MatchService
{
    public class AppSettingHelper
    {

        /// <summary>
        /// 读取配置项
        /// </summary>
        /// <param name="settingName">读取的配置项名</param>
        public static string GetSettingString(string settingName)
        {
            try
            {
                // A missing key makes the indexer return null, so ToString throws and the catch
                // below turns that into a null result.
                string val = System.Configuration.ConfigurationManager.AppSettings[settingName].ToString();
                return val;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 添加或修改配置项
        /// </summary>
        /// <param name="settingName">添加或修改的配置项名</param>
        /// <param name="valueName">添加或修改的配置项值</param>
        public static void UpdateSettingString(string settingName, string valueName)
        {
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            // An existing key is removed first so the entry is replaced rather than added
            // alongside the old one.
            if (System.Configuration.ConfigurationManager.AppSettings[settingName] != null)
            {
                config.AppSettings.Settings.Remove(settingName);
            }
            config.AppSettings.Settings.Add(settingName, valueName);
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);              //保存config文件
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");         //刷新section，确保下次访问是可以访问到最新的
        }
    }
}
