using System;
using System.Configuration;
using System.IO;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator
{
    /// <summary>
    /// The Administrator application: shows the main window, which pages and dialogs reach through
    /// mainView. The one argument the main window knows is "-enableSSL".
    /// </summary>
    public partial class App : Application
    {
        /// <summary>The main window, once started.</summary>
        internal static wndMain mainView;

        /// <summary>
        /// The administrator configuration file kept under ProgramData (the copy the support file
        /// collects); settings chosen at run time, such as the selected engine endpoint, go there.
        /// </summary>
        internal static ExeConfigurationFileMap AdministratorConfigurationFileMap = new ExeConfigurationFileMap
        {
            ExeConfigFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Flowster Solutions", "Flowster Studio", "Administrator", "Administrator.exe.config")
        };

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            mainView = new wndMain(e.Args.Length == 1 ? e.Args[0] : "");
            MainWindow = mainView;
            mainView.Show();
        }
    }
}
