/*
 * Edits one attribute of a global variable in a dialog. The constructor fills the controls from
 * the passed VariableAttribute according to the mode. The user then picks text, password or
 * binary, and the OK handler validates the name, writes the fields back onto that same object and
 * sends it to the service. The object is changed in place before the service call, so the caller
 * sees the new name, description, type and value whatever the call returns. The three radio
 * Checked handlers share one rule that shows only the controls for the checked type. Password
 * values are stored TripleDES-encrypted with a key fetched through ServiceInterface and decrypted
 * for display.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgGVAttribute.xaml
    /// </summary>
    public partial class dlgGVAttribute
    {
        /// <summary>
        /// The attribute being edited and also the object the OK handler mutates and saves; its
        /// ID_GV_Variable selects the owning variable for both the duplicate check and
        /// AddGVAttributes.
        /// </summary>
        private VariableAttribute attribute { get; set; }
        /// <summary>
        /// Chooses add or edit mode, which decides the title, whether fields are prefilled, whether
        /// duplicate names are rejected and which service call saves.
        /// </summary>
        private bool isNew = true;

        public dlgGVAttribute(VariableAttribute attribute, bool isNew)
        {
            this.attribute = attribute;
            this.isNew = isNew;

            InitializeComponent();

            AttributeName.Content = LMC.Word["attribute_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            AttributeType.Content = LMC.Word["attribute_type", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblAttributeValue.Content = LMC.Word["attribute_value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblAttributeDescr.Content = LMC.Word["attribute_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            rbText.Content = LMC.Word["text", LMC.TranslateTypes.UpperFirstLetters];
            rbPwd.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters];
            rbBinary.Content = LMC.Phrase["Binary"];
            btnCancel.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];

            txtAttributeName.Focus();

            if (isNew)
            {
                Title = LMC.Word["add_attribute", LMC.TranslateTypes.UpperFirstLetters];
            }
            else
            {
                Title = LMC.Word["edit_attribute", LMC.TranslateTypes.UpperFirstLetters];

                txtAttributeName.Text = attribute.Name;
                txtAttributeDescription.Text = attribute.Description;

                // The type strings "binary" and "password" each get their own control; any other
                // value, null included, is shown as plain text.
                if (attribute.Type == "binary")
                {
                    rbBinary.IsChecked = true;
                    txtBinaryValue.Text = attribute.Value;
                }
                else if (attribute.Type == "password")
                {
                    rbPwd.IsChecked = true;
                    try
                    {
                        // Decrypts with the same service-supplied key the OK handler uses to
                        // encrypt; if decryption throws, the stored string is shown unchanged.
                        pwdAttributeValue.Password = Decrypt.TripleDES(attribute.Value, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    }
                    catch
                    {
                        pwdAttributeValue.Password = attribute.Value;
                    }
                }
                else
                {
                    rbText.IsChecked = true;
                    txtAttributeValue.Text = attribute.Value;
                }
            }
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // Rejects empty names and names CodeDom does not accept as identifiers, e.g. "my
            // value" or "1st"; this runs on top of the pattern in Save_CanExecute.
            if (txtAttributeName.Text == "" || !CodeGenerator.IsValidLanguageIndependentIdentifier(txtAttributeName.Text))
            {
                MessageBox.Show(LMC.Word["MG324", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            // Only new attributes are checked against the names already stored for the same
            // variable, fetched from the service; the comparison is case-sensitive, so "Port" and
            // "port" do not clash.
            if (isNew && ServiceInterface.GetGVAttributes(attribute.ID_GV_Variable).Any(x => x.Name == txtAttributeName.Text))
            {
                MessageBox.Show(LMC.Word["MG323", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            attribute.Description = txtAttributeDescription.Text;
            attribute.Name = txtAttributeName.Text;

            // Each radio block overwrites val and Type; with none checked, val stays empty and
            // Type keeps its previous value.
            string val = "";
            if (rbText.IsChecked == true)
            {
                val = txtAttributeValue.Text;
                attribute.Type = "text";
            }

            if (rbPwd.IsChecked == true)
            {
                // Encrypts before saving so only the ciphertext is sent to the service.
                val = Encrypt.TripleDES(pwdAttributeValue.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                attribute.Type = "password";
            }
            if (rbBinary.IsChecked == true)
            {
                if (txtBinaryValue.Text == "")
                {
                    MessageBox.Show(LMC.Phrase["Please select a file first!"]);
                    return;
                }
                else
                {
                    // The binary value is the whole file read as text from the chosen path; a
                    // missing or unreadable file throws here.
                    val = File.ReadAllText(txtBinaryValue.Text);
                    attribute.Type = "binary";
                }
            }

            attribute.Value = val;
            bool ok = false;
            if (isNew)
            {
                ok = ServiceInterface.AddGVAttributes(new List<VariableAttribute> { attribute }, attribute.ID_GV_Variable);
            }
            else
            {
                ok = ServiceInterface.EditGVAttribute(attribute);
            }

            // Mirrors the service result, so a false return closes the dialog with DialogResult
            // false.
            DialogResult = ok;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        /// <summary>
        /// Pushes the text box value to its binding source when focus leaves the box.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((Control)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();

        }

        /// <summary>
        /// Enables the save command only when the name is an ASCII letter, underscore or a letter
        /// in U+00C0–U+017F followed by any of those or digits; e.g. "_count1" and "Größe" pass,
        /// "1abc" and "a-b" fail.
        /// </summary>
        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;

            if (string.IsNullOrEmpty(txtAttributeName.Text) || !System.Text.RegularExpressions.Regex.IsMatch(txtAttributeName.Text, @"^([\u00C0-\u017F_a-zA-Z][\u00C0-\u017F_a-zA-Z0-9]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                return;

            e.CanExecute = true;
        }

        /// <summary>
        /// All three Checked handlers apply the same mapping: text shows txtAttributeValue,
        /// password shows pwdAttributeValue, binary shows txtBinaryValue with btnBrowse, and the
        /// rest are hidden.
        /// </summary>
        private void rbBinary_Checked(object sender, RoutedEventArgs e)
        {
            if (rbText.IsChecked == true)
            {
                pwdAttributeValue.Visibility = Visibility.Hidden;
                txtAttributeValue.Visibility = Visibility.Visible;
                txtBinaryValue.Visibility = Visibility.Hidden;
                btnBrowse.Visibility = Visibility.Hidden;
            }

            if (rbPwd.IsChecked == true)
            {
                pwdAttributeValue.Visibility = Visibility.Visible;
                txtAttributeValue.Visibility = Visibility.Hidden;
                txtBinaryValue.Visibility = Visibility.Hidden;
                btnBrowse.Visibility = Visibility.Hidden;
            }

            if ((object)rbBinary != null && rbBinary.IsChecked == true)
            {
                pwdAttributeValue.Visibility = Visibility.Hidden;
                txtAttributeValue.Visibility = Visibility.Hidden;
                txtBinaryValue.Visibility = Visibility.Visible;
                btnBrowse.Visibility = Visibility.Visible;
            }

        }
        private void rbPwd_Checked(object sender, RoutedEventArgs e)
        {
            if (rbText.IsChecked == true)
            {
                pwdAttributeValue.Visibility = Visibility.Hidden;
                txtAttributeValue.Visibility = Visibility.Visible;
                txtBinaryValue.Visibility = Visibility.Hidden;
                btnBrowse.Visibility = Visibility.Hidden;
            }

            if (rbPwd.IsChecked == true)
            {
                pwdAttributeValue.Visibility = Visibility.Visible;
                txtAttributeValue.Visibility = Visibility.Hidden;
                txtBinaryValue.Visibility = Visibility.Hidden;
                btnBrowse.Visibility = Visibility.Hidden;
            }
            if ((object)rbBinary != null && rbBinary.IsChecked == true)
            {
                pwdAttributeValue.Visibility = Visibility.Hidden;
                txtAttributeValue.Visibility = Visibility.Hidden;
                txtBinaryValue.Visibility = Visibility.Visible;
                btnBrowse.Visibility = Visibility.Visible;
            }
        }
        private void rbText_Checked(object sender, RoutedEventArgs e)
        {
            // The null checks keep the handler from touching controls whose fields are not yet
            // assigned, as can happen while InitializeComponent is still loading the window.
            if (rbText.IsChecked == true && (object)pwdAttributeValue != null)
            {
                pwdAttributeValue.Visibility = Visibility.Hidden;
                txtAttributeValue.Visibility = Visibility.Visible;
                txtBinaryValue.Visibility = Visibility.Hidden;
                btnBrowse.Visibility = Visibility.Hidden;
            }

            if ((object)rbPwd != null && rbPwd.IsChecked == true && (object)pwdAttributeValue != null)
            {
                pwdAttributeValue.Visibility = Visibility.Visible;
                txtAttributeValue.Visibility = Visibility.Hidden;
                txtBinaryValue.Visibility = Visibility.Hidden;
                btnBrowse.Visibility = Visibility.Hidden;
            }
            if ((object)rbBinary != null && rbBinary.IsChecked == true)
            {
                pwdAttributeValue.Visibility = Visibility.Hidden;
                txtAttributeValue.Visibility = Visibility.Hidden;
                txtBinaryValue.Visibility = Visibility.Visible;
                btnBrowse.Visibility = Visibility.Visible;
            }
        }
    }
}
