using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using MahApps.Metro;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// The Administrator's accent colours and base themes, and the switch between them: each accent
    /// and theme is a resource dictionary (AccentColor/AccentColorBrush, WhiteBrush/BlackBrush)
    /// merged into the application's or a window's resources in place of the previous one.
    /// </summary>
    internal static class ThemeManagerModified
    {
        private static readonly string[] AccentNames =
        {
            "Red", "Green", "Blue", "Purple", "Orange", "Lime", "Teal", "Cyan", "Indigo", "Violet",
            "Pink", "Magenta", "Crimson", "Yellow", "Brown", "Olive", "Sienna"
        };

        private static List<Accent> accents;

        public static IEnumerable<Accent> Accents
        {
            get
            {
                if (accents == null)
                {
                    accents = AccentNames.Select(CreateAccent).ToList();
                }
                return accents;
            }
        }

        public static AppTheme GetAppTheme(string name)
        {
            bool dark = string.Equals(name, "BaseDark", StringComparison.OrdinalIgnoreCase);
            var resources = new ResourceDictionary();
            resources["WhiteBrush"] = new SolidColorBrush(dark ? Colors.Black : Colors.White);
            resources["BlackBrush"] = new SolidColorBrush(dark ? Colors.White : Colors.Black);
            return new AppTheme { Name = dark ? "BaseDark" : "BaseLight", Resources = resources };
        }

        public static void ChangeAppStyle(Application application, Accent accent, AppTheme theme)
        {
            ChangeStyle(application.Resources, accent, theme);
        }

        public static void ChangeAppStyle(FrameworkElement element, Accent accent, AppTheme theme)
        {
            ChangeStyle(element.Resources, accent, theme);
        }

        private static void ChangeStyle(ResourceDictionary target, Accent accent, AppTheme theme)
        {
            var previous = target.MergedDictionaries
                .Where(d => Accents.Any(a => a.Resources == d) || d.Contains("WhiteBrush"))
                .ToList();
            foreach (var dictionary in previous)
            {
                target.MergedDictionaries.Remove(dictionary);
            }
            if (theme != null)
            {
                target.MergedDictionaries.Add(theme.Resources);
            }
            if (accent != null)
            {
                target.MergedDictionaries.Add(accent.Resources);
            }
        }

        private static Accent CreateAccent(string name)
        {
            var property = typeof(Colors).GetProperty(name, BindingFlags.Public | BindingFlags.Static);
            var color = (Color)property.GetValue(null, null);
            var resources = new ResourceDictionary();
            resources["AccentColor"] = color;
            resources["AccentColorBrush"] = new SolidColorBrush(color);
            return new Accent { Name = name, Resources = resources };
        }
    }
}
