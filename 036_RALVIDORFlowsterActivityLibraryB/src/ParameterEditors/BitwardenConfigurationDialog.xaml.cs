/*
 * Edits a vault item configuration in a WPF dialog. The hosting editor assigns ConfigurationJson,
 * and when the window loads that string is passed through Decrypt.TripleDES, deserialized into a
 * BitwardenConfiguration and spread over the login, card, identity and attachment controls. The
 * item type combo box shows only the tab that matches the chosen type. On OK, every field is
 * gathered back into a new configuration whatever the type, serialized, passed through
 * Encrypt.TripleDES with the same second argument and written to ConfigurationJson before
 * DialogResult is set. Quick binding buttons insert a ${Using:} placeholder into the field named
 * by their Tag.
 */
using System;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Bitwarden.ParameterEditors
{
    public partial class BitwardenConfigurationDialog : Window
    {
        /// <summary>
        /// Backs the attachments grid. Because it is an ObservableCollection, adds and removes
        /// appear in the grid without rebinding, and OkButton_Click copies it into the saved
        /// configuration.
        /// </summary>
        private ObservableCollection<BitwardenAttachmentConfig> _attachments;
        private ModelItem _activityModelItem;
        private RALVIDORActivityBase _ralvidorBase;

        /// <summary>
        /// Carries the transformed text both ways. LoadConfiguration reads it when the window
        /// loads, and OkButton_Click replaces it only after a successful save, so a cancelled or
        /// failed save leaves the caller's value untouched.
        /// </summary>
        public string ConfigurationJson { get; set; }

        public BitwardenConfigurationDialog(ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            InitializeComponent();

            _attachments = new ObservableCollection<BitwardenAttachmentConfig>();
            AttachmentsDataGrid.ItemsSource = _attachments;

            // Subscribed after InitializeComponent has created the controls. When the loaded index
            // differs from the current selection, setting SelectedIndex in LoadConfiguration
            // raises this handler, and that is how the saved type's tab becomes visible.
            ItemTypeCombo.SelectionChanged += ItemTypeCombo_SelectionChanged;

            // The editor sets ConfigurationJson after construction: load it when the window opens.
            Loaded += delegate { LoadConfiguration(); };
        }

        /// <summary>
        /// Reads the item type from the selected item's Tag rather than from its index, so the Tag
        /// must hold an integer string or int.Parse throws. A Tag of 3 shows CardTab and collapses
        /// LoginTab and IdentityTab. A Tag of 2 collapses all three tabs.
        /// </summary>
        private void ItemTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ItemTypeCombo.SelectedItem is ComboBoxItem selectedItem)
            {
                int itemType = int.Parse(selectedItem.Tag.ToString());
                LoginTab.Visibility = itemType == 1 ? Visibility.Visible : Visibility.Collapsed;
                CardTab.Visibility = itemType == 3 ? Visibility.Visible : Visibility.Collapsed;
                IdentityTab.Visibility = itemType == 4 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Does nothing when ConfigurationJson is null or empty, which leaves the XAML defaults in
        /// place. A failure in decryption, deserialization or assignment shows a message box, and
        /// any controls set before the failure keep their new values.
        /// </summary>
        private void LoadConfiguration()
        {
            if (!string.IsNullOrEmpty(ConfigurationJson))
            {
                try
                {
                    var config = JsonConvert.DeserializeObject<BitwardenConfiguration>(Decrypt.TripleDES(ConfigurationJson, Globals.GetString(Globals.lsb)));
                    
                    // Maps the item type to a combo position by subtracting one: type 1 selects
                    // index 0 and type 4 selects index 3. This requires the combo to list one
                    // entry per type, in numeric order starting at 1.
                    ItemTypeCombo.SelectedIndex = config.ItemType - 1;
                    // Null values become empty strings, so no text box or password box is given
                    // null.
                    NameTextBox.Text = config.Name ?? "";
                    NotesTextBox.Text = config.Notes ?? "";
                    FolderIdTextBox.Text = config.FolderId ?? "";
                    OrganizationIdTextBox.Text = config.OrganizationId ?? "";
                    FavoriteCheckBox.IsChecked = config.Favorite;
                    
                    UsernameTextBox.Text = config.Username ?? "";
                    LoginPasswordBox.Password = config.LoginPassword ?? "";
                    TotpTextBox.Text = config.Totp ?? "";
                    // Shows URIs one per line. OkButton_Click splits on the same newline character
                    // to rebuild the list.
                    UrisTextBox.Text = config.Uris != null ? string.Join("\n", config.Uris) : "";
                    
                    CardholderNameTextBox.Text = config.CardholderName ?? "";
                    CardNumberTextBox.Text = config.CardNumber ?? "";
                    CardBrandTextBox.Text = config.CardBrand ?? "";
                    ExpMonthTextBox.Text = config.ExpMonth ?? "";
                    ExpYearTextBox.Text = config.ExpYear ?? "";
                    CardCodeBox.Password = config.CardCode ?? "";
                    
                    TitleTextBox.Text = config.Title ?? "";
                    FirstNameTextBox.Text = config.FirstName ?? "";
                    MiddleNameTextBox.Text = config.MiddleName ?? "";
                    LastNameTextBox.Text = config.LastName ?? "";
                    CompanyTextBox.Text = config.Company ?? "";
                    IdentityEmailTextBox.Text = config.IdentityEmail ?? "";
                    PhoneTextBox.Text = config.Phone ?? "";
                    IdentityUsernameTextBox.Text = config.IdentityUsername ?? "";
                    Address1TextBox.Text = config.Address1 ?? "";
                    Address2TextBox.Text = config.Address2 ?? "";
                    CityTextBox.Text = config.City ?? "";
                    StateTextBox.Text = config.State ?? "";
                    PostalCodeTextBox.Text = config.PostalCode ?? "";
                    CountryTextBox.Text = config.Country ?? "";
                    SsnTextBox.Text = config.Ssn ?? "";
                    PassportNumberTextBox.Text = config.PassportNumber ?? "";
                    LicenseNumberTextBox.Text = config.LicenseNumber ?? "";
                    
                    // Appends to the collection created in the constructor, so the grid shows the
                    // loaded attachments without rebinding.
                    if (config.Attachments != null)
                    {
                        foreach (var att in config.Attachments)
                        {
                            _attachments.Add(att);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error loading configuration: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Collects the values of every tab, including hidden ones, so fields that belong to other
        /// item types are saved as well.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Throws when nothing is selected, because the as-cast yields null and .Tag is
                // then read on null. It also throws when the Tag is not an integer. In both cases
                // the catch below reports the error and the dialog stays open.
                int itemType = int.Parse((ItemTypeCombo.SelectedItem as ComboBoxItem).Tag.ToString());
                
                // Whitespace-only folder and organization IDs are stored as null, while the other
                // text fields keep their empty strings. For URIs, the text "a\n\nb" becomes the
                // list [a, b], and text that is only whitespace becomes null.
                var config = new BitwardenConfiguration
                {
                    ItemType = itemType,
                    Name = NameTextBox.Text,
                    Notes = NotesTextBox.Text,
                    FolderId = string.IsNullOrWhiteSpace(FolderIdTextBox.Text) ? null : FolderIdTextBox.Text,
                    OrganizationId = string.IsNullOrWhiteSpace(OrganizationIdTextBox.Text) ? null : OrganizationIdTextBox.Text,
                    Favorite = FavoriteCheckBox.IsChecked ?? false,
                    
                    Username = UsernameTextBox.Text,
                    LoginPassword = LoginPasswordBox.Password,
                    Totp = TotpTextBox.Text,
                    Uris = string.IsNullOrWhiteSpace(UrisTextBox.Text) ? null : UrisTextBox.Text.Split('\n').Where(u => !string.IsNullOrWhiteSpace(u)).ToList(),
                    
                    CardholderName = CardholderNameTextBox.Text,
                    CardNumber = CardNumberTextBox.Text,
                    CardBrand = CardBrandTextBox.Text,
                    ExpMonth = ExpMonthTextBox.Text,
                    ExpYear = ExpYearTextBox.Text,
                    CardCode = CardCodeBox.Password,
                    
                    Title = TitleTextBox.Text,
                    FirstName = FirstNameTextBox.Text,
                    MiddleName = MiddleNameTextBox.Text,
                    LastName = LastNameTextBox.Text,
                    Company = CompanyTextBox.Text,
                    IdentityEmail = IdentityEmailTextBox.Text,
                    Phone = PhoneTextBox.Text,
                    IdentityUsername = IdentityUsernameTextBox.Text,
                    Address1 = Address1TextBox.Text,
                    Address2 = Address2TextBox.Text,
                    City = CityTextBox.Text,
                    State = StateTextBox.Text,
                    PostalCode = PostalCodeTextBox.Text,
                    Country = CountryTextBox.Text,
                    Ssn = SsnTextBox.Text,
                    PassportNumber = PassportNumberTextBox.Text,
                    LicenseNumber = LicenseNumberTextBox.Text,
                    
                    Attachments = _attachments.ToList()
                };

                // The indentation applies to the JSON before it is transformed, so it affects only
                // the plaintext form.
                string json = JsonConvert.SerializeObject(config, Formatting.Indented);
                ConfigurationJson = Encrypt.TripleDES(json, Globals.GetString(Globals.lsb));

                // The caller can read ConfigurationJson once ShowDialog returns true.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving configuration: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Leaves ConfigurationJson as the caller assigned it.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void AddAttachment_Click(object sender, RoutedEventArgs e)
        {
            // Adds a blank row, which the user then fills in through the grid and
            // BrowseFile_Click.
            _attachments.Add(new BitwardenAttachmentConfig());
        }

        /// <summary>
        /// Removes only the grid's current selection. Nothing happens when no attachment row is
        /// selected.
        /// </summary>
        private void RemoveAttachment_Click(object sender, RoutedEventArgs e)
        {
            if (AttachmentsDataGrid.SelectedItem is BitwardenAttachmentConfig att)
            {
                _attachments.Remove(att);
            }
        }

        /// <summary>
        /// Each row's browse button carries its attachment in Tag. The chosen full path and its
        /// bare file name are written to that same entry.
        /// </summary>
        private void BrowseFile_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var att = button?.Tag as BitwardenAttachmentConfig;
            if (att != null)
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "Select File to Attach";
                openFileDialog.Filter = "All Files (*.*)|*.*";

                if (openFileDialog.ShowDialog() == true)
                {
                    att.FilePath = openFileDialog.FileName;
                    att.FileName = System.IO.Path.GetFileName(openFileDialog.FileName);
                    // Redraws the rows so the new path and name appear, even if the attachment
                    // class raises no change notification.
                    AttachmentsDataGrid.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// The button's Tag names the target field. An empty Tag returns early. An unknown Tag
        /// matches no case, so both targets stay null and nothing is inserted.
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            string tag = button?.Tag?.ToString();

            if (string.IsNullOrEmpty(tag))
            {
                return;
            }

            TextBox targetTextBox = null;
            PasswordBox targetPasswordBox = null;

            switch (tag)
            {
                case "Name": targetTextBox = NameTextBox; break;
                case "Notes": targetTextBox = NotesTextBox; break;
                case "FolderId": targetTextBox = FolderIdTextBox; break;
                case "OrganizationId": targetTextBox = OrganizationIdTextBox; break;
                case "Username": targetTextBox = UsernameTextBox; break;
                case "LoginPassword": targetPasswordBox = LoginPasswordBox; break;
                case "Totp": targetTextBox = TotpTextBox; break;
                case "Uris": targetTextBox = UrisTextBox; break;
                case "CardholderName": targetTextBox = CardholderNameTextBox; break;
                case "CardNumber": targetTextBox = CardNumberTextBox; break;
                case "CardBrand": targetTextBox = CardBrandTextBox; break;
                case "ExpMonth": targetTextBox = ExpMonthTextBox; break;
                case "ExpYear": targetTextBox = ExpYearTextBox; break;
                case "CardCode": targetPasswordBox = CardCodeBox; break;
                case "Title": targetTextBox = TitleTextBox; break;
                case "FirstName": targetTextBox = FirstNameTextBox; break;
                case "MiddleName": targetTextBox = MiddleNameTextBox; break;
                case "LastName": targetTextBox = LastNameTextBox; break;
                case "Company": targetTextBox = CompanyTextBox; break;
                case "IdentityEmail": targetTextBox = IdentityEmailTextBox; break;
                case "Phone": targetTextBox = PhoneTextBox; break;
                case "IdentityUsername": targetTextBox = IdentityUsernameTextBox; break;
                case "Address1": targetTextBox = Address1TextBox; break;
                case "Address2": targetTextBox = Address2TextBox; break;
                case "City": targetTextBox = CityTextBox; break;
                case "State": targetTextBox = StateTextBox; break;
                case "PostalCode": targetTextBox = PostalCodeTextBox; break;
                case "Country": targetTextBox = CountryTextBox; break;
                case "Ssn": targetTextBox = SsnTextBox; break;
                case "PassportNumber": targetTextBox = PassportNumberTextBox; break;
                case "LicenseNumber": targetTextBox = LicenseNumberTextBox; break;
            }

            try
            {
                if (targetTextBox != null)
                {
                    InsertBasicUsingSyntax(targetTextBox);
                }
                else if (targetPasswordBox != null)
                {
                    InsertBasicUsingSyntax(targetPasswordBox);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Inserts the placeholder at the caret and then places the caret between the colon and the
        /// closing brace. For example, with the caret at 0 in empty text, 0 + 9 - 1 puts the caret
        /// at 8, just before "}".
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            string textToInsert = "${Using:}";
            if (targetTextBox != null)
            {
                int insertIndex = targetTextBox.CaretIndex;
                targetTextBox.Text = targetTextBox.Text.Insert(insertIndex, textToInsert);
                targetTextBox.CaretIndex = insertIndex + textToInsert.Length - 1;
                targetTextBox.Focus();
            }
        }

        /// <summary>
        /// A PasswordBox exposes no caret index to insert at, so the placeholder replaces the whole
        /// password instead of being inserted into it.
        /// </summary>
        private void InsertBasicUsingSyntax(PasswordBox targetPasswordBox)
        {
            string textToInsert = "${Using:}";
            if (targetPasswordBox != null)
            {
                targetPasswordBox.Password = textToInsert;
                targetPasswordBox.Focus();
            }
        }
    }
}
