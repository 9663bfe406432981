/*
 * Shows a help window about grid columns; the OK handler closes it, and the administrator theme is
 * applied once the window has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro;
using MahApps.Metro.Controls;
using System.Windows.Resources;
using Microsoft.Win32;

namespace RALVIDOR.Flowster.Administrator.HelpWindows
{
    public partial class hlpGridColumns : MetroWindow
    {
        public hlpGridColumns()
        {
            InitializeComponent();
        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {

            RALVIDOR.Flowster.Administrator.Classes.AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
