/*
 * Applies the accent named in Globals.AccentName with the BaseLight app theme, first to the whole
 * application and then to the given element. Windows, pages and user controls are handled the same
 * way; any other object only produces a message box showing its runtime type name.
 */
using MahApps.Metro;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public static class DesignerThemeManager
    {
        public static void ApplyTheme(object currentWindow) 
        {
            if (currentWindow is Window)
            {
                // First throws InvalidOperationException if no accent carries the configured name,
                // before any style has been changed.
                var theme = ThemeManagerModified.Accents.First(x => x.Name == Globals.AccentName);
                var appTheme = ThemeManagerModified.GetAppTheme("BaseLight");
                ThemeManagerModified.ChangeAppStyle(Application.Current, theme, appTheme);
                ThemeManagerModified.ChangeAppStyle((Window)currentWindow, theme, appTheme);
            }
            else if (currentWindow is Page)
            {
                var theme = ThemeManagerModified.Accents.First(x => x.Name == Globals.AccentName);
                var appTheme = ThemeManagerModified.GetAppTheme("BaseLight");
                ThemeManagerModified.ChangeAppStyle(Application.Current, theme, appTheme);
                ThemeManagerModified.ChangeAppStyle((Page)currentWindow, theme, appTheme);
            }
            else if (currentWindow is UserControl)
            {
                var theme = ThemeManagerModified.Accents.First(x => x.Name == Globals.AccentName);
                var appTheme = ThemeManagerModified.GetAppTheme("BaseLight");
                ThemeManagerModified.ChangeAppStyle(Application.Current, theme, appTheme);
                ThemeManagerModified.ChangeAppStyle((UserControl)currentWindow, theme, appTheme);
            }
            else
            {
                // A null argument reaches this branch, and GetType then throws
                // NullReferenceException.
                MessageBox.Show(currentWindow.GetType().ToString());
            }
        }
    }
}
