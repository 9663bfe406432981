/*
 * Lets the user choose the interface language, offering Auto followed by each language LMC
 * reports. On load, the current setting is read from ServiceInterface and preselected. On OK, the
 * choice is written to language.txt under the user's roaming application data folder and then
 * passed to ServiceInterface.SetLanguageType. Setting DialogResult closes the window when it was
 * opened with ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.DirectoryServices;
using MahApps.Metro.Controls;
using System.IO;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgInternalization.xaml
    /// </summary>
    public partial class dlgInternalization : MetroWindow
    {
        public string LanguageType
        {
            get
            {
                // Concatenating with an empty string turns a null selection into an empty string
                // instead of throwing.
                return "" + this.comboLanguage.SelectedItem;
            }
        }
        public dlgInternalization()
        {
            InitializeComponent();
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {

            string fP = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");
            try
            {
                // Find/create the directory = fP
                if (!Directory.Exists(fP))
                    Directory.CreateDirectory(fP);
                // Write the language file - replace if exists
                using (StreamWriter sw = new StreamWriter(System.IO.Path.Combine(fP, "language.txt"), false))
                {
                    sw.Write("" + this.comboLanguage.SelectedItem);
                    sw.Close();
                }
            }
            catch { }

            // Errors writing the file are swallowed by the empty catch above, so the service is
            // still updated when the local file could not be written.
            ServiceInterface.SetLanguageType("" + this.comboLanguage.SelectedItem);

            DialogResult = true;
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void loadInternalization(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            List<string> sL = new List<string>();
            sL.Add("Auto");
            sL.AddRange(LMC.LanguageTypesAvailable.ToArray());

            this.comboLanguage.ItemsSource = sL;
            // Auto is selected first so the box keeps a value if reading the stored setting
            // throws.
            this.comboLanguage.SelectedValue = "Auto";
            try
            {
                this.comboLanguage.SelectedValue = ServiceInterface.GetLanguageType();
            }
            catch { }


            this.lblSelectLanguage.Content = LMC.Word["select_language", LMC.TranslateTypes.UpperFirstLetters];

            this.Title = LMC.Word["language", LMC.TranslateTypes.UpperFirstLetters];
            this.btnClntCancel.Content = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }
    }
}
