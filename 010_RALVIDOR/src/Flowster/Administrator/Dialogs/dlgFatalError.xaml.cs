/*
 * Shows an error title and message, bound with the window as DataContext, and offers buttons that
 * close the window after recording Stop, Restart or Continue. The DialogResult declared here is a
 * FatalResult and hides Window's bool? DialogResult, so the caller must read it through a
 * dlgFatalError reference.
 */
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgFatalError : MetroWindow
    {
        public string TitleWin { get; set; }
        public string Error { get; set; }       
        public FatalResult DialogResult { get; set; }

        public dlgFatalError()
        {
            InitializeComponent();
            // Bindings in the XAML resolve TitleWin and Error against this window itself.
            DataContext = this;
            TitleWin = LMC.Word["administrator_error", LMC.TranslateTypes.UpperFirstLetters] ;
            btnContinue.Content = LMC.Word["continue", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);
        }

        private void Button_Click_Stop(object sender, RoutedEventArgs e)
        {
            DialogResult = FatalResult.Stop;
            Close();
        }

        private void Button_Click_Restart(object sender, RoutedEventArgs e)
        {
            DialogResult = FatalResult.Restart;
            Close();
        }

        private void Button_Click_Continue(object sender, RoutedEventArgs e)
        {
            DialogResult = FatalResult.Continue;
            Close();
        }        

        /// <summary>
        /// Numeric values run from 0 for Stop to 2 for Continue.
        /// </summary>
        public enum FatalResult
        {
            Stop = 0,
            Restart = 1,
            Continue = 2
        }
    }
}
