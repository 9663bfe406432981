/*
 * Dialog that lets the user pick an accent colour and decide whether it applies to the current
 * user or to the whole application. On load it themes and translates itself. It fills the combo
 * with the available accents, leaving out three names, and preselects the accent held in global
 * data. It also ticks the radio button that matches where a stored colour was found. Saving
 * applies the accent on the light base theme to the application and the main window, records it
 * globally, refreshes the main frames, and then stores it per user or as the tenant setting.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Brush = System.Windows.Media.Brush;
using LMC = RALVIDOR.Flowster.Administrator.Classes.LMC;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAppearance.xaml
    /// </summary>
    public partial class dlgAppearance : MetroWindow
    {
        public dlgAppearance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the title and captions from the phrase and word tables; the load handler calls it
        /// after theming.
        /// </summary>
        public void TranslateDialog()
        {
            this.Title = LMC.Phrase["Choose Appearance"];
            lblSelectLanguage.Content = LMC.Phrase["Accent Color:"];
            rbUser.Content = LMC.Phrase["For current user only"];
            rbTenant.Content = LMC.Phrase["For entire application"];
            btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // With no accent selected, nothing is applied and the dialog stays open.
            if (comboAccent.SelectedValue == null) return;

            var selectedAccent = ((AccentColorMenuData)comboAccent.SelectedValue).Name;

            // The combo's names come from this same Accents list, so First finds the match; it
            // would throw if no accent had that name.
            var accent = Classes.ThemeManagerModified.Accents.First(x => x.Name == selectedAccent);
            var theme = Classes.ThemeManagerModified.GetAppTheme("BaseLight");

            // Both the application and the main window are restyled, always with the fixed
            // BaseLight theme and only the accent varying.
            Classes.ThemeManagerModified.ChangeAppStyle(Application.Current, accent, theme);
            Classes.ThemeManagerModified.ChangeAppStyle(App.mainView, accent, theme);

            Classes.GlobalData.Instance.AccentName = selectedAccent;

            var div = App.mainView.frameMain; //refresh color on default page
            div.Refresh();

            div = App.mainView.frameWorkflows; //refresh color on WF Page
            div.Refresh();

            // If neither radio button is checked, the accent is applied for this session and
            // nothing is stored.
            if (rbUser.IsChecked == true)
            {
                //Save color to user profile
                Classes.ServiceInterface.AddOrUpdateUserColor(selectedAccent);
            }
            if (rbTenant.IsChecked == true)
            {
                //Remove user specific color and save tenant default color
                Classes.ServiceInterface.SetSettingValue(SETTING.tenantAccentColor, selectedAccent);

                Classes.ServiceInterface.DeleteUserColorSettings();
            }

            // Setting DialogResult closes a window shown with ShowDialog and returns true to the
            // caller.
            this.DialogResult = true;
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void loadInternalization(object sender, RoutedEventArgs e)
        {
            RALVIDOR.Flowster.Administrator.Classes.AdministratorThemeManager.ApplyTheme(this);
            TranslateDialog();

            //Accent colors
            var colors = Classes.ThemeManagerModified.Accents.Select(a => new AccentColorMenuData
            {
                Name = a.Name,
                ColorBrush = a.Resources["AccentColorBrush"] as Brush,
            }).Where(x => x.Name != "Yellow" && x.Name != "Magenta" && x.Name != "Pink").ToList();

            comboAccent.ItemsSource = colors;

            // If the current accent is not in the filtered list, for example one of the excluded
            // names, FirstOrDefault gives null, IndexOf returns -1, and SelectedIndex -1 leaves
            // the combo empty.
            var accentColor = colors.Where(x => x.Name.Equals(Classes.GlobalData.Instance.AccentName)).FirstOrDefault();
            var accentColorIndex = colors.IndexOf(accentColor);

            comboAccent.SelectedIndex = accentColorIndex;

            rbTenant.IsEnabled = true;

            var tenantAccent = Classes.ServiceInterface.GetSettingValue(SETTING.tenantAccentColor);
            // A stored user colour takes precedence over the tenant setting; when neither is
            // stored, both radio buttons stay unchecked.
            if (Classes.ServiceInterface.GetUserColor() != "")
            {
                //user color is applied
                rbUser.IsChecked = true;
            }
            else if (tenantAccent != "")
            {
                //Tenant accent color is applied
                rbTenant.IsChecked = true;
            }
        }
    }
}
