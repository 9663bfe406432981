using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// ServiceNow Incident Form Dialog
    /// 
    /// SCHEMA STRUCTURE: { "result": [{ "element": "field_name", "mandatory": "true/false", "label": "Field Label" }] }
    /// </summary> 
    public partial class IncidentFormDialog : Window
    {
        /// <summary>
        /// STANDARDIZED schema validation using the proven ServiceNow { "result": [...] } structure
        /// </summary>
        private void ValidateSchemaResponse(dynamic schemaData)
        {
            // Any failure while reading the schema is swallowed and leaves the status text as it
            // was.
            try
            {
                dynamic result = schemaData.result;
                // A response without a result key is treated as nothing to check and leaves the
                // status unchanged.
                if (result == null) return;

                var mandatoryFieldsFound = new List<string>();
                int totalFieldsFound = 0;
                int rawTrueCount = 0;
                int rawValueCount = 0;
 				
                // STANDARDIZED PARSING: ServiceNow { "result": [...] } structure only
                foreach (var field in result)
                {
                    totalFieldsFound++;
                    // The null-conditional keeps a field without an element key from throwing,
                    // though a null element is still added to the list.
                    string fieldElement = field.element?.ToString();
                    string fieldMandatoryRaw = field.mandatory?.ToString();

                    // Fields with a missing or empty mandatory value are counted in the total but
                    // not in rawValueCount.
                    if (!string.IsNullOrEmpty(fieldMandatoryRaw))
                    {
                        rawValueCount++;
                        // Only "true", "1" or "yes" in any case count as mandatory. Every other
                        // non-empty value counts as not mandatory.
                        if (fieldMandatoryRaw.Equals("true", StringComparison.OrdinalIgnoreCase) || 
                            fieldMandatoryRaw.Equals("1", StringComparison.OrdinalIgnoreCase) || 
                            fieldMandatoryRaw.Equals("yes", StringComparison.OrdinalIgnoreCase))
                        {
                            rawTrueCount++;
                            mandatoryFieldsFound.Add(fieldElement);
                        }
                    }
                }

                // Warn only when fields came back but none was flagged. An empty result array
                // shows no warning.
                if (rawTrueCount == 0 && totalFieldsFound > 0)
                {
                    txt_Status.Text = "WARNING: No mandatory fields detected from ServiceNow - using fallback logic";
                    txt_Status.Foreground = FindResource("WarningBrush") as SolidColorBrush;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handle Quick Binding button click for raw JSON editor
        /// </summary>
        private void Btn_insertQB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var quickBindingValues = GetQuickBindingValues();
                
                // With no binding values there is nothing to pick from, so the plain placeholder
                // is inserted.
                if (quickBindingValues != null && quickBindingValues.Any())
                {
                    // Create and show the quick binding popup for raw JSON
                    var popup = new QuickBindingPopup(quickBindingValues, txt_RawJsonEditor, _activityModelItem);
                    // Owner keeps the modal popup above this dialog while ShowDialog blocks.
                    popup.Owner = this;
                    popup.ShowDialog();
                }
                else
                {
                    // Fallback: Insert basic UsingQuery syntax
                    InsertBasicUsingSyntax(txt_RawJsonEditor);
                }
            }
            catch (Exception ex)
            {
                // Even after an error, the placeholder is inserted so the click still puts
                // something in the editor.
                System.Windows.MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Quick Binding Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                
                // Fallback: Insert basic UsingQuery syntax
                InsertBasicUsingSyntax(txt_RawJsonEditor);
            }
        }

        /// <summary>
        /// Get QuickBinding values including GlobalVariables
        /// </summary>
        private List<QuickBindingValues> GetQuickBindingValues()
        {
            try
            {
                // Use the activity from RALVIDORActivityBase
                if (_ralvidorBase != null && _ralvidorBase.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
                {
                    return _ralvidorBase.DropdownValues;
                }
                
                // Fallback: return empty list
                return new List<QuickBindingValues>();
            }
            catch (Exception)
            {
                // Failures collapse to an empty list, so callers insert the placeholder instead of
                // opening the popup.
                return new List<QuickBindingValues>();
            }
        }

        /// <summary>
        /// Handle Quick Binding button clicks for each form field and raw JSON editor
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var fieldName = button?.Tag?.ToString();
            
            // Buttons without a Tag have no target field and are ignored.
            if (string.IsNullOrEmpty(fieldName)) return;

            // Find the corresponding target
            var targetTextBox = GetTargetTextBox(fieldName);
            if (targetTextBox != null)
            {
                try
                {
                    // Get QuickBinding values from the activity
                    var quickBindingValues = GetQuickBindingValues();
                    
                    if (quickBindingValues != null && quickBindingValues.Any())
                    {
                        // Create and show the quick binding popup
                        var popup = new QuickBindingPopup(quickBindingValues, targetTextBox, _activityModelItem);
                        popup.Owner = this;
                        popup.ShowDialog();
                    }
                    else
                    {
                        // Fallback: Insert basic UsingQuery syntax
                        InsertBasicUsingSyntax(targetTextBox);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Quick Binding Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    
                    // Fallback: Insert basic UsingQuery syntax
                    InsertBasicUsingSyntax(targetTextBox);
                }
            }
        }

        /// <summary>
        /// Fallback: Insert basic UsingQuery syntax
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            string usingSyntax = "${Using:}";
            
            if (targetTextBox != null)
            {
                // Insert at cursor position
                var position = targetTextBox.CaretIndex;
                // Replacing Text resets the caret, so the caret is set again on the next line.
                targetTextBox.Text = targetTextBox.Text.Insert(position, usingSyntax);
                // Put the caret just before the closing brace so typing fills the binding name.
                // For example, inserting the 9-character "${Using:}" at caret 5 leaves the caret
                // at 13, between ':' and '}'.
                targetTextBox.CaretIndex = position + usingSyntax.Length - 1;
                targetTextBox.Focus();
            }
        }

        /// <summary>
        /// Find the TextBox corresponding to a field name
        /// </summary>
        private TextBox GetTargetTextBox(string fieldName)
        {
            // The "RawJson" tag targets the raw editor directly and skips the form search.
            if (fieldName == "RawJson")
            {
                return txt_RawJsonEditor;
            }
            else
            {
                // Find TextBox within DockPanels in form fields
                var formTextBoxes = FindFormTextBoxes();
                // An unmatched field name falls back to the raw JSON editor, so a binding is never
                // silently dropped.
                return formTextBoxes.FirstOrDefault(tb => tb.Name == $"field_{fieldName}") ?? txt_RawJsonEditor;
            }
        }

        /// <summary>
        /// Find TextBox controls within DockPanels in the FormFields panel
        /// </summary>
        private IEnumerable<TextBox> FindFormTextBoxes()
        {
            var textBoxes = new List<TextBox>();
            
            // Only StackPanels directly under panel_FormFields are scanned, down to StackPanel,
            // inner StackPanel and DockPanel. TextBoxes nested deeper are not found, and their
            // buttons end up targeting the raw JSON editor.
            foreach (var stackPanel in panel_FormFields.Children.OfType<StackPanel>())
            {
                foreach (var child in stackPanel.Children.OfType<FrameworkElement>())
                {
                    if (child is TextBox textBox)
                    {
                        textBoxes.Add(textBox);
                    }
                    else if (child is DockPanel dockPanel)
                    {
                        textBoxes.AddRange(dockPanel.Children.OfType<TextBox>());
                    }
                    else if (child is StackPanel innerStackPanel)
                    {
                        textBoxes.AddRange(innerStackPanel.Children.OfType<TextBox>());
                        
                        // Check for DockPanels within the inner StackPanel
                        foreach (var innerChild in innerStackPanel.Children.OfType<DockPanel>())
                        {
                            textBoxes.AddRange(innerChild.Children.OfType<TextBox>());
                        }
                    }
                }
            }
            
            return textBoxes;
        }
    }
}
