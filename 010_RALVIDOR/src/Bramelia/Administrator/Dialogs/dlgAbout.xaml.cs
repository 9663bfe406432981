/*
 * About dialog that, once loaded, fills labels with the version, build number, build date, build
 * time and install date, the platform GUID and the engine version. It then builds a credits list
 * from the subfolders of a Credits directory beside the executing assembly. Each subfolder becomes
 * one CreditMember named after the folder, which takes its homepage and license text from files in
 * that folder. Hyperlinks in the dialog open their target through the shell.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Reflection;
using RALVIDOR.Flowster.Administrator.Classes;
using System.IO;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAbout.xaml
    /// </summary>
    public partial class dlgAbout : MetroWindow
    {
        /// <summary>
        /// Bound as the list view's source, it is filled in the Loaded handler without being
        /// cleared first, so entries build up across Loaded events.
        /// </summary>
        public List<CreditMember> credits = new List<CreditMember>();

        public dlgAbout()
        {
            InitializeComponent();
            this.Title = LMC.Word["about", LMC.TranslateTypes.UpperFirstLetters] + "...";
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // The build date comes from the assembly file's last write time, not from GlobalData,
            // and is formatted with the default date format in the invariant culture.
            DateTime _compiledDate = (new FileInfo(Assembly.GetExecutingAssembly().Location)).LastWriteTime;

            lblVersion.Content = "Version: " + GlobalData.Instance.Version;
            lblBuildNumber.Content = "Build Number: " + GlobalData.Instance.Version + "." + GlobalData.Instance.Build_Number;
            lblBuildDate.Content = "Build Date: " + _compiledDate.ToString(RALVIDOR.Helpers.Constants.DefaultDateFormat, System.Globalization.CultureInfo.InvariantCulture);
            lblBuildTime.Content = "Build Time: " + GlobalData.Instance.Build_Time;
            lblInstallDate.Content = "Install Date: " + ServiceInterface.GetSettingValue(AdministrationService.SETTING.InstallDate);
           
            //Get Platform GUID
            txtGuid.Text = new ConfigManagerValueSetting()["PlatformGuid"].ToString();

            // Get Engine version
            txtEngineVersion.Text = ServiceInterface.GetEngineVersion();
            txtEngineVersion.ToolTip = LMC.Phrase["Engine version mismatch can cause unexpected behaviour and errors."];

            //Credits
            DirectoryInfo d = new DirectoryInfo(System.IO.Path.Combine(new DirectoryInfo(System.IO.Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)).FullName, "Credits"));
            foreach (DirectoryInfo dInfo in d.GetDirectories())
            {
                CreditMember credit = new CreditMember();
                credit.Name = dInfo.Name;
                foreach (FileInfo infoFile in dInfo.GetFiles("*.*"))
                {
                    // Matching uses the full path, folder names included, and Homepage is checked
                    // before License; other files are skipped, and when several files match, the
                    // last one read wins.
                    if (infoFile.FullName.Contains("Homepage"))
                    {
                        credit.HomePage = File.ReadAllText(infoFile.FullName);
                    }
                    else if (infoFile.FullName.Contains("License"))
                    {
                        credit.LicenseContent = File.ReadAllText(infoFile.FullName);
                    }
                }
                credits.Add(credit);
            }

            myListView.ItemsSource = credits;
        }

        private void Hyperlink_Click(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled keeps the hyperlink from also navigating inside the
            // window.
            e.Handled = true;
        }
    }
}
