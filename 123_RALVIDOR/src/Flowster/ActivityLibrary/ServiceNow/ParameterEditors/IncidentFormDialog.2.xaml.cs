/*
 * Lets a WPF dialog edit incident field values through generated form controls and a JSON view of
 * the same data. Values are held in the shared _formData dictionary. UpdateJsonPreview turns that
 * dictionary into indented JSON. LoadDataIntoForm goes the other way, writing a dictionary into
 * controls that FindFormControl finds by the "field_" name prefix. Schema loading takes the
 * activity's Connection property or a connection found in the workflow, and falls back to a
 * default schema if neither yields a client. Once the schema is loaded, any stored IncidentData is
 * put back into the new controls.
 */
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Activities.Presentation.Model;
using System.Activities;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class IncidentFormDialog : Window
    {
        #region Placeholder Helper

        /// <summary>
        /// Uses the box's own Text to show the placeholder, in the secondary brush and in italics,
        /// so Text holds the placeholder string until the box gets focus. Each call adds another
        /// pair of focus handlers to the box.
        /// </summary>
        private void SetPlaceholder(TextBox textBox, string placeholder)
        {
            if (string.IsNullOrEmpty(textBox.Text))
            {
                textBox.Text = placeholder;
                textBox.Foreground = FindResource("TextSecondaryBrush") as System.Windows.Media.SolidColorBrush;
                textBox.FontStyle = FontStyles.Italic;
            }

            // Clears the box on focus only when its text is exactly the placeholder, then switches
            // back to primary, upright text.
            textBox.GotFocus += (s, e) =>
            {
                if (textBox.Text == placeholder)
                {
                    textBox.Text = "";
                    textBox.Foreground = FindResource("TextPrimaryBrush") as System.Windows.Media.SolidColorBrush;
                    textBox.FontStyle = FontStyles.Normal;
                }
            };

            // Shows the placeholder again only if the user leaves the box empty. Any other text is
            // left as typed.
            textBox.LostFocus += (s, e) =>
            {
                if (string.IsNullOrEmpty(textBox.Text))
                {
                    textBox.Text = placeholder;
                    textBox.Foreground = FindResource("TextSecondaryBrush") as System.Windows.Media.SolidColorBrush;
                    textBox.FontStyle = FontStyles.Italic;
                }
            };
        }

        #endregion

        #region JSON and Form Synchronization

        /// <summary>
        /// Leaves out entries whose value is null or whose ToString is empty. For example,
        /// {short_description: "Disk full", urgency: ""} serializes to just the short_description
        /// pair. The same JSON text goes to both the preview and the raw editor.
        /// </summary>
        private void UpdateJsonPreview()
        {
            // Stops reentry: while this flag is up, a nested call caused by setting the editors'
            // text returns at once. The finally block always lowers the flag again.
            if (_isUpdatingFromForm) return;

            _isUpdatingFromForm = true;
            try
            {
                // Serialize only the non-empty values of _formData
                string json = JsonConvert.SerializeObject(_formData.Where(kvp => !string.IsNullOrEmpty(kvp.Value?.ToString()))
                                                                   .ToDictionary(kvp => kvp.Key, kvp => kvp.Value), Formatting.Indented);
                txt_JsonPreview.Text = json;

                // Update raw editor
                txt_RawJsonEditor.Text = json;
            }
            catch (Exception ex)
            {
                // On a serialization error only the preview shows the message. The raw editor
                // keeps its previous text.
                txt_JsonPreview.Text = $"JSON Error: {ex.Message}";
            }
            finally
            {
                _isUpdatingFromForm = false;
            }
        }

        /// <summary>
        /// Returns early for a null dictionary. Each value is stored in _formData as a string, so a
        /// number 2 becomes "2". A key is stored even when no control for it is found, and it is
        /// then counted as missing.
        /// </summary>
        private void LoadDataIntoForm(Dictionary<string, object> data)
        {
            if (data == null) return;

            // Stays raised while controls are written and is lowered in finally, even if a lookup
            // throws, so code that checks it can tell these changes come from loaded data.
            _isUpdatingFromJson = true;
            try
            {
                int loadedFields = 0;
                int missingFields = 0;

                foreach (var kvp in data)
                {
                    string fieldName = kvp.Key;
                    string fieldValue = kvp.Value?.ToString() ?? "";
                    
                    // Empty or null values are skipped entirely. They are neither stored nor
                    // counted as loaded or missing.
                    if (string.IsNullOrEmpty(fieldValue)) continue;

                    // Update the data dictionary
                    _formData[fieldName] = fieldValue;

                    // Find and update the corresponding form field
                    var formControl = FindFormControl(fieldName);
                    if (formControl is TextBox textBox)
                    {
                        // Clear placeholder and set value
                        string placeholder = textBox.Tag?.ToString();
                        // The placeholder is recognised by comparing Text with the box's Tag. The
                        // clearing branch only runs when Tag holds the same string that
                        // SetPlaceholder shows.
                        if (!string.IsNullOrEmpty(placeholder) && textBox.Text == placeholder)
                        {
                            textBox.Text = "";
                            textBox.Foreground = FindResource("TextPrimaryBrush") as System.Windows.Media.SolidColorBrush;
                            textBox.FontStyle = FontStyles.Normal;
                        }
                        textBox.Text = fieldValue;
                        loadedFields++;
                    }
                    else if (formControl is ComboBox comboBox)
                    {
                        // Find the correct ComboBoxItem that matches the value
                        bool foundMatch = false;
                        
                        // First try exact Tag match
                        var itemByTag = comboBox.Items.Cast<ComboBoxItem>()
                            .FirstOrDefault(cbi => cbi.Tag?.ToString() == fieldValue);
                        
                        // Matching runs in three steps: a case-sensitive match on Tag first, then
                        // a case-insensitive match on Content, then free text if the box is
                        // editable. For example, "high" against an item with Content "High" and no
                        // matching Tag is picked in the second step.
                        if (itemByTag != null)
                        {
                            comboBox.SelectedItem = itemByTag;
                            foundMatch = true;
                        }
                        else
                        {
                            // Try case-insensitive Content match
                            var itemByContent = comboBox.Items.Cast<ComboBoxItem>()
                                .FirstOrDefault(cbi => cbi.Content?.ToString().Equals(fieldValue, StringComparison.OrdinalIgnoreCase) == true);
                            
                            if (itemByContent != null)
                            {
                                comboBox.SelectedItem = itemByContent;
                                foundMatch = true;
                            }
                            else if (comboBox.IsEditable)
                            {
                                // For editable ComboBox, set the Text property
                                comboBox.Text = fieldValue;
                                foundMatch = true;
                            }
                        }
                        
                        // A non-editable ComboBox with no matching item counts as missing, and its
                        // selection is left unchanged.
                        if (foundMatch)
                        {
                            loadedFields++;
                        }
                        else
                        {
                            missingFields++;
                        }
                    }
                    else
                    {
                        missingFields++;
                    }
                }

                // For example, 5 loaded and 2 missing gives "Loaded 5 field values (2 fields not
                // found - click 'Refresh Schema' if needed)" in the warning brush. With 0 missing
                // the message is shown in the success brush.
                string statusMessage = $"Loaded {loadedFields} field values";
                if (missingFields > 0)
                {
                    statusMessage += $" ({missingFields} fields not found - click 'Refresh Schema' if needed)";
                    txt_Status.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
                }
                else
                {
                    txt_Status.Foreground = FindResource("SuccessBrush") as System.Windows.Media.SolidColorBrush;
                }
                
                txt_Status.Text = statusMessage;
            }
            finally
            {
                _isUpdatingFromJson = false;
            }
        }

        /// <summary>
        /// Searches only StackPanel children of panel_FormFields, two levels deep, for an element
        /// named "field_" plus the field name. It returns the first match in child order, so a
        /// duplicate name further down is never reached.
        /// </summary>
        private FrameworkElement FindFormControl(string fieldName)
        {
            var containerPanels = panel_FormFields.Children.OfType<StackPanel>();
            
            foreach (var containerPanel in containerPanels)
            {
                var fieldRows = containerPanel.Children.OfType<FrameworkElement>();
                
                foreach (var fieldRow in fieldRows)
                {
                    // First try direct search by name
                    if (fieldRow.Name == $"field_{fieldName}")
                        return fieldRow;
                    
                    // If field row is a DockPanel (TextBox with placeholder)
                    if (fieldRow is DockPanel dockPanel)
                    {
                        // A DockPanel row is searched only for TextBox children. Other named
                        // controls inside it are not found here.
                        var textBox = dockPanel.Children.OfType<TextBox>()
                            .FirstOrDefault(tb => tb.Name == $"field_{fieldName}");
                        if (textBox != null)
                            return textBox;
                    }
                    
                    // If field row is a StackPanel (ComboBox + description)
                    if (fieldRow is StackPanel compactPanel)
                    {
                        // Check for direct child first
                        var directControl = compactPanel.Children.OfType<FrameworkElement>()
                            .FirstOrDefault(fe => fe.Name == $"field_{fieldName}");
                        // Inside a StackPanel row, a directly named child of any type takes
                        // priority over TextBoxes nested in that row's DockPanels.
                        if (directControl != null)
                            return directControl;
                        
                        // Look inside DockPanels within the StackPanel
                        foreach (var child in compactPanel.Children.OfType<DockPanel>())
                        {
                            var textBox = child.Children.OfType<TextBox>()
                                .FirstOrDefault(tb => tb.Name == $"field_{fieldName}");
                            if (textBox != null)
                                return textBox;
                        }
                    }
                }
            }
            
            // A null result makes LoadDataIntoForm count the field as missing.
            return null;
        }

        #endregion

        #region Incident Schema Loading

        private void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            LoadSchemaFromServiceNow();
        }

        /// <summary>
        /// Wraps the Task version so the click handler can start it without awaiting. Errors are
        /// handled inside the Task method's own try block.
        /// </summary>
        private async void LoadSchemaFromServiceNow()
        {
            await LoadSchemaFromServiceNowTask();
        }

        private async Task LoadSchemaFromServiceNowTask()
        {
            try
            {
                txt_Status.Text = "Loading schema...";
                txt_Status.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
                // The button stays disabled for the whole load and is re-enabled in finally,
                // whichever path is taken.
                btn_RefreshSchema.IsEnabled = false;
                
                // Try to get connection from the activity
                ServiceNowClient client = null;
                
                if (_activityModelItem != null)
                {
                    try
                    {
                        var connectionProperty = _activityModelItem.Properties["Connection"];
                        
                        if (connectionProperty?.Value != null)
                        {
                            // Reads the value currently set in the designer model, not a value
                            // from a running workflow.
                            var connectionValue = connectionProperty.Value.GetCurrentValue();
                            
                            // Check if it's a variable reference (InArgument<object>)
                            if (connectionValue is InArgument<object> inArgument)
                            {
                                txt_Status.Text = "Connection variable detected - attempting to find connection details...";
                                
                                // Try to find the connection from the workflow
                                client = await TryGetConnectionFromWorkflow();
                            }
                            else if (connectionValue is ServiceNowClient existingClient)
                            {
                                client = existingClient;
                                txt_Status.Text = "Using existing connection...";
                            }
                        }
                        
                        // If still no client, try to find one in the workflow
                        if (client == null)
                        {
                            client = await TryGetConnectionFromWorkflow();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A lookup error is reported but does not end the load. The code carries
                        // on with whatever client it had, usually null, which leads to the default
                        // schema; later messages then overwrite this status.
                        txt_Status.Text = $"Error accessing connection: {ex.Message}";
                    }
                }
                
                if (client != null)
                {
                    await LoadSchemaFromClient(client);
                    
                    // Load existing data after schema is loaded
                    if (!string.IsNullOrEmpty(IncidentData) && IncidentData.Trim() != "{}")
                    {
                        LoadExistingIncidentData();
                    }
                }
                else
                {
                    // Fallback on connection failure/absence - Load enhanced default schema
                    await LoadEnhancedDefaultSchema();
                    
                    // Show informative message about using default schema
                    var mandatoryCount = _schemaFields.Values.Count(f => f.Required);
                    txt_Status.Text = $"Default schema loaded - {_schemaFields.Count} fields, {mandatoryCount} mandatory";
                    txt_Status.Foreground = FindResource("SuccessBrush") as System.Windows.Media.SolidColorBrush;
                    
                    MessageBox.Show($"Default incident schema loaded for design-time use.\n\n" +
                                   $"Total Fields: {_schemaFields.Count}\n" +
                                   $"Mandatory Fields: {mandatoryCount}\n\n" +
                                   $"Note: At runtime, actual ServiceNow schema will be loaded automatically when a connection is available.",
                                   "Schema Loaded",
                                   MessageBoxButton.OK,
                                   MessageBoxImage.Information);
                    
                    if (!string.IsNullOrEmpty(IncidentData) && IncidentData.Trim() != "{}")
                    {
                        LoadExistingIncidentData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error in the client or default path ends up here. The default schema is then
                // loaded, but no message box is shown and IncidentData is not reapplied.
                txt_Status.Text = $"Schema loading failed: {ex.Message}";
                txt_Status.Foreground = FindResource("ErrorBrush") as System.Windows.Media.SolidColorBrush;
                txt_SchemaStatus.Text = "Load failed";
                txt_SchemaStatus.Foreground = FindResource("ErrorBrush") as System.Windows.Media.SolidColorBrush;
                
                // Load enhanced default schema instead of basic fallback
                await LoadEnhancedDefaultSchema();
            }
            finally
            {
                btn_RefreshSchema.IsEnabled = true;
            }
        }
        #endregion
    }
}
