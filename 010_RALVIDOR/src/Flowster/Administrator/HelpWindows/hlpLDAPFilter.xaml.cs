/*
 * Shows help on LDAP filter strings. The constructor sets a localized title, a syntax block with
 * an AND template and a nested AND/OR template, and three example filters that can be copied.
 * CopyHandler maps btnEx1, btnEx2 or btnEx3 to its matching text field and puts that text on the
 * clipboard, then shows a localized confirmation. The window closes through btn_ok and is themed
 * when loaded.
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
    /// This is for diplaying help about LDAP filter
    /// </summary>
    public partial class hlpLDAPFilter : MetroWindow
    {
        public hlpLDAPFilter()
        {
            InitializeComponent();

            this.Title = LMC.Word["syntax_of_ldap_filter_string", LMC.TranslateTypes.OnlyFirst];

            string example = LMC.Word["syntax_of_ldap_filter_string", LMC.TranslateTypes.OnlyFirst] + ":\n\n" + "(&(condition)..(condition))\n" + "(& (| (condition)(condition)) (condition))\n\n"
                + LMC.Word["examples_of_ldap_filter_string", LMC.TranslateTypes.UpperFirstLetters] + ":\n\n" + "(&(facility=Wandsworth)(facility=Putney))\n"
                + "(|(facility=Wall St.)(facility=Midtown)(facility=Jersey City))\n"
                + "(nodeid>=12345)\n";
            // The syntax heading here has no colon and uses OnlyFirst, while the examples heading
            // uses UpperFirstLetters; each part is separated by a single Environment.NewLine.
            txtExample.Text = LMC.Word["syntax_of_ldap_filter_string", LMC.TranslateTypes.OnlyFirst] + Environment.NewLine + "(&(condition)..(condition))" +
                Environment.NewLine + "(& (| (condition)(condition)) (condition))" + Environment.NewLine + LMC.Word["examples_of_ldap_filter_string", LMC.TranslateTypes.UpperFirstLetters];
            txtEx1.Text = "(&(facility=Wandsworth)(facility=Putney))";
            txtEx2.Text = "(|(facility=Wall St.)(facility=Midtown)(facility=Jersey City))";
            txtEx3.Text = "(nodeid>=12345)";
        }

        private void CopyHandler(object sender, RoutedEventArgs e)
        {
            // A sender that is not a Button makes this cast throw. Any button name other than the
            // three below copies nothing but still shows the message box.
            Button chyps = (Button)sender;
            if (chyps.Name == "btnEx1")
            {
                Clipboard.SetText(txtEx1.Text);
            }
            else if (chyps.Name == "btnEx2")
            {
                Clipboard.SetText(txtEx2.Text);
            }
            else if (chyps.Name == "btnEx3")
            {
                Clipboard.SetText(txtEx3.Text);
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
