/*
 * Shows an About window with version, build number, platform GUID, build date and install date.
 * The constructor starts a background thread running LoadImagesAsync, then binds the window to
 * itself. That method sets the title through the dispatcher and fills the bindable string
 * properties, each of which raises PropertyChanged so the view updates as values arrive. The
 * install date comes from an awaited settings lookup and is left empty when none is stored.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using MahApps.Metro.Controls;
using System;
using RALVIDOR.Helpers;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    public partial class dlgAbout : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every About window shares one settings service instance.
        /// </summary>
        private readonly static Services.SettingsService _settingsService = new Services.SettingsService();

        private string _version = string.Empty;
        public string Version
        {
            get { return _version; }
            set { _version = value; OnPropertyChanged(nameof(Version)); }
        }

        private string _Build_Number = string.Empty;
        public string Build_Number
        {
            get { return _Build_Number; }
            set { _Build_Number = value; OnPropertyChanged(nameof(Build_Number)); }
        }

        private string _PlatformGuid = string.Empty;
        public string PlatformGuid
        {
            get { return _PlatformGuid; }
            set { _PlatformGuid = value; OnPropertyChanged(nameof(PlatformGuid)); }
        }

        private string _BuildDate = string.Empty;
        public string BuildDate
        {
            get { return _BuildDate; }
            set { _BuildDate = value; OnPropertyChanged(nameof(BuildDate)); }
        }

        private string _InstallDate = string.Empty;
        public string InstallDate
        {
            get { return _InstallDate; }
            set { _InstallDate = value; OnPropertyChanged(nameof(InstallDate)); }
        }

        #region PropertyChanged eventhandler

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion pty chged

        public dlgAbout()
        {
            // The thread runs only until the first await in LoadImagesAsync; a plain thread has no
            // synchronization context, so the rest continues on the thread pool.
            Thread t = new Thread(new ThreadStart(LoadImagesAsync));
            t.IsBackground = true;
            t.Start();

            // Set before InitializeComponent so the bindings resolve against this window from the
            // start.
            DataContext = this;

            InitializeComponent();
        }


        private async void LoadImagesAsync()
        {
            // The title is a window property and must be set on the UI thread, hence the
            // dispatcher call; the bound properties below are set directly from the worker.
            this.Dispatcher.Invoke((System.Windows.Forms.MethodInvoker)delegate
            {
                this.Title = LMC.Phrase["about"] + "...";
            });

            Version = "Version: " + GlobalData.Instance.Version;
            // Combines version and build, e.g. version "2.1" and build "37" give "2.1.37" after
            // the localized label.
            Build_Number = LMC.Phrase["build_number"] + ": " + GlobalData.Instance.Version + "." + GlobalData.Instance.Build_Number;

            var configManagerSetting = new ConfigManagerValueSetting();
            PlatformGuid = configManagerSetting["PlatformGuid"].ToString();

            // Taken from the executing assembly file's last write time, formatted with
            // Constants.DefaultDateFormat in the invariant culture.
            var buildDate = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);
            BuildDate = LMC.Phrase["build_date"] + ": " + buildDate.ToString(Constants.DefaultDateFormat, CultureInfo.InvariantCulture);

            var installDate = await _settingsService.GetSettingValue(SettingEnum.InstallDate);

            // When no install date is stored, the property keeps its initial empty string and
            // nothing is shown.
            if (installDate != null)
            {
                InstallDate = LMC.Phrase["install_date"] + ": " + installDate;
            }

        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.DesignerThemeManager.ApplyTheme(this);
        }
    }
}
