/*
 * Edits a ServiceNow configuration record as JSON, either through form fields or by typing
 * straight into the JSON editor. GenerateJsonFromForm builds a JObject from the non-blank text
 * fields and the selected combo items, then overwrites the editor text; Field_Changed, Clear and
 * Generate call it. Save parses the editor text and stores it in ConfigurationData only when it is
 * a valid JSON object, then closes with DialogResult true. The quick-binding buttons open
 * QuickBindingPopup with QuickBindingValues, which the ModelItem constructor takes from the
 * activity's DropdownValues.
 */
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class ConfigurationFormDialog : Window
    {
        /// <summary>
        /// Set by LoadConfigurationData, and by Save only after the editor text parses; Cancel
        /// leaves it unchanged.
        /// </summary>
        public string ConfigurationData { get; set; }
        /// <summary>
        /// Starts as an empty list and is replaced only when the activity's DropdownValues is
        /// non-null; each QuickBindingPopup receives it.
        /// </summary>
        public List<QuickBindingValues> QuickBindingValues { get; set; }
        /// <summary>
        /// Stays null when the parameterless constructor is used alone; it is passed through to
        /// every QuickBindingPopup.
        /// </summary>
        public ModelItem ActivityModelItem { get; set; }

        public ConfigurationFormDialog()
        {
            // Must run first, because the next two calls read txt_JsonStatus and the form controls
            // it creates.
            InitializeComponent();
            QuickBindingValues = new List<QuickBindingValues>();
            UpdateJsonStatus("Ready", Brushes.Green);
            // Fills the editor from the default form state, so it starts with JSON for the initial
            // combo selections; with no selection and blank text this is "{}".
            GenerateJsonFromForm();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the empty list and the generated JSON exist
        /// before this body runs.
        /// </summary>
        public ConfigurationFormDialog(ModelItem activityModelItem) : this()
        {
            ActivityModelItem = activityModelItem;
            // The as-cast yields null for a null item or a value of another type, and the empty
            // list from the chained constructor is then kept.
            var ralvidorObj = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            if (ralvidorObj?.DropdownValues != null)
            {
                QuickBindingValues = ralvidorObj.DropdownValues;
            }
        }

        public void LoadConfigurationData(string data)
        {
            // Null or empty input is ignored, leaving the generated JSON and the "Ready" status;
            // whitespace-only text passes this check.
            if (!string.IsNullOrEmpty(data))
            {
                // The form fields are not filled from this text, so the next call to
                // GenerateJsonFromForm replaces it.
                txt_JsonEditor.Text = data;
                ConfigurationData = data;
                UpdateJsonStatus("Loaded", Brushes.Blue);
            }
        }

        private void UpdateJsonStatus(string status, Brush color)
        {
            txt_JsonStatus.Text = status;
            txt_JsonStatus.Foreground = color;
        }

        #region Event Handlers

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checked before parsing so that blank text gets a warning rather than a parse
                // error.
                if (string.IsNullOrWhiteSpace(txt_JsonEditor.Text))
                {
                    MessageBox.Show("Please enter configuration data.", "Validation Error",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // Throws for malformed text or a top-level value that is not an object, such as
                // "[1]", which lands in the catch and keeps the dialog open; the parsed value only
                // validates, and the raw text is what gets stored.
                var jsonData = JObject.Parse(txt_JsonEditor.Text);
                ConfigurationData = txt_JsonEditor.Text;
                UpdateJsonStatus("Valid", Brushes.Green);
                // Closes a dialog opened with ShowDialog and makes that call return true.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                UpdateJsonStatus("Invalid JSON", Brushes.Red);
                MessageBox.Show($"Invalid JSON: {ex.Message}", "Validation Error", 
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog without touching ConfigurationData.
            DialogResult = false;
        }

        private void Btn_QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            // The JSON editor itself is the popup's target control, not one of the form fields.
            var popup = new QuickBindingPopup(QuickBindingValues, txt_JsonEditor, ActivityModelItem);
            popup.ShowDialog();
        }

        private void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The finally block restores the button whatever happens in between.
                btn_RefreshSchema.IsEnabled = false;
                btn_RefreshSchema.Content = "Loading...";
                txt_Status.Text = "Loading schema from ServiceNow...";

                // Simulate schema loading for ServiceNow configuration fields
                var configFields = new[] { "name", "status", "category", "location", "assigned_to", "description", "serial_number", "asset_tag" };
                var mandatoryFields = new[] { "name" };

                // The counts come from the two arrays above, so this reads "Schema loaded - 8
                // configuration fields, 1 mandatory".
                txt_Status.Text = $"Schema loaded - {configFields.Length} configuration fields, {mandatoryFields.Length} mandatory";
                
                MessageBox.Show($"Configuration schema loaded.\n\nForm Fields: {configFields.Length}\nMandatory Fields: {mandatoryFields.Length} (name)\nAvailable Fields: {string.Join(", ", configFields)}\n\nNote: This form supports both form input and direct JSON editing.", 
                    "Schema Loaded", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                txt_Status.Text = "Schema load failed";
                MessageBox.Show($"Error loading schema: {ex.Message}", "Error", 
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                btn_RefreshSchema.IsEnabled = true;
                btn_RefreshSchema.Content = "Refresh Schema";
            }
        }

        private void Btn_FormatJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txt_JsonEditor.Text))
                {
                    MessageBox.Show("No JSON data to format.", "Format", 
                        MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // Uses the same object-only parse as Save, so a top-level array fails here too;
                // the indented text replaces the editor text.
                var jsonData = JObject.Parse(txt_JsonEditor.Text);
                txt_JsonEditor.Text = jsonData.ToString(Formatting.Indented);
                UpdateJsonStatus("Formatted", Brushes.Blue);
            }
            catch (Exception ex)
            {
                UpdateJsonStatus("Format Error", Brushes.Red);
                MessageBox.Show($"Cannot format JSON: {ex.Message}", "Format Error", 
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Btn_CopyJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(txt_JsonEditor.Text))
                {
                    // A failure while accessing the clipboard is caught below and shown in a
                    // message box.
                    Clipboard.SetText(txt_JsonEditor.Text);
                    UpdateJsonStatus("Copied", Brushes.Blue);
                    MessageBox.Show("JSON copied to clipboard!", "Copy", 
                        MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("No JSON data to copy.", "Copy", 
                        MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to copy JSON: {ex.Message}", "Copy Error", 
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Strips the prefix from the button name, so "btnQB_AssetTag" becomes "AssetTag" and
            // selects txtAssetTag. A sender that is not a Button, or an unmatched name, leaves
            // both targets null and nothing happens.
            var fieldType = button?.Name?.Replace("btnQB_", "");
            TextBox textBox = null;
            ComboBox comboBox = null;

            switch (fieldType)
            {
                case "Name": textBox = txtName; break;
                case "Status": comboBox = cmbStatus; break;
                case "Category": comboBox = cmbCategory; break;
                case "Location": textBox = txtLocation; break;
                case "AssignedTo": textBox = txtAssignedTo; break;
                case "Description": textBox = txtDescription; break;
                case "SerialNumber": textBox = txtSerialNumber; break;
                case "AssetTag": textBox = txtAssetTag; break;
            }

            if (textBox != null)
            {
                var popup = new QuickBindingPopup(QuickBindingValues, textBox, ActivityModelItem);
                popup.ShowDialog();
            }
            else if (comboBox != null)
            {
                // Dropdown fields get only this message; no popup is opened for them.
                MessageBox.Show("Quick Binding for dropdown fields is not supported in this version.", "Quick Binding", 
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void Field_Changed(object sender, TextChangedEventArgs e)
        {
            GenerateJsonFromForm();
        }

        private void Btn_ClearForm_Click(object sender, RoutedEventArgs e)
        {
            txtName.Text = "";
            // Index 0 selects the first item rather than clearing it, so status and category still
            // appear in the regenerated JSON.
            cmbStatus.SelectedIndex = 0;
            cmbCategory.SelectedIndex = 0;
            txtLocation.Text = "";
            txtAssignedTo.Text = "";
            txtDescription.Text = "";
            txtSerialNumber.Text = "";
            txtAssetTag.Text = "";
            // Rebuilds the editor text so that it matches the cleared fields.
            GenerateJsonFromForm();
            UpdateJsonStatus("Form Cleared", Brushes.Blue);
        }

        private void Btn_GenerateJson_Click(object sender, RoutedEventArgs e)
        {
            GenerateJsonFromForm();
            UpdateJsonStatus("Generated", Brushes.Green);
        }

        #endregion

        #region JSON Generation

        /// <summary>
        /// Rebuilds the object from scratch on each call and overwrites the editor, discarding
        /// manual JSON edits. Text values are stored untrimmed and only when not blank. For
        /// example, Name "Srv01" with every other field blank and no combo selection gives {
        /// "name": "Srv01" }.
        /// </summary>
        private void GenerateJsonFromForm()
        {
            try
            {
                var config = new JObject();

                // Optional text fields
                if (!string.IsNullOrWhiteSpace(txtName.Text))
                    config["name"] = txtName.Text;
                
                // Dropdown fields
                var selectedStatus = cmbStatus.SelectedItem as ComboBoxItem;
                // SelectedItem is null when nothing is selected, or becomes null after the cast
                // when it is not a ComboBoxItem; either way the key is left out. When present, the
                // value is the item's content converted to text.
                if (selectedStatus != null)
                    config["status"] = selectedStatus.Content.ToString();
                
                var selectedCategory = cmbCategory.SelectedItem as ComboBoxItem;
                if (selectedCategory != null)
                    config["category"] = selectedCategory.Content.ToString();
                
                // More optional text fields
                if (!string.IsNullOrWhiteSpace(txtLocation.Text))
                    config["location"] = txtLocation.Text;
                    
                if (!string.IsNullOrWhiteSpace(txtAssignedTo.Text))
                    config["assigned_to"] = txtAssignedTo.Text;
                    
                if (!string.IsNullOrWhiteSpace(txtDescription.Text))
                    config["description"] = txtDescription.Text;
                    
                if (!string.IsNullOrWhiteSpace(txtSerialNumber.Text))
                    config["serial_number"] = txtSerialNumber.Text;
                    
                if (!string.IsNullOrWhiteSpace(txtAssetTag.Text))
                    config["asset_tag"] = txtAssetTag.Text;

                txt_JsonEditor.Text = config.ToString(Formatting.Indented);
            }
            catch (Exception)
            {
                // Only the status changes here; the editor keeps its previous text.
                UpdateJsonStatus("Generation Error", Brushes.Red);
            }
        }

        #endregion
    }
}
