/*
 * A window shell that takes its content from its XAML, applies the administrator theme when loaded
 * and closes from its Close button.
 */
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Pages;
using MahApps.Metro.Controls;
using System.Windows;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgGroupsFrame.xaml
    /// </summary>
    public partial class dlgGroupsFrame : MetroWindow
    {
        public dlgGroupsFrame()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
