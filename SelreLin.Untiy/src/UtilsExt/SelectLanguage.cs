/*
 * Switches a WPF window's text language by loading a XAML resource dictionary chosen by a language
 * code and making it the window's only merged dictionary. The enum SetLangage accepts EN, ZH, RU
 * and ES; SetLanguage and the string GetLangage also accept KO. All of them load from the
 * Resource\Language folder relative to the application, and an unknown code leaves the window as
 * it was. The enum SetLangage and the string GetLangage log and swallow any exception, while
 * SetLanguage guards only the loading step.
 */
using System;
using System.Windows;
using SelreLin.Untiy.Enum;

namespace SelreLin.Untiy.UtilsExt
{
    public class SelectLanguage
    {
        /// <summary>
        /// 获取当前语言
        /// </summary>
        /// <param name="language"></param>
        public static void GetLangage(PssEnum.LanguageType language)
        {
        }

        /// <summary>
        /// 设置语言类型资源
        /// </summary>
        /// <param name="language"></param>
        /// <param name="win"></param>
        public static void SetLangage(PssEnum.LanguageType language, Window win)
        {
            try
            {
                ResourceDictionary dictionary = null;
                // Only EN, ZH, RU and ES are handled in this overload; any other value leaves
                // dictionary null, and the window then keeps its current dictionaries.
                if (language == PssEnum.LanguageType.EN)
                {
                    // LoadComponent resolves the relative URI against the application's resources
                    // and throws if the file is missing. The as cast yields null for any other
                    // root type, and the null test below turns that into an early return.
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\EN.xaml", UriKind.Relative)) as ResourceDictionary;
                }
                else if (language == PssEnum.LanguageType.ZH)
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\ZH.xaml", UriKind.Relative)) as ResourceDictionary;
                }
                else if (language == PssEnum.LanguageType.RU)
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\RU.xaml", UriKind.Relative)) as ResourceDictionary;

                }
                else if (language == PssEnum.LanguageType.ES)
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\ES.xaml", UriKind.Relative)) as ResourceDictionary;
                }
                if (dictionary == null)
                {
                    return;
                }
                // Clear removes every merged dictionary on the window, not only an earlier
                // language file, so the new one ends up alone; without it, each switch would stack
                // another dictionary.
                if (win.Resources.MergedDictionaries.Count > 0)
                {
                    win.Resources.MergedDictionaries.Clear();
                }
                // Elements bound with DynamicResource pick up the new strings, while
                // StaticResource references that are already resolved keep the old text.
                win.Resources.MergedDictionaries.Add(dictionary);
            }
            catch (Exception ex)
            {
                // The exception is logged through MatchException.GetError and not rethrown, so
                // callers cannot tell a failed switch from a successful one.
                LogExt.Log.Error(MatchException.GetError(ex));
            }

        }

        /// <summary>
        /// 设置语言类型资源
        /// </summary>
        /// <param name="language"></param>
        /// <param name="win"></param>
        public static void SetLanguage(string language, Window win)
        {
            ResourceDictionary dictionary = null;
            // Both checks test the same thing. An empty code skips loading, and the window then
            // keeps its current dictionaries.
            if (language != string.Empty && language != "")
            {
                // Only the loading sits in the try block, so an exception from the
                // merged-dictionary steps below reaches the caller.
                try
                {
                    // Matching is exact and case-sensitive, so "en" or "ZH " selects nothing.
                    if (language == "ZH")
                    {
                        dictionary = Application.LoadComponent(new Uri("Resource\\Language\\ZH.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                    else if (language == "EN")
                    {
                        dictionary = Application.LoadComponent(new Uri("Resource\\Language\\EN.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                    else if (language == "RU")
                    {
                        dictionary = Application.LoadComponent(new Uri("Resource\\Language\\RU.xaml", UriKind.Relative)) as ResourceDictionary;

                    }
                    else if (language == "ES")
                    {
                        dictionary = Application.LoadComponent(new Uri("Resource\\Language\\ES.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                    else if (language == "KO")
                    {
                        dictionary = Application.LoadComponent(new Uri("Resource\\Language\\KO.xaml", UriKind.Relative)) as ResourceDictionary;
                    }
                }
                catch (Exception ex)
                {
                    // Logs the load failure and leaves the window unchanged.
                    LogExt.Log.Error(MatchException.GetError(ex));
                    return;
                }
            }
            if (dictionary == null)
            {
                return;
            }
            if (win.Resources.MergedDictionaries.Count > 0)
            {
                win.Resources.MergedDictionaries.Clear();
            }
            win.Resources.MergedDictionaries.Add(dictionary);
        }

        /// <summary>
        /// 获取当前语言
        /// </summary>
        /// <param name="language"></param>
        public static void GetLangage(string language, Window win)
        {
            // Despite its name, this applies the dictionary just as SetLanguage does, with KO
            // checked before RU and ES. A null or empty code matches nothing and returns with no
            // change.
            try
            {
                ResourceDictionary dictionary = null;
                if (language == "EN")
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\EN.xaml", UriKind.Relative)) as ResourceDictionary;
                }
                else if (language == "ZH")
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\ZH.xaml", UriKind.Relative)) as ResourceDictionary;
                }
                else if (language == "KO")
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\KO.xaml", UriKind.Relative)) as ResourceDictionary;
                }
                else if (language == "RU")
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\RU.xaml", UriKind.Relative)) as ResourceDictionary;

                }
                else if (language == "ES")
                {
                    dictionary = Application.LoadComponent(new Uri("Resource\\Language\\ES.xaml", UriKind.Relative)) as ResourceDictionary;
                }
                if (dictionary == null)
                {
                    return;
                }

                if (win.Resources.MergedDictionaries.Count > 0)
                {
                    win.Resources.MergedDictionaries.Clear();
                }
                win.Resources.MergedDictionaries.Add(dictionary);

            }
            catch (Exception ex)
            {
                // Errors anywhere in the switch, including Clear and Add, are logged and swallowed
                // here.
                LogExt.Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
