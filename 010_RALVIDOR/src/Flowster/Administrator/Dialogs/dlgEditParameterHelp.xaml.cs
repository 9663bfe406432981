/*
 * Opens an editable box prefilled with a parameter's current help text; OK closes with a true
 * DialogResult and leaves the edited text in txt_Help without copying it anywhere else.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameterHelp.xaml
    /// </summary>
    public partial class dlgEditParameterHelp : MetroWindow
    {
        public dlgEditParameterHelp(string currentValue)
        {
            InitializeComponent();
            txt_Help.Text = currentValue;
            // Focus goes to the text box so typing starts there at once.
            txt_Help.Focus();
            Title = LMC.Phrase["Parameter help:"];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Txt_Help_Scroll(object sender, ScrollEventArgs e)
        {
        }
    }
}
