/*
 * Code-behind for a WPF page that builds its XAML-defined controls when constructed and passes
 * itself to the administrator theme manager in its load handler.
 */
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgService.xaml
    /// </summary>
    public partial class pgService : Page
    {
        public pgService()
        {
            InitializeComponent();
        }
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
