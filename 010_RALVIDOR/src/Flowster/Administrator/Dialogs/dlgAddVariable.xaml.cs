/*
 * Lets the user define a variable in a given folder as plain text, a password or the contents of a
 * file, and stores it through the administration service. The constructor keeps the folder and
 * translates the captions. The three radio-button handlers show only the input that belongs to the
 * checked type, and Save_CanExecute enables saving only while the name fits an identifier pattern.
 * The OK handler checks the name again, fills the public var field, passes it with the folder's
 * admin groups to AddVariable, then writes the value as entered back into var, where a caller
 * holding the dialog can read it.
 */
using static RALVIDOR.Flowster.Administrator.Classes.LMC;
using System;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddVariable.xaml
    /// </summary>
    /// 

    public partial class dlgAddVariable : MetroWindow
    {
        /// <summary>
        /// Replaced by the constructor argument; its Name and AssignedAdminGroups are copied into
        /// the new variable.
        /// </summary>
        CFolder fld = new CFolder();
        /// <summary>
        /// After OK this holds the ID returned by the service and the unencrypted value.
        /// </summary>
        public CVariable var = new CVariable();

        public dlgAddVariable(CFolder folder)
        {
            fld = folder;
            InitializeComponent();


            this.Title = LMC.Word["add_variable", TranslateTypes.UpperFirstLetters];
            variableName.Content = LMC.Word["variable_name", TranslateTypes.UpperFirstLetters] + ":";
            variableType.Content = LMC.Word["variable_type", TranslateTypes.UpperFirstLetters] + ":";
            lblVariableValue.Content = LMC.Word["variable_value", TranslateTypes.UpperFirstLetters] + ":";
            lblVariableDescr.Content = LMC.Word["variable_description", TranslateTypes.UpperFirstLetters] + ":";
            rbText.Content = LMC.Word["text", TranslateTypes.UpperFirstLetters];
            rbPwd.Content = LMC.Word["password", TranslateTypes.UpperFirstLetters];
            rbBinary.Content = LMC.Phrase["Binary"];
            btnCancel.Text = LMC.Word["cancel", TranslateTypes.UpperFirstLetters];

            // Focus is set after InitializeComponent, since the name box only exists from that
            // point.
            txtSettingName.Focus();

        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // The name must be non-empty and a valid identifier by CodeGenerator's rules: "my_var"
            // passes, while "2var" or "my var" fails.
            if (txtSettingName.Text == "" || !CodeGenerator.IsValidLanguageIndependentIdentifier(txtSettingName.Text))
            {
                MessageBox.Show(LMC.Word["MG23", TranslateTypes.UpperFirstLetters], LMC.Word["error", TranslateTypes.UpperFirstLetters]);
                return;
            }

            // The lowercased name is checked against existing names on the service, and the
            // literal "loading..." is refused in any casing.
            if (ServiceInterface.CheckGVNameExists(txtSettingName.Text.ToLower()) || txtSettingName.Text.ToLower().Equals("loading..."))
            {
                MessageBox.Show(LMC.Word["MG24", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters]);
                return;
            }

            var.Description = txtSettingDescription.Text;
            var.Name = txtSettingName.Text;
            var.FolderName = fld.Name;

            // Keeps the value as the user entered it, so it can be put back into var after a
            // password has been sent encrypted.
            string orgVal = "";

            // The three type checks are separate ifs; if no button is checked, Value and Type keep
            // whatever var held before.
            if (rbText.IsChecked == true)
            {
                orgVal = txtSettingValue.Text;
                var.Value = txtSettingValue.Text;
                var.Type = "text";

            }

            if (rbPwd.IsChecked == true)
            {
                orgVal = pwdSettingValue.Password;
                // The password is encrypted with TripleDES, using the string the service returns
                // for GlobalData.Instance.lsb as the key, the same key used for script bodies.
                var.Value = Encrypt.TripleDES(pwdSettingValue.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                var.Type = "password";

            }

            if (rbBinary.IsChecked == true)
            {
                // Binary needs a file path; File.ReadAllText reads the whole file as text and
                // throws on a missing or unreadable path before anything is sent.
                if (txtBinaryValue.Text == "")
                {
                    MessageBox.Show(LMC.Phrase["Please select a file first!"]);
                    return;
                }
                orgVal = System.IO.File.ReadAllText(txtBinaryValue.Text);
                var.Value = System.IO.File.ReadAllText(txtBinaryValue.Text);
                var.Type = "binary";
            }

            // New group lists are created and filled with the folder's group IDs, so the variable
            // takes on the folder's admin groups; the object list stays empty.
            var.AssignedAdminGroups = new System.Collections.Generic.List<int>();
            var.AssignedAdminGroupsObj = new System.Collections.Generic.List<GroupContainer>();
            var.AssignedAdminGroups.AddRange(fld.AssignedAdminGroups);
            // The service's return value becomes the variable's ID.
            var.ID = ServiceInterface.AddVariable(var, fld.AssignedAdminGroups);
            // Puts the value as entered back in place of the encrypted one.
            var.Value = orgVal;
            this.DialogResult = true;
            this.Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        /// <summary>
        /// Shows the text box for Text, the password box for Password, and the path box with its
        /// Browse button for Binary. The null checks keep the handler from touching controls that
        /// have not been created yet, which can happen while InitializeComponent is still building
        /// the window.
        /// </summary>
        private void rbText_Checked(object sender, RoutedEventArgs e)
        {
            if (rbText.IsChecked == true && pwdSettingValue != null)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtSettingValue.Visibility = System.Windows.Visibility.Visible;
                txtBinaryValue.Visibility = System.Windows.Visibility.Hidden;
                btnBrowse.Visibility = System.Windows.Visibility.Hidden;
            }
            if (rbPwd != null && rbPwd.IsChecked == true && pwdSettingValue != null)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Visible;
                txtSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtBinaryValue.Visibility = System.Windows.Visibility.Hidden;
                btnBrowse.Visibility = System.Windows.Visibility.Hidden;
            }
            if (rbBinary != null && rbBinary.IsChecked == true)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtBinaryValue.Visibility = System.Windows.Visibility.Visible;
                btnBrowse.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Uses the same mapping from checked button to visible input as the Text handler.
        /// </summary>
        private void rbPwd_Checked(object sender, RoutedEventArgs e)
        {
            if (rbText.IsChecked == true)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtSettingValue.Visibility = System.Windows.Visibility.Visible;
                txtBinaryValue.Visibility = System.Windows.Visibility.Hidden;
                btnBrowse.Visibility = System.Windows.Visibility.Hidden;
            }
            if (rbPwd.IsChecked == true)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Visible;
                txtSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtBinaryValue.Visibility = System.Windows.Visibility.Hidden;
                btnBrowse.Visibility = System.Windows.Visibility.Hidden;
            }
            if (rbBinary != null && rbBinary.IsChecked == true)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtBinaryValue.Visibility = System.Windows.Visibility.Visible;
                btnBrowse.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Pushes the text box's Text binding to its source when focus leaves the box.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var binding = ((TextBox)sender).GetBindingExpression(TextBox.TextProperty);
            binding.UpdateSource();
        }

        /// <summary>
        /// Enables the save command only for a name that starts with a letter, an underscore or a
        /// character from À to ſ and continues with letters, digits or underscores, so "Über_1"
        /// passes while "1abc" and "" do not.
        /// </summary>
        private void Save_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;

            if (string.IsNullOrEmpty(txtSettingName.Text) || !Regex.IsMatch(txtSettingName.Text, @"^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase))
                return;

            e.CanExecute = true;
        }

        /// <summary>
        /// Uses the same mapping from checked button to visible input as the Text handler.
        /// </summary>
        private void rbBinary_Checked(object sender, RoutedEventArgs e)
        {
            if (rbText.IsChecked == true)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtSettingValue.Visibility = System.Windows.Visibility.Visible;
                txtBinaryValue.Visibility = System.Windows.Visibility.Hidden;
                btnBrowse.Visibility = System.Windows.Visibility.Hidden;
            }
            if (rbPwd.IsChecked == true)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Visible;
                txtSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtBinaryValue.Visibility = System.Windows.Visibility.Hidden;
                btnBrowse.Visibility = System.Windows.Visibility.Hidden;
            }
            if (rbBinary != null && rbBinary.IsChecked == true)
            {
                pwdSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtSettingValue.Visibility = System.Windows.Visibility.Hidden;
                txtBinaryValue.Visibility = System.Windows.Visibility.Visible;
                btnBrowse.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
