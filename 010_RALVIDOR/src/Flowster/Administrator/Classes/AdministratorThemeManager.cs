using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// Gives a window, page or control the current accent (GlobalData.AccentName) on the light
    /// base theme, as the Appearance dialog sets it for the whole application.
    /// </summary>
    internal static class AdministratorThemeManager
    {
        public static void ApplyTheme(FrameworkElement element)
        {
            if (element == null)
            {
                return;
            }
            var accent = ThemeManagerModified.Accents.FirstOrDefault(a => a.Name == GlobalData.Instance.AccentName);
            ThemeManagerModified.ChangeAppStyle(element, accent, ThemeManagerModified.GetAppTheme("BaseLight"));
        }
    }
}
