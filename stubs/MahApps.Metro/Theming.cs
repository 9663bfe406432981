// Stand-in for MahApps.Metro's theme types: an accent colour and an application theme, each a named
// resource dictionary.
using System;
using System.Windows;

namespace MahApps.Metro
{
    public class Accent
    {
        public Accent() { }

        public Accent(string name, Uri resourceAddress)
        {
            Name = name;
            Resources = new ResourceDictionary { Source = resourceAddress };
        }

        public string Name { get; set; }
        public ResourceDictionary Resources { get; set; }
    }

    public class AppTheme
    {
        public AppTheme(string name, Uri resourceAddress)
        {
            Name = name;
            Resources = new ResourceDictionary { Source = resourceAddress };
        }

        public string Name { get; private set; }
        public ResourceDictionary Resources { get; private set; }
    }
}
