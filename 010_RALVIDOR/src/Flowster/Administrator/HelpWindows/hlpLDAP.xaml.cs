/*
 * Shows help on LDAP connection strings. The constructor fills the title, a syntax block and two
 * example fields, taking the headings from LMC.Word. Each example has a copy button. CopyHandler
 * uses the clicked button's name to choose which text goes on the clipboard, then shows a
 * localized confirmation. The window closes through btn_ok and gets the administrator theme once
 * it has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro;
using MahApps.Metro.Controls;
using System.Windows.Resources;
using Microsoft.Win32;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.HelpWindows
{
    /// <summary>
    /// This is for diplaying help about LDAP connection string
    /// </summary>
    public partial class hlpLDAP : MetroWindow
    {

        public hlpLDAP()
        {
            InitializeComponent();

            this.Title = LMC.Word["syntax_of_ldap_connection_strings", LMC.TranslateTypes.OnlyFirst];

            string example = LMC.Word["syntax_of_ldap_connection_strings", LMC.TranslateTypes.OnlyFirst] + ":\n\n" + "LDAP://host\n" + "LDAP://host:port\n" + "LDAP://host:port/root\n\n"
                + LMC.Word["examples_of_ldap_connection_string", LMC.TranslateTypes.OnlyFirst] + ":\n\n" + "LDAP://company.local/DC=company,DC=local\n"
                + "LDAP://adserver:389\n";
            // Joins, with Environment.NewLine, the localized syntax heading, the three URL forms
            // (host, host:port and host:port/root) and then the examples heading; the example
            // strings themselves go in the separate fields below.
            txtExample.Text = LMC.Word["syntax_of_ldap_connection_strings", LMC.TranslateTypes.OnlyFirst] + ":" + Environment.NewLine + Environment.NewLine + "LDAP://host" + Environment.NewLine + "LDAP://host:port" +
                Environment.NewLine + Environment.NewLine + "LDAP://host:port/root" + Environment.NewLine + LMC.Word["examples_of_ldap_connection_string", LMC.TranslateTypes.OnlyFirst];
            txtEx1.Text = "LDAP://company.local/DC=company,DC=local";
            txtEx2.Text = "LDAP://adserver:389";
        }

        private void CopyHandler(object sender, RoutedEventArgs e)
        {
            // The cast throws InvalidCastException if sender is not a Button. A button named
            // anything but btnEx1 or btnEx2 copies nothing, yet still reaches the confirmation
            // below.
            Button chyps = (Button)sender;
            if (chyps.Name == "btnEx1")
            {
                Clipboard.SetText(txtEx1.Text);
            }
            else if (chyps.Name == "btnEx2")
            {
                Clipboard.SetText(txtEx2.Text);
            }

            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {

            RALVIDOR.Flowster.Administrator.Classes.AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
