using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

// Flowster-specific imports
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using System.ComponentModel;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Problem Creation Dialog with JSON Editor, Quick Bindings, and Total Schema Support
    /// </summary>
    public partial class ProblemFormDialog : Window
    {
        private System.Activities.Presentation.Model.ModelItem _activityModelItem;
        private RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// While true, Field_Changed skips preview and validation, and UpdateJsonPreview leaves
        /// txtJsonEditor alone. This keeps the JSON being loaded from being overwritten by each
        /// field assignment's TextChanged.
        /// </summary>
        private bool _isUpdatingFromJson = false;

        /// <summary>
        /// Written by OK_Click as compact JSON. LoadProblemData fills the form from it only when it
        /// is non-empty.
        /// </summary>
        public string ProblemData { get; set; } = "";
        /// <summary>
        /// Both lists stay empty until a schema is loaded, so ValidateRequiredFields reports
        /// nothing before Refresh Schema runs.
        /// </summary>
        private List<string> _requiredFields = new List<string>();
        private List<string> _availableFields = new List<string>();

        /// <summary>
        /// Constructor with support for RALVIDORActivity Quick Bindings
        /// </summary>
        public ProblemFormDialog(System.Activities.Presentation.Model.ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            // Null when no model item is passed or its current value is not a
            // RALVIDORActivityBase; Quick Binding then falls back to inserting the plain Using
            // placeholder.
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase;

            // Must run before LoadProblemData and UpdateJsonPreview, which read and write the
            // named controls.
            InitializeComponent();
            LoadProblemData();
            UpdateJsonPreview();
        }



        /// <summary>
        /// Load existing problem data from JSON string
        /// </summary>
        private void LoadProblemData()
        {
            if (!string.IsNullOrEmpty(ProblemData))
            {
                try
                {
                    // Member access on the parsed object yields null for absent keys, so each
                    // field below falls back to "". Any parse error is swallowed and the form
                    // keeps its current values.
                    dynamic data = JsonConvert.DeserializeObject(ProblemData);

                    txtShortDescription.Text = data?.short_description?.ToString() ?? "";
                    txtDescription.Text = data?.description?.ToString() ?? "";
                    txtWorkaround.Text = data?.workaround?.ToString() ?? "";
                    txtRootCause.Text = data?.root_cause?.ToString() ?? "";
                    txtResolution.Text = data?.resolution?.ToString() ?? "";

                    // Set ComboBox values
                    SetComboBoxValue(cmbCategory, data?.category?.ToString());
                    SetComboBoxValue(cmbImpact, data?.impact?.ToString());
                    SetComboBoxValue(cmbUrgency, data?.urgency?.ToString());
                    SetComboBoxValue(cmbPriority, data?.priority?.ToString());
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Helper method to set ComboBox value with flexible matching
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, string value)
        {
            // A null or empty value leaves the current selection unchanged.
            if (string.IsNullOrEmpty(value)) return;

            foreach (ComboBoxItem item in comboBox.Items)
            {
                // Matches an exact Tag, or a case-insensitive substring of Content, and the first
                // hit wins. For example, "high" selects "1 - High", and "1" selects the first item
                // whose text contains a 1. If nothing matches, the selection is kept.
                if (item.Tag?.ToString() == value || item.Content?.ToString().ToLower().Contains(value.ToLower()) == true)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Handle field changes to update JSON preview and validation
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
        /// Handle Quick Binding button clicks
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Each button's Tag in the XAML must equal a case label below. Unknown or missing tags
            // do nothing.
            string fieldToProcess = button?.Tag?.ToString();

            if (string.IsNullOrEmpty(fieldToProcess)) return;

            TextBox targetTextBox = null;
            ComboBox targetComboBox = null;

            switch (fieldToProcess)
            {
                case "ShortDescription": targetTextBox = txtShortDescription; break;
                case "Description": targetTextBox = txtDescription; break;
                case "Workaround": targetTextBox = txtWorkaround; break;
                case "RootCause": targetTextBox = txtRootCause; break;
                case "Resolution": targetTextBox = txtResolution; break;
                case "Category": targetComboBox = cmbCategory; break;
                case "Impact": targetComboBox = cmbImpact; break;
                case "Urgency": targetComboBox = cmbUrgency; break;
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
        /// Show Quick Binding for TextBoxes
        /// </summary>
        private void ShowQuickBindingForTextBox(TextBox targetTextBox)
        {
            try
            {
                // Use the proper ServiceNow Quick Binding popup instead of inline menus
                if (_ralvidorBase?.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
                {
                    // Show proper Quick Binding popup with ServiceNow-specific values
                    var popup = new QuickBindingPopup(_ralvidorBase.DropdownValues, targetTextBox, _activityModelItem);
                    // ShowDialog blocks until the popup closes. ShowQuickBindingForComboBox relies
                    // on this to read the bound value right afterwards.
                    popup.Owner = this;
                    popup.ShowDialog();
                }
                else
                {
                    // Fallback: Insert a basic Using syntax
                    InsertBasicUsingSyntax(targetTextBox);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error",
                              MessageBoxButton.OK, MessageBoxImage.Warning);
                // The user still gets a placeholder even when the popup fails.
                InsertBasicUsingSyntax(targetTextBox);
            }
        }

        /// <summary>
        /// Show Quick Binding for ComboBoxes - with proper ServiceNow variable substitution
        /// </summary>
        private void ShowQuickBindingForComboBox(ComboBox targetComboBox)
        {
            // Create a hidden TextBox to capture the substituted value
            var hiddenTextBox = new TextBox();

            // Show the ServiceNow Quick Binding popup with the hidden TextBox as target
            ShowQuickBindingForTextBox(hiddenTextBox);

            // If we got a substituted value, apply it to the ComboBox as editable text
            if (!string.IsNullOrEmpty(hiddenTextBox.Text))
            {
                // Once editable, the combo stays editable, and GetComboBoxValue returns its Text
                // in preference to any selected item.
                targetComboBox.IsEditable = true;
                targetComboBox.Text = hiddenTextBox.Text;
            }
        }


        /// <summary>
        /// Insert basic Using syntax as fallback
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            string usingSyntax = "${Using:}";

            if (targetTextBox != null)
            {
                int caretIndex = targetTextBox.CaretIndex;
                targetTextBox.Text = targetTextBox.Text.Insert(caretIndex, usingSyntax);
                // "${Using:}" is 9 characters, so the caret lands 8 past the insert point, between
                // ':' and '}'. For example, an empty box with caret 0 ends with caret 8.
                targetTextBox.CaretIndex = caretIndex + usingSyntax.Length - 1; // Position cursor inside the braces
                targetTextBox.Focus();
            }
        }



        /// <summary>
        /// Update JSON preview with current form data
        /// </summary>
        private void UpdateJsonPreview()
        {
            try
            {
                // Keys must match those read by LoadProblemData, LoadFromJson_Click and the object
                // built in OK_Click. Property order here sets the order in the JSON.
                var data = new
                {
                    short_description = txtShortDescription.Text,
                    description = txtDescription.Text,
                    category = GetComboBoxValue(cmbCategory),
                    impact = GetComboBoxValue(cmbImpact),
                    urgency = GetComboBoxValue(cmbUrgency),
                    priority = GetComboBoxValue(cmbPriority),
                    workaround = txtWorkaround.Text,
                    root_cause = txtRootCause.Text,
                    resolution = txtResolution.Text
                };

                string jsonData = JsonConvert.SerializeObject(data, Formatting.Indented);
                txtJsonPreview.Text = jsonData;

                if (!_isUpdatingFromJson)
                {
                    // Keeping the editor text identical to the preview is how OK_Click detects
                    // hand edits. Any edit made in the editor is replaced on the next form change.
                    txtJsonEditor.Text = jsonData;
                }
            }
            catch (Exception ex)
            {
                txtJsonPreview.Text = $"Error generating JSON: {ex.Message}";
            }
        }

        /// <summary>
        /// Validate required fields based on ServiceNow schema
        /// </summary>
        private void ValidateRequiredFields()
        {
            var missingFields = new List<string>();

            // Check required fields from schema
            if (_requiredFields.Contains("short_description") && string.IsNullOrWhiteSpace(txtShortDescription.Text))
                missingFields.Add("Short Description");

            // Whitespace-only text counts as missing.
            if (_requiredFields.Contains("description") && string.IsNullOrWhiteSpace(txtDescription.Text))
                missingFields.Add("Description");

            // Update validation indicator
            if (missingFields.Any())
            {
                // For example, "Required: Short Description, Description".
                txtRequiredFields.Text = $"Required: {string.Join(", ", missingFields)}";
            }
            else
            {
                txtRequiredFields.Text = "";
            }
        }

        #endregion

        #region JSON Editor Support

        /// <summary>
        /// Refresh Schema button click - Load from ServiceNow
        /// </summary>
        private async void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Update status to show we're loading
                btn_RefreshSchema.IsEnabled = false;
                // The button stays disabled while loading so a second click cannot start an
                // overlapping load. The finally block re-enables it on every path.
                btn_RefreshSchema.Content = "Loading...";
                txt_Status.Text = "Loading schema from ServiceNow...";

                // Attempt to get ServiceNow connection and load schema
                var connection = await TryGetServiceNowConnection();
                // A null connection, including any failure swallowed by
                // TryGetServiceNowConnection, takes the default schema path.
                if (connection != null)
                {
                    await LoadSchemaFromServiceNow(connection);
                }
                else
                {
                    // Fallback to default schema if connection fails
                    LoadDefaultSchema();
                    // Replaces the status set by LoadDefaultSchema so it includes the mandatory
                    // count. With the built-in list it reads "29 fields, 1 mandatory".
                    txt_Status.Text = $"Default schema loaded - {_availableFields.Count} fields, {_requiredFields.Count} mandatory";
                }

                ValidateRequiredFields();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error reading from system: {ex.Message}", "Error",
                              MessageBoxButton.OK, MessageBoxImage.Error);
                // LoadSchemaFromServiceNow handles its own failures, so this path covers errors
                // raised elsewhere in the handler.
                LoadDefaultSchema();
                // Set after LoadDefaultSchema so this text replaces its status.
                txt_Status.Text = "Schema load failed";
            }
            finally
            {
                btn_RefreshSchema.IsEnabled = true;
                btn_RefreshSchema.Content = "Refresh Schema";
            }
        }

        /// <summary>
        /// Attempt to get ServiceNow connection from the activity
        /// </summary>
        private async Task<ServiceNowClient> TryGetServiceNowConnection()
        {
            try
            {
                // Try to get connection from the activity model
                if (_activityModelItem != null)
                {
                    // Any failure here, including a missing property, returns null through the
                    // catch.
                    var connectionModelProperty = _activityModelItem.Properties["Connection"];
                    if (connectionModelProperty?.Value != null)
                    {
                        // `as` gives null when the value is not a ServiceNowClient, which the
                        // caller treats like having no connection.
                        var connection = connectionModelProperty.Value.GetCurrentValue() as ServiceNowClient;
                        return connection;
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Load schema from ServiceNow using the connection
        /// </summary>
        private async Task LoadSchemaFromServiceNow(ServiceNowClient client)
        {
            try
            {
                // Runs off the UI thread, so the window stays responsive while "Loading..." is
                // shown.
                await Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(1000); // Simulate network delay for visual feedback
                });

                // Attempt to get the incident schema from ServiceNow
                var schemaResponse = client.GetIncidentSchema();

                if (!string.IsNullOrEmpty(schemaResponse))
                {
                    // Parse the actual ServiceNow schema response
                    dynamic schemaData = JsonConvert.DeserializeObject(schemaResponse);

                    // The response must have a non-null "result"; otherwise the code falls through
                    // to the throw below and the default schema is used.
                    if (schemaData != null && schemaData.result != null)
                    {
                        // The lists are cleared only after the response has parsed. Names are not
                        // de-duplicated, so a repeated element is counted twice.
                        _availableFields.Clear();
                        _requiredFields.Clear();

                        // ServiceNow returns schema with actual mandatory fields
                        foreach (var element in schemaData.result)
                        {
                            string fieldName = element.element?.ToString();
                            // Compared as text, so both the JSON boolean true (which prints as
                            // "True") and the string "true" count. A missing flag counts as not
                            // mandatory.
                            bool isMandatory = element.mandatory?.ToString()?.Equals("true", StringComparison.OrdinalIgnoreCase) == true;

                            if (!string.IsNullOrEmpty(fieldName))
                            {
                                _availableFields.Add(fieldName);

                                if (isMandatory)
                                {
                                    _requiredFields.Add(fieldName);
                                }
                            }
                        }

                        // Update status and show success
                        txt_Status.Text = $"Schema loaded successfully - {_availableFields.Count} fields available";

                        // Show what mandatory fields were found
                        MessageBox.Show($"✓ ServiceNow Schema Loaded Successfully!\n\n" +
                                      $"Total Fields: {_availableFields.Count}\n" +
                                      $"Required Fields: {_requiredFields.Count}\n" +
                                      $"Mandatory: {string.Join(", ", _requiredFields.Take(5))}" +
                                      (_requiredFields.Count > 5 ? "..." : ""),
                                      "Schema Loaded", MessageBoxButton.OK, MessageBoxImage.Information);

                        // Only this return skips the throw. An empty response or a missing result
                        // always ends in the default schema.
                        return; // Successfully loaded live schema
                    }
                }

                // If we couldn't parse the response, fall through to error
                throw new Exception("Invalid schema response from ServiceNow");
            }
            catch (Exception ex)
            {
                // If live schema loading fails, fall back to default
                MessageBox.Show($"Failed to load live schema: {ex.Message}\nUsing default schema.",
                              "Schema Load Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                // LoadDefaultSchema shows its own message box, so the user sees this warning
                // followed by a second dialog.
                LoadDefaultSchema();
            }
        }

        /// <summary>
        /// Load default ServiceNow incident schema with TOTAL fields
        /// </summary>
        private void LoadDefaultSchema()
        {
            // Default ServiceNow incident schema - comprehensive list
            _availableFields = new List<string>
            {
                // Core Problem Fields
                "short_description",        // Required
                "description",

                // Classification Fields
                "category",                 // Optional
                "impact",                   // Optional (1-High, 2-Medium, 3-Low)
                "urgency",                  // Optional (1-High, 2-Medium, 3-Low)
                "priority",                 // Calculated from impact/urgency

                // Resolution Fields
                "workaround",               // Optional
                "root_cause",              // Optional
                "resolution",              // Optional
                "state",                   // New, In Progress, Resolved, Closed

                // Assignment & Tracking
                "assigned_to",             // User assignment
                "assignment_group",        // Group assignment
                "opened_by",              // Creator of the problem
                "opened_at",              // When problem was created

                // Closure Information
                "closed_at",              // When problem was closed
                "close_notes",            // Closure notes

                // System Information
                "sys_id",                 // ServiceNow unique ID
                "number",                 // Problem number (auto-generated)
                "caller_id",              // Who reported it
                "location",               // Physical location
                "cmdb_ci",               // Configuration item affected

                // Additional Fields
                "business_service",       // Business service affected
                "company",               // Customer company
                "contact_type",          // How it was reported
                "work_notes",            // Work journal entries

                // Problem-Specific Fields
                "problem_state",         // Problem-specific state
                "known_error",           // Whether it's a known error
                "duplicate_of",          // If duplicate, points to original
                "related_incidents"      // Related incident references
            };

            // The lists are replaced with new instances, not cleared. The default marks only
            // short_description as mandatory.
            _requiredFields = new List<string> { "short_description" };

            // Btn_RefreshSchema_Click may overwrite this status right after it returns.
            txt_Status.Text = $"Default schema loaded - {_availableFields.Count} fields available";

            MessageBox.Show($"⚠ Using Default Schema (No ServiceNow Connection)\n\n" +
                          $"Total Fields: {_availableFields.Count}\n" +
                          $"Required Fields: {_requiredFields.Count}\n" +
                          $"Note: Connect to ServiceNow for live schema with actual mandatory fields.",
                          "Default Schema", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Handle JSON editor changes
        /// </summary>
        private void JsonEditor_Changed(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handle refresh schema button
        /// </summary>
        private void RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            // The async handler is not awaited, so this returns at its first await while loading
            // continues.
            Btn_RefreshSchema_Click(sender, e);
        }

        /// <summary>
        /// Load form data from JSON editor
        /// </summary>
        private void LoadFromJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set before any field is assigned and reset in finally, so a parse error cannot
                // leave the flag on.
                _isUpdatingFromJson = true;
                dynamic data = JsonConvert.DeserializeObject(txtJsonEditor.Text);

                // A key missing from the JSON clears the text box to "". Combo boxes instead keep
                // their selection when the key is missing or empty.
                txtShortDescription.Text = data?.short_description?.ToString() ?? "";
                txtDescription.Text = data?.description?.ToString() ?? "";
                txtWorkaround.Text = data?.workaround?.ToString() ?? "";
                txtRootCause.Text = data?.root_cause?.ToString() ?? "";
                txtResolution.Text = data?.resolution?.ToString() ?? "";

                // Set ComboBox values from JSON
                SetComboBoxValue(cmbCategory, data?.category?.ToString());
                SetComboBoxValue(cmbImpact, data?.impact?.ToString());
                SetComboBoxValue(cmbUrgency, data?.urgency?.ToString());
                SetComboBoxValue(cmbPriority, data?.priority?.ToString());

                MessageBox.Show("Form loaded from JSON successfully!", "Success",
                              MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading from JSON: {ex.Message}", "Error",
                              MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                _isUpdatingFromJson = false;
                // Runs after the flag is reset, so the editor is regenerated from the form. Keys
                // the form has no field for disappear from the editor.
                UpdateJsonPreview();
                ValidateRequiredFields();
            }
        }

        #endregion

        #region Event Handlers


        /// <summary>
        /// Handle OK button - return problem as JSON
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Create JSON string to return
                string jsonResult;

                // Check if JSON editor has valid content that differs from preview
                if (!string.IsNullOrWhiteSpace(txtJsonEditor.Text) && txtJsonEditor.Text != txtJsonPreview.Text)
                {
                    // Validate and use JSON editor content (advanced user path)
                    var testDeserialize = JsonConvert.DeserializeObject(txtJsonEditor.Text);
                    // The editor JSON is round-tripped to compact form, keeping its keys as typed,
                    // including ones the form lacks. Invalid JSON throws, DialogResult stays
                    // unset, and the dialog stays open.
                    jsonResult = JsonConvert.SerializeObject(JsonConvert.DeserializeObject(txtJsonEditor.Text), Formatting.None);
                }
                else
                {
                    // Build JSON from form fields (normal user path)
                    var data = new
                    {
                        short_description = txtShortDescription.Text,
                        description = txtDescription.Text,
                        category = GetComboBoxValue(cmbCategory),
                        impact = GetComboBoxValue(cmbImpact),
                        urgency = GetComboBoxValue(cmbUrgency),
                        priority = GetComboBoxValue(cmbPriority),
                        workaround = txtWorkaround.Text,
                        root_cause = txtRootCause.Text,
                        resolution = txtResolution.Text
                    };

                    // Compact output, while the preview is indented. The two strings therefore
                    // never need to match each other.
                    jsonResult = JsonConvert.SerializeObject(data, Formatting.None);
                }

                // Assigned before DialogResult, because setting DialogResult closes a dialog shown
                // with ShowDialog. Callers read ProblemData after it returns true.
                ProblemData = jsonResult;
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error creating problem data: {ex.Message}", "Error",
                              MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Get ComboBox selected value or editable text
        /// </summary>
        private string GetComboBoxValue(ComboBox comboBox)
        {
            // If editable with text, return the text (supports ServiceNow variables)
            if (comboBox.IsEditable && !string.IsNullOrEmpty(comboBox.Text))
            {
                // Editable text, such as a bound variable, takes priority over the selected item.
                return comboBox.Text;
            }

            // Otherwise return the selected item
            var selectedItem = comboBox.SelectedItem as ComboBoxItem;
            // Tag is preferred. Otherwise the first space-separated word of Content is used, so "2
            // - Medium" gives "2". With no selection the result is "".
            return selectedItem?.Tag?.ToString() ?? selectedItem?.Content?.ToString()?.Split(' ')[0] ?? "";
        }

        /// <summary>
        /// Handle Cancel button
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog and leaves ProblemData unchanged.
            DialogResult = false;
        }

        #endregion
    }
}
