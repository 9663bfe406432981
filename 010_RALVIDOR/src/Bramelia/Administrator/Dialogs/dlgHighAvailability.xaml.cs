/*
 * Lets the administrator turn high availability on or off through a two-entry combo box, stored as
 * one service setting. On load a non-empty setting selects index 1 and an empty one index 0. On
 * OK, index 1 saves the contents of DNS.txt from the roaming application data folder and index 0
 * saves an empty string.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;


namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgHighAvailability.xaml
    /// </summary>
    public partial class dlgHighAvailability
    {
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // Empty means off, so if DNS.txt is missing, saving with index 1 stores "" and the
            // dialog reopens at index 0.
            if (!string.IsNullOrEmpty(ServiceInterface.GetSettingValue(SETTING.HighAvailability)))
                comboHA.SelectedIndex = 1;
            else
                comboHA.SelectedIndex = 0;
        }

        public dlgHighAvailability()
        {
            InitializeComponent();
            // Default shown until Window_Loaded reads the stored setting.
            comboHA.SelectedIndex = 0;
        }

        /// <summary>
        /// Read from FlowsterSolutions\DNS.txt under the roaming application data folder. Returns
        /// "" when the file does not exist.
        /// </summary>
        public String DNSRecord {
            get {
                string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions", "DNS.txt");

                string ret = "";
                if (System.IO.File.Exists(file))
                    ret = System.IO.File.ReadAllText(file);
                                 
                return ret;
            }            
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from the service is swallowed and the dialog still closes with true.
            try {
                if (comboHA.SelectedIndex == 1)
                    ServiceInterface.SetSettingValue(SETTING.HighAvailability, DNSRecord);
                else
                    ServiceInterface.SetSettingValue(SETTING.HighAvailability, string.Empty);
            }
            catch{}
            
            DialogResult = true;
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog.
            DialogResult = false;
            
        }

        private void comboHA_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

    }
}
