// Left out of the build (see README): moved verbatim out of MainWindow.Timers.cs. It needs a
// theme manager (ThemeManager.Accents/GetAppTheme/ChangeAppStyle) from a WPF library that can't be
// had, and nothing calls it.
namespace SelreLin
{
    public partial class MainWindow
    {
        private void ChangeTheme(string accentName, string themeName)
        {
            try
            {
                // First throws if no accent has this name. The exception is caught and logged, and
                // the theme stays unchanged.
                var theme = ThemeManager.Accents.First(x => x.Name == accentName);
                var appTheme = ThemeManager.GetAppTheme(themeName);
                ThemeManager.ChangeAppStyle(Application.Current, theme, appTheme);
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
