/*
 * Edits a PowerShell script for a variable in a dialog. The constructor fills the text box; OK
 * copies the box into editedScript and Cancel resets editedScript to the original. The caller
 * reads editedScript after the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.UserControls;
using MahApps.Metro.Controls;
using MessageBox = System.Windows.MessageBox;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgScriptJSVar.xaml
    /// </summary>
    public partial class dlgScriptJSVar : MetroWindow
    {
        public string editedScript = "";
        public string initScript = "";
        public dlgScriptJSVar(string script)
        {
            initScript = script;
            InitializeComponent();
            // editedScript starts as the original script, so closing the window without either
            // button leaves it unchanged.
            editedScript = initScript;

            txtSettingDescription.Text = initScript;
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            editedScript = txtSettingDescription.Text;



            DialogResult = true;
            Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            editedScript = initScript;

            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Applies the theme and replaces the captions with translated phrases.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            Title = LMC.Phrase["Edit Script"];
            lblFolderDescription.Content = LMC.Phrase["Script"] + ":";
            btnOk.Text = LMC.Phrase["OK"];
            lblCancelTXT.Text = LMC.Phrase["Cancel"];
        }

        /// <summary>
        /// Help button: shows a translated hint together with an example script.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Phrase["Please enter a powershell script to process your variable."] + Environment.NewLine + LMC.Phrase["Example script: 'echo $varName'"]);
        }
    }
}
