/*
 * Carries the MahApps theme and accent chosen in a theme change.
 */
using MahApps.Metro;
using System;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class OnThemeChangedEventArgs : EventArgs
    {
        public AppTheme AppTheme { get; set; }
        public Accent Accent { get; set; }
    }
}
