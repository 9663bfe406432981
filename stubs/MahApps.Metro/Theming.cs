// Stand-in for MahApps.Metro's theme types: an accent colour and an application theme, each a named
// resource dictionary.
using System.Windows;

namespace MahApps.Metro
{
    public class Accent
    {
        public string Name { get; set; }
        public ResourceDictionary Resources { get; set; }
    }

    public class AppTheme
    {
        public string Name { get; set; }
        public ResourceDictionary Resources { get; set; }
    }
}
