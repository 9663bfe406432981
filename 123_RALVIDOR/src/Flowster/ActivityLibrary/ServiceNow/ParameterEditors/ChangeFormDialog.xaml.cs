/*
 * Runs a modal WPF editor for a change-request record whose fields are typed into text boxes and
 * combo boxes, mirrored as indented JSON, and returned on OK as compact JSON in ChangeData. Every
 * field edit rebuilds the JSON preview and the JSON editor, while LoadFromJson_Click goes the
 * other way and fills the fields from the editor text. The _isUpdatingFromJson flag is shared
 * state that stops those two directions from feeding each other during a load. A schema refresh
 * fills the available and mandatory field lists, either from a ServiceNowClient found on the
 * activity's Connection property or from a built-in default list. Quick-binding buttons insert
 * binding text into a field through a popup, or insert a placeholder when no dropdown values
 * exist.
 */
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class ChangeFormDialog : Window
    {
        /// <summary>
        /// Design-time model item for the activity being edited; it may be null, and is then passed
        /// as null to the quick-binding popup and makes the connection lookup return null.
        /// </summary>
        private System.Activities.Presentation.Model.ModelItem _activityModelItem;
        /// <summary>
        /// Null when there is no model item or its value is not a RALVIDORActivityBase, which sends
        /// every quick binding down the placeholder path.
        /// </summary>
        private RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// True only while LoadFromJson_Click is writing into the fields, so Field_Changed skips
        /// its rebuild and UpdateJsonPreview leaves the editor text alone.
        /// </summary>
        private bool _isUpdatingFromJson = false;

        /// <summary>
        /// Holds the final compact JSON after OK_Click succeeds; it keeps its empty initial value
        /// if the dialog is cancelled or OK fails.
        /// </summary>
        public string ChangeData { get; set; } = "";
        /// <summary>
        /// Stays empty until a schema is loaded, so ValidateRequiredFields reports nothing before
        /// the first refresh.
        /// </summary>
        private List<string> _requiredFields = new List<string>();
        private List<string> _availableFields = new List<string>();

        public ChangeFormDialog(System.Activities.Presentation.Model.ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            // The "as" cast yields null instead of throwing when the model value is some other
            // type.
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            InitializeComponent();
            // The fields are loaded before the preview is built, so the first preview and editor
            // text reflect any loaded values.
            LoadChangeData();
            UpdateJsonPreview();
        }

        /// <summary>
        /// Runs only when ChangeData is non-empty; it reads the same snake_case keys that
        /// UpdateJsonPreview writes, and any parse or conversion failure leaves the fields as they
        /// were.
        /// </summary>
        private void LoadChangeData()
        {
            // Load existing change data when reopening dialog
            if (!string.IsNullOrEmpty(ChangeData))
            {
                try
                {
                    dynamic changeObj = JsonConvert.DeserializeObject(ChangeData);
                    // A missing key yields null through the null-conditional chain and clears the
                    // text box to an empty string.
                    txtShortDescription.Text = changeObj?.short_description?.ToString() ?? "";
                    txtDescription.Text = changeObj?.description?.ToString() ?? "";
                    txtJustification.Text = changeObj?.justification?.ToString() ?? "";
                    txtImplementationPlan.Text = changeObj?.implementation_plan?.ToString() ?? "";
                    txtBackoutPlan.Text = changeObj?.backout_plan?.ToString() ?? "";

                    // Missing or empty values leave the combo box selection untouched, unlike the
                    // text boxes, which are cleared.
                    SetComboBoxValue(cmbType, changeObj?.type?.ToString());
                    SetComboBoxValue(cmbCategory, changeObj?.category?.ToString());
                    SetComboBoxValue(cmbRisk, changeObj?.risk?.ToString());
                    SetComboBoxValue(cmbImpact, changeObj?.impact?.ToString());
                    SetComboBoxValue(cmbPriority, changeObj?.priority?.ToString());
                }
                catch { } // Ignore parsing errors
            }
        }

        /// <summary>
        /// Selects the first item whose Tag equals the value exactly or whose Content contains it,
        /// ignoring case; for example "high" selects an item whose content is "3 - High", but the
        /// loop stops at the earliest match in item order.
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, string value)
        {
            if (string.IsNullOrEmpty(value)) return;

            foreach (ComboBoxItem item in comboBox.Items)
            {
                // The "== true" turns the nullable result of the null-conditional Contains into a
                // plain bool, so items with no Content are skipped.
                if (item.Tag?.ToString() == value || item.Content?.ToString().ToLower().Contains(value.ToLower()) == true)
                {
                    comboBox.SelectedItem = item;
                    break;
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Wired to the field text boxes; each keystroke rebuilds both JSON views and the
        /// required-field message.
        /// </summary>
        private void Field_Changed(object sender, TextChangedEventArgs e)
        {
            if (!_isUpdatingFromJson)
            {
                UpdateJsonPreview();
                ValidateRequiredFields();
            }
        }

        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag names the target field; a button without a Tag does nothing.
            string fieldType = (sender as Button)?.Tag?.ToString();
            if (string.IsNullOrEmpty(fieldType)) return;

            TextBox targetTextBox = null;
            ComboBox targetComboBox = null;

            // A tag not listed here leaves both targets null, so neither popup branch runs.
            switch (fieldType)
            {
                case "ShortDescription": targetTextBox = txtShortDescription; break;
                case "Description": targetTextBox = txtDescription; break;
                case "Justification": targetTextBox = txtJustification; break;
                case "ImplementationPlan": targetTextBox = txtImplementationPlan; break;
                case "BackoutPlan": targetTextBox = txtBackoutPlan; break;
                case "Type": targetComboBox = cmbType; break;
                case "Category": targetComboBox = cmbCategory; break;
                case "Risk": targetComboBox = cmbRisk; break;
                case "Impact": targetComboBox = cmbImpact; break;
                case "Priority": targetComboBox = cmbPriority; break;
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
        /// Opens the QuickBindingPopup modally over this window when the activity has dropdown
        /// values; otherwise, or if the popup throws, it inserts the placeholder at the caret.
        /// </summary>
        private void ShowQuickBindingForTextBox(TextBox targetTextBox)
        {
            try
            {
                // Use the proper ServiceNow Quick Binding Popup
                if (_ralvidorBase?.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
                {
                    var quickBindingPopup = new QuickBindingPopup(_ralvidorBase.DropdownValues, targetTextBox, _activityModelItem);
                    quickBindingPopup.Owner = this;
                    quickBindingPopup.ShowDialog();
                }
                else
                {
                    // Fallback to basic using syntax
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
        /// Routes combo-box bindings through a detached text box, then copies its text into the
        /// combo box; when there are no dropdown values the placeholder "${Using:}" lands in the
        /// combo box this way.
        /// </summary>
        private void ShowQuickBindingForComboBox(ComboBox targetComboBox)
        {
            var tempTextBox = new TextBox();
            ShowQuickBindingForTextBox(tempTextBox);

            // If user selected something, try to apply it to combo box
            if (!string.IsNullOrEmpty(tempTextBox.Text))
            {
                // Making the combo box editable is what lets GetComboBoxValue return this free
                // text instead of a selected item.
                targetComboBox.IsEditable = true;
                targetComboBox.Text = tempTextBox.Text;
            }
        }

        /// <summary>
        /// Inserts "${Using:}" at the caret and places the caret just before the closing brace.
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            string usingSyntax = "${Using:}";
            if (targetTextBox != null)
            {
                int caretIndex = targetTextBox.CaretIndex;
                targetTextBox.Text = targetTextBox.Text.Insert(caretIndex, usingSyntax);
                // Example: with the caret at 5, the 9-character placeholder fills positions 5 to
                // 13 and the caret moves to 5 + 9 - 1 = 13, between ':' and '}'.
                targetTextBox.CaretIndex = caretIndex + usingSyntax.Length - 1;
                targetTextBox.Focus();
            }
        }

        /// <summary>
        /// Builds an anonymous object whose property names become the JSON keys, so renaming one
        /// here also changes what LoadChangeData, LoadFromJson_Click and OK_Click exchange.
        /// </summary>
        private void UpdateJsonPreview()
        {
            try
            {
                var changeData = new
                {
                    type = GetComboBoxValue(cmbType),
                    category = GetComboBoxValue(cmbCategory),
                    short_description = txtShortDescription.Text,
                    description = txtDescription.Text,
                    risk = GetComboBoxValue(cmbRisk),
                    impact = GetComboBoxValue(cmbImpact),
                    priority = GetComboBoxValue(cmbPriority),
                    justification = txtJustification.Text,
                    implementation_plan = txtImplementationPlan.Text,
                    backout_plan = txtBackoutPlan.Text
                };

                var json = JsonConvert.SerializeObject(changeData, Formatting.Indented);
                txtJsonPreview.Text = json;

                // Also update JSON editor if it's not being actively edited
                if (!_isUpdatingFromJson)
                {
                    // The editor is overwritten with each rebuild, which keeps it equal to the
                    // preview until the user edits it by hand; OK_Click relies on that equality to
                    // detect manual edits.
                    txtJsonEditor.Text = json;
                }
            }
            catch (Exception ex)
            {
                txtJsonPreview.Text = $"Error generating JSON: {ex.Message}";
            }
        }

        /// <summary>
        /// Checks only short_description and description, and only when the loaded schema marks
        /// them mandatory; text that is only whitespace counts as missing.
        /// </summary>
        private void ValidateRequiredFields()
        {
            var missingFields = new List<string>();

            if (_requiredFields.Contains("short_description") && string.IsNullOrWhiteSpace(txtShortDescription.Text))
                missingFields.Add("Short Description");

            if (_requiredFields.Contains("description") && string.IsNullOrWhiteSpace(txtDescription.Text))
                missingFields.Add("Description");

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
        /// Async void event handler: the button is disabled for the duration, and the finally block
        /// restores it even when loading throws.
        /// </summary>
        private async void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btn_RefreshSchema.IsEnabled = false;
                btn_RefreshSchema.Content = "Loading...";
                txt_Status.Text = "Loading schema from ServiceNow...";

                var connection = await TryGetServiceNowConnection();

                if (connection != null)
                {
                    // Load actual schema from ServiceNow
                    await LoadSchemaFromServiceNow(connection);
                }
                else
                {
                    // Load default schema if no connection
                    LoadDefaultSchema();
                    // Replaces the status text LoadDefaultSchema just set, adding the mandatory
                    // count.
                    txt_Status.Text = $"Default schema loaded - {_availableFields.Count} fields, {_requiredFields.Count} mandatory";
                }

                // Runs after either schema path so the borders and the required-field message
                // match the new lists.
                UpdateMandatoryFieldDisplay();
                ValidateRequiredFields();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error reading from system: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // The catch loads the default schema so the lists are never left half-filled after
                // an unexpected error.
                LoadDefaultSchema();
                txt_Status.Text = "Schema load failed";
            }
            finally
            {
                btn_RefreshSchema.IsEnabled = true;
                btn_RefreshSchema.Content = "Refresh Schema";
            }
        }

        /// <summary>
        /// Returns the ServiceNowClient stored in the activity's Connection property, or null when
        /// there is no model item, no such property, no value, a value of another type, or any
        /// exception; it has no await, so it completes synchronously.
        /// </summary>
        private async System.Threading.Tasks.Task<ServiceNowClient> TryGetServiceNowConnection()
        {
            try
            {
                // Try to get from Connection property
                if (_activityModelItem?.Properties["Connection"]?.Value != null)
                {
                    var connection = _activityModelItem.Properties["Connection"].Value.GetCurrentValue() as ServiceNowClient;
                    if (connection != null)
                        return connection;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Parses a schema whose "result" array holds entries with "element" and "mandatory"
        /// values; any failure, including an empty response or missing "result", falls back to
        /// LoadDefaultSchema.
        /// </summary>
        private async System.Threading.Tasks.Task LoadSchemaFromServiceNow(ServiceNowClient client)
        {
            try
            {
                // Run in background to avoid UI freezing
                await System.Threading.Tasks.Task.Run(() =>
                {
                    // Only this delay runs off the UI thread; the GetIncidentSchema call below
                    // runs after the await returns.
                    System.Threading.Thread.Sleep(1000); // Simulate network call
                });

                // Get real schema from ServiceNow
                var schemaResult = client.GetIncidentSchema();

                if (!string.IsNullOrEmpty(schemaResult))
                {
                    dynamic schema = JsonConvert.DeserializeObject(schemaResult);

                    if (schema?.result != null)
                    {
                        // Both lists are cleared in place before refilling, so an empty "result"
                        // array leaves zero fields and still reports success.
                        _availableFields.Clear();
                        _requiredFields.Clear();

                        // Parse schema result array
                        foreach (var field in schema.result)
                        {
                            string fieldName = field?.element?.ToString();
                            // Mandatory is read as text and compared to "true" ignoring case, so
                            // "TRUE" counts and a missing value counts as not mandatory.
                            bool isMandatory = field?.mandatory?.ToString()?.Equals("true", StringComparison.OrdinalIgnoreCase) == true;

                            // Entries with no element name are dropped from both lists, even if
                            // flagged mandatory.
                            if (!string.IsNullOrEmpty(fieldName))
                            {
                                _availableFields.Add(fieldName);
                                if (isMandatory)
                                {
                                    _requiredFields.Add(fieldName);
                                }
                            }
                        }

                        // Shows at most five mandatory names, adding "..." when there are more
                        // than five; for example, seven mandatory fields show the first five and
                        // then "...".
                        txt_Status.Text = $"Schema loaded successfully - {_availableFields.Count} fields available";

                        MessageBox.Show($"✓ ServiceNow Schema Loaded Successfully!\n\n" +
                                      $"Total Fields: {_availableFields.Count}\n" +
                                      $"Required Fields: {_requiredFields.Count}\n" +
                                      $"Mandatory: {string.Join(", ", _requiredFields.Take(5))}{(_requiredFields.Count > 5 ? "..." : "")}",
                                      "Schema Loaded", MessageBoxButton.OK, MessageBoxImage.Information);
                        // Returning here skips the throw below, which is reached only when the
                        // response is empty or has no "result".
                        return;
                    }
                }

                // If we get here, schema parsing failed
                throw new Exception("Invalid schema response from ServiceNow");
            }
            catch (Exception ex)
            {
                // Errors raised while parsing, and those from the message boxes inside the try,
                // also end here and load the default schema.
                MessageBox.Show($"Failed to load live schema: {ex.Message}\nUsing default schema.",
                              "Schema Load Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                LoadDefaultSchema();
            }
        }

        /// <summary>
        /// Replaces both lists with new instances rather than clearing them, and marks only
        /// short_description as mandatory.
        /// </summary>
        private void LoadDefaultSchema()
        {
            // Default change request schema
            _availableFields = new List<string>
            {
                "type", "category", "short_description", "description", "risk", "impact", "priority",
                "justification", "implementation_plan", "backout_plan", "state", "assigned_to",
                "assignment_group", "requested_by", "opened_at", "closed_at", "close_notes",
                "sys_id", "number", "start_date", "end_date", "work_start", "work_end",
                "cab_delegate", "cab_date", "cab_recommendation", "test_plan",
                "review_date", "review_status", "conflict_status"
            };

            _requiredFields = new List<string> { "short_description" };

            txt_Status.Text = $"Default schema loaded - {_availableFields.Count} fields available";

            MessageBox.Show($"⚠ Using Default Schema (No ServiceNow Connection)\n\n" +
                          $"Total Fields: {_availableFields.Count}\n" +
                          $"Required Fields: {_requiredFields.Count}\n" +
                          $"Note: Connect to ServiceNow for live schema with actual mandatory fields.",
                          "Default Schema", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Always marks Short Description and Description with a red border, whatever the loaded
        /// lists say.
        /// </summary>
        private void UpdateMandatoryFieldDisplay()
        {
            // Highlight mandatory fields with red border
            txtShortDescription.BorderBrush = new SolidColorBrush(Colors.Red);
            txtShortDescription.BorderThickness = new Thickness(2);

            txtDescription.BorderBrush = new SolidColorBrush(Colors.Red);
            txtDescription.BorderThickness = new Thickness(2);
        }

        private void JsonEditor_Changed(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Forwards to the async handler, which returns at its first await, so this method finishes
        /// before the schema is loaded.
        /// </summary>
        private void RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            Btn_RefreshSchema_Click(sender, e);
        }

        /// <summary>
        /// Parses the JSON editor text and writes each known key into the form; keys it does not
        /// know are ignored.
        /// </summary>
        private void LoadFromJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set before any field is touched, so the TextChanged events raised by the
                // assignments below skip their rebuilds.
                _isUpdatingFromJson = true;
                // Invalid JSON throws here, before any field changes; a later failure can leave
                // the fields partly updated.
                dynamic changeObj = JsonConvert.DeserializeObject(txtJsonEditor.Text);

                txtShortDescription.Text = changeObj?.short_description?.ToString() ?? "";
                txtDescription.Text = changeObj?.description?.ToString() ?? "";
                txtJustification.Text = changeObj?.justification?.ToString() ?? "";
                txtImplementationPlan.Text = changeObj?.implementation_plan?.ToString() ?? "";
                txtBackoutPlan.Text = changeObj?.backout_plan?.ToString() ?? "";

                SetComboBoxValue(cmbType, changeObj?.type?.ToString());
                SetComboBoxValue(cmbCategory, changeObj?.category?.ToString());
                SetComboBoxValue(cmbRisk, changeObj?.risk?.ToString());
                SetComboBoxValue(cmbImpact, changeObj?.impact?.ToString());
                SetComboBoxValue(cmbPriority, changeObj?.priority?.ToString());

                MessageBox.Show("Form loaded from JSON successfully!", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading from JSON: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // The flag is cleared before the rebuild, so UpdateJsonPreview overwrites the
                // editor with the re-serialized form contents and drops keys the form does not
                // hold.
                _isUpdatingFromJson = false;
                UpdateJsonPreview();
                ValidateRequiredFields();
            }
        }

        /// <summary>
        /// Chooses the editor text when the user has changed it, otherwise the form fields, and
        /// stores the result as compact JSON; on any error the dialog stays open and ChangeData
        /// keeps its old value.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Prioritize JSON editor content if it exists and is different from preview
                string finalChangeData;
                // The editor matches the preview unless edited by hand, so a difference means the
                // user's JSON should win.
                if (!string.IsNullOrWhiteSpace(txtJsonEditor.Text) && txtJsonEditor.Text != txtJsonPreview.Text)
                {
                    // Validate JSON editor content
                    JsonConvert.DeserializeObject(txtJsonEditor.Text);
                    // Parsing and re-serializing with Formatting.None keeps the user's keys and
                    // values but strips the indentation; invalid JSON has already thrown in the
                    // line above.
                    finalChangeData = JsonConvert.SerializeObject(JsonConvert.DeserializeObject(txtJsonEditor.Text), Formatting.None);
                }
                else
                {
                    // Use form-generated data
                    var changeData = new
                    {
                        type = GetComboBoxValue(cmbType),
                        category = GetComboBoxValue(cmbCategory),
                        short_description = txtShortDescription.Text,
                        description = txtDescription.Text,
                        risk = GetComboBoxValue(cmbRisk),
                        impact = GetComboBoxValue(cmbImpact),
                        priority = GetComboBoxValue(cmbPriority),
                        justification = txtJustification.Text,
                        implementation_plan = txtImplementationPlan.Text,
                        backout_plan = txtBackoutPlan.Text
                    };
                    finalChangeData = JsonConvert.SerializeObject(changeData, Formatting.None);
                }

                ChangeData = finalChangeData;
                // Setting DialogResult closes the window and returns true from ShowDialog.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error creating change data: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Prefers free text in an editable combo box, then the selected item's Tag, then the first
        /// space-separated word of its Content, so content "2 - High" without a Tag yields "2"; no
        /// selection yields an empty string.
        /// </summary>
        private string GetComboBoxValue(ComboBox comboBox)
        {
            if (comboBox.IsEditable && !string.IsNullOrEmpty(comboBox.Text))
            {
                return comboBox.Text;
            }
            else if (comboBox.SelectedItem is ComboBoxItem item)
            {
                return item.Tag?.ToString() ?? item.Content?.ToString()?.Split(' ')[0] ?? "";
            }
            return "";
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Leaves ChangeData unchanged; the caller sees false from ShowDialog.
            DialogResult = false;
        }

        #endregion
    }
}
