/*
 * Runs a WPF dialog that edits a ServiceNow asset record as eight form fields and hands the result
 * back as one compact JSON string in AssetData. Each text change rebuilds an indented JSON preview
 * and copies it into an editable JSON box. The user may instead hand-edit that box, check it, or
 * load it back into the form. The shared _isUpdatingFromJson flag stops the form and the JSON box
 * from overwriting each other during such a load. On OK, edited JSON takes priority over the form;
 * otherwise the form values are serialized.
 */
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.Model;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class AssetFormDialog : Window
    {
        /// <summary>
        /// Compact JSON result, set only by OK_Click; it is also read by LoadAssetData to fill the
        /// form.
        /// </summary>
        public string AssetData { get; set; } = "";
        
        /// <summary>
        /// Stays empty until a schema refresh, so ValidateRequiredFields reports nothing before
        /// then.
        /// </summary>
        private List<string> _requiredFields = new List<string>();
        /// <summary>
        /// Only used for the counts and list shown after a schema refresh.
        /// </summary>
        private List<string> _availableFields = new List<string>();
        private ModelItem _activityModelItem;
        private RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// True only during LoadFromJson_Click, so that setting each text box neither rebuilds the
        /// preview per field nor overwrites the JSON editor being read.
        /// </summary>
        private bool _isUpdatingFromJson = false;

        public AssetFormDialog(ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            // Null when no model item is given or its value is not a RALVIDORActivityBase. Quick
            // binding then falls back to inserting a placeholder.
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            
            // Controls must exist before LoadAssetData and UpdateJsonPreview touch them, so this
            // comes first.
            InitializeComponent();
            LoadAssetData();
            // Fills both the preview and the JSON editor with the starting form state, which lets
            // OK_Click see an untouched editor as equal to the preview.
            UpdateJsonPreview();
        }

        private void LoadAssetData()
        {
            // An empty AssetData leaves every field at its XAML default; bad JSON is swallowed,
            // leaving whatever fields were set before the failure.
            if (!string.IsNullOrEmpty(AssetData))
            {
                try
                {
                    // Missing properties come back null and map to an empty string through the ?.
                    // and ?? chain.
                    dynamic data = JsonConvert.DeserializeObject<dynamic>(AssetData);
                    txtAssetTag.Text = data?.asset_tag?.ToString() ?? "";
                    txtSerialNumber.Text = data?.serial_number?.ToString() ?? "";
                    txtModelId.Text = data?.model_id?.ToString() ?? "";
                    txtAssignedTo.Text = data?.assigned_to?.ToString() ?? "";
                    txtLocation.Text = data?.location?.ToString() ?? "";
                    txtCost.Text = data?.cost?.ToString() ?? "";
                    
                    SetComboBoxValue(cmbInstallStatus, data?.install_status?.ToString() ?? "");
                    SetComboBoxValue(cmbSubstatus, data?.substatus?.ToString() ?? "");
                }
                catch
                {
                    // Ignore parsing errors
                }
            }
        }

        /// <summary>
        /// Picks the first item whose Tag equals the value exactly, or whose Content contains it
        /// case-insensitively. With items tagged "1" and "2", a value of "2" selects the second. An
        /// empty value or no match leaves the current selection unchanged.
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            
            foreach (ComboBoxItem item in comboBox.Items)
            {
                if ((item.Tag?.ToString() == value) || 
                    (item.Content?.ToString().ToLower().Contains(value.ToLower()) == true))
                {
                    comboBox.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Preview and validation are skipped while a JSON load is filling the fields;
        /// LoadFromJson_Click runs both once at its end instead.
        /// </summary>
        private void Field_Changed(object sender, TextChangedEventArgs e)
        {
            if (!_isUpdatingFromJson)
            {
                UpdateJsonPreview();
                ValidateRequiredFields();
            }
        }

        /// <summary>
        /// On failure the error text goes into the preview and the editor keeps its old content.
        /// </summary>
        private void UpdateJsonPreview()
        {
            try
            {
                var assetData = new
                {
                    asset_tag = txtAssetTag.Text,
                    serial_number = txtSerialNumber.Text,
                    model_id = txtModelId.Text,
                    assigned_to = txtAssignedTo.Text,
                    install_status = GetComboBoxValue(cmbInstallStatus),
                    substatus = GetComboBoxValue(cmbSubstatus),
                    location = txtLocation.Text,
                    cost = txtCost.Text
                };
                
                var json = JsonConvert.SerializeObject(assetData, Formatting.Indented);
                txtJsonPreview.Text = json;
                
                // Guarded so that a JSON load does not replace the text it is reading; outside a
                // load, every form change overwrites any manual edits in the editor.
                if (!_isUpdatingFromJson)
                {
                    txtJsonEditor.Text = json;
                }
            }
            catch (Exception ex)
            {
                txtJsonPreview.Text = $"Error generating JSON: {ex.Message}";
            }
        }

        /// <summary>
        /// Only asset_tag and serial_number are checked, and only when listed in _requiredFields.
        /// With both listed and both boxes blank, the label reads "Required: Asset Tag, Serial
        /// Number"; whitespace-only counts as blank.
        /// </summary>
        private void ValidateRequiredFields()
        {
            var missingFields = new List<string>();
            
            if (_requiredFields.Contains("asset_tag") && string.IsNullOrWhiteSpace(txtAssetTag.Text))
                missingFields.Add("Asset Tag");
            if (_requiredFields.Contains("serial_number") && string.IsNullOrWhiteSpace(txtSerialNumber.Text))
                missingFields.Add("Serial Number");
                
            if (missingFields.Any())
            {
                txtRequiredFields.Text = $"Required: {string.Join(", ", missingFields)}";
            }
            else
            {
                txtRequiredFields.Text = "";
            }
        }

        /// <summary>
        /// Disables its own button for the duration so repeated clicks can't overlap. The finally
        /// block restores it on success or failure.
        /// </summary>
        private async void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btn_RefreshSchema.IsEnabled = false;
                btn_RefreshSchema.Content = "Loading...";
                
                txt_Status.Text = "Loading schema from ServiceNow...";
                
                // Being awaited, this keeps the UI responsive while the "Loading..." state is
                // shown.
                await Task.Delay(500);
                
                // Asset-specific fields
                _availableFields = new List<string> { 
                    "asset_tag", "serial_number", "model_id", "assigned_to", 
                    "install_status", "substatus", "location", "cost" 
                };
                
                // Replacing the list turns on the mandatory checks, so the label is refreshed
                // straight after.
                _requiredFields = new List<string> { "asset_tag", "serial_number" };
                
                txt_Status.Text = $"Schema loaded - {_availableFields.Count} asset fields, {_requiredFields.Count} mandatory";
                
                MessageBox.Show($"Asset schema loaded.\n\nForm Fields: {_availableFields.Count}\nMandatory Fields: {_requiredFields.Count} ({string.Join(", ", _requiredFields)})\nAvailable Fields: {string.Join(", ", _availableFields)}\n\nNote: Configure a ServiceNow connection to load live asset data.", 
                    "Schema Loaded", MessageBoxButton.OK, MessageBoxImage.Information);
                    
                ValidateRequiredFields();
            }
            catch (Exception ex)
            {
                txt_Status.Text = "Schema load failed";
                MessageBox.Show($"Error loading schema: {ex.Message}", 
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                btn_RefreshSchema.IsEnabled = true;
                btn_RefreshSchema.Content = "Refresh Schema";
            }
        }

        /// <summary>
        /// The clicked button's Tag picks the target control; an unknown or empty tag does nothing.
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var tag = button?.Tag?.ToString();
            if (string.IsNullOrEmpty(tag)) return;
            
            TextBox targetTextBox = null;
            ComboBox targetComboBox = null;
            
            switch (tag)
            {
                case "AssetTag": targetTextBox = txtAssetTag; break;
                case "SerialNumber": targetTextBox = txtSerialNumber; break;
                case "ModelId": targetTextBox = txtModelId; break;
                case "AssignedTo": targetTextBox = txtAssignedTo; break;
                case "Location": targetTextBox = txtLocation; break;
                case "Cost": targetTextBox = txtCost; break;
                case "InstallStatus": targetComboBox = cmbInstallStatus; break;
                case "Substatus": targetComboBox = cmbSubstatus; break;
            }
            
            if (targetTextBox != null)
            {
                ShowQuickBindingForTextBox(targetTextBox);
            }
            else if (targetComboBox != null)
            {
                ShowQuickBindingForComboBox(targetComboBox);
            }
        }

        /// <summary>
        /// Opens the binding popup only when the activity supplies dropdown values. With no
        /// activity, no values, or any error, the "${Using:}" placeholder is inserted at the caret
        /// instead.
        /// </summary>
        private void ShowQuickBindingForTextBox(TextBox targetTextBox)
        {
            try
            {
                if (_ralvidorBase?.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
                {
                    var popup = new QuickBindingPopup(_ralvidorBase.DropdownValues, targetTextBox, _activityModelItem);
                    popup.Owner = this;
                    popup.ShowDialog();
                }
                else
                {
                    InsertBasicUsingSyntax(targetTextBox);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                InsertBasicUsingSyntax(targetTextBox);
            }
        }

        /// <summary>
        /// Binding is done against a throwaway text box whose text, if any, is copied in
        /// afterwards. The combo box is made editable so that GetComboBoxValue returns that free
        /// text rather than a listed item.
        /// </summary>
        private void ShowQuickBindingForComboBox(ComboBox targetComboBox)
        {
            var tempTextBox = new TextBox();
            ShowQuickBindingForTextBox(tempTextBox);
            
            if (!string.IsNullOrEmpty(tempTextBox.Text))
            {
                targetComboBox.IsEditable = true;
                targetComboBox.Text = tempTextBox.Text;
            }
        }

        /// <summary>
        /// Inserts at the caret and leaves the caret just before the closing brace. Example: in an
        /// empty box, the caret at 0 gives "${Using:}" with the caret at 0 + 9 − 1 = 8, between ':'
        /// and '}'.
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            var insertText = "${Using:}";
            
            if (targetTextBox != null)
            {
                var position = targetTextBox.CaretIndex;
                targetTextBox.Text = targetTextBox.Text.Insert(position, insertText);
                targetTextBox.CaretIndex = position + insertText.Length - 1;
                targetTextBox.Focus();
            }
        }

        // JSON Editor event handlers
        private void JsonEditor_Changed(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only checks that the text parses as JSON; it does not check for the asset properties.
        /// </summary>
        private void ValidateJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                JsonConvert.DeserializeObject(txtJsonEditor.Text);
                MessageBox.Show("JSON is valid!", "Validation", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (JsonException ex)
            {
                MessageBox.Show($"Invalid JSON: {ex.Message}", "Validation Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Missing properties clear their fields, and unmatched combo values keep the prior
        /// selection. On a parse error nothing is changed before the message.
        /// </summary>
        private void LoadFromJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _isUpdatingFromJson = true;
                
                dynamic data = JsonConvert.DeserializeObject<dynamic>(txtJsonEditor.Text);
                
                txtAssetTag.Text = data?.asset_tag?.ToString() ?? "";
                txtSerialNumber.Text = data?.serial_number?.ToString() ?? "";
                txtModelId.Text = data?.model_id?.ToString() ?? "";
                txtAssignedTo.Text = data?.assigned_to?.ToString() ?? "";
                txtLocation.Text = data?.location?.ToString() ?? "";
                txtCost.Text = data?.cost?.ToString() ?? "";
                
                SetComboBoxValue(cmbInstallStatus, data?.install_status?.ToString() ?? "");
                SetComboBoxValue(cmbSubstatus, data?.substatus?.ToString() ?? "");
                
                MessageBox.Show("Form loaded from JSON successfully!", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading from JSON: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Reset before UpdateJsonPreview so that the editor is rewritten from the form,
                // which normalizes the editor's text to the form's indented JSON.
                _isUpdatingFromJson = false;
                UpdateJsonPreview();
                ValidateRequiredFields();
            }
        }

        /// <summary>
        /// Free text in an editable combo box wins; otherwise the selected item's Tag, else the
        /// first space-separated word of its Content. For example, Content "7 Pending" without a
        /// Tag yields "7", and no selection yields "".
        /// </summary>
        private string GetComboBoxValue(ComboBox comboBox)
        {
            if (comboBox.IsEditable && !string.IsNullOrEmpty(comboBox.Text))
            {
                return comboBox.Text;
            }
            
            var selectedItem = comboBox.SelectedItem as ComboBoxItem;
            return selectedItem?.Tag?.ToString() ?? selectedItem?.Content?.ToString()?.Split(' ')[0] ?? "";
        }

        /// <summary>
        /// The editor counts as edited only when it is non-blank and differs from the preview. Both
        /// are indented output of the same serializer, so an untouched editor matches. Any
        /// exception shows a message and leaves the dialog open, because DialogResult is never set.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Use JSON editor content if it's different from form-generated content
                if (!string.IsNullOrWhiteSpace(txtJsonEditor.Text) && 
                    txtJsonEditor.Text != txtJsonPreview.Text)
                {
                    // Validate and use manual JSON
                    JsonConvert.DeserializeObject(txtJsonEditor.Text);
                    // Reparsing and reserializing with Formatting.None stores hand-edited JSON in
                    // the same compact form as the form path.
                    AssetData = JsonConvert.SerializeObject(JsonConvert.DeserializeObject(txtJsonEditor.Text), Formatting.None);
                }
                else
                {
                    // Use form-generated JSON
                    var assetData = new
                    {
                        asset_tag = txtAssetTag.Text,
                        serial_number = txtSerialNumber.Text,
                        model_id = txtModelId.Text,
                        assigned_to = txtAssignedTo.Text,
                        install_status = GetComboBoxValue(cmbInstallStatus),
                        substatus = GetComboBoxValue(cmbSubstatus),
                        location = txtLocation.Text,
                        cost = txtCost.Text
                    };
                    AssetData = JsonConvert.SerializeObject(assetData, Formatting.None);
                }
                
                // Setting DialogResult closes the dialog and makes ShowDialog return true.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error creating asset data: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a false result and leaves AssetData as it was.
            DialogResult = false;
        }
    }
}
