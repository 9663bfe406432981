/*
 * Builds the dialog's field schema from a live ServiceNow instance: it reads the incident schema
 * through ServiceNowClient, turns each usable entry into an IncidentField in _schemaFields, and
 * fetches choice or reference lists for choice and reference fields. If short_description is still
 * missing it adds fields from the sys_dictionary query. It then reports counts in the status bar
 * and generates the form. Any exception sends control to LoadEnhancedDefaultSchema instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media.Animation;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Interaktionslogik für IncidentFormDialog.xaml
    /// </summary>
    public partial class IncidentFormDialog : Window
    {
        /// <summary>
        /// Must start on the UI thread, because it sets txt_Status before the first await. The
        /// await captures the dispatcher context, so the rest also runs on the UI thread, including
        /// the synchronous client calls.
        /// </summary>
        private async Task LoadSchemaFromClient(ServiceNowClient client)
        {
            try
            {
                // Realistische Warteanimation
                txt_Status.Text = "Fetching schema from ServiceNow...";
                // The one-second delay runs on a pool thread, so the UI thread is free during it
                // and can draw the status text first.
                await Task.Run(() => System.Threading.Thread.Sleep(1000));
                
                var sSchemaResponse = client.GetIncidentSchema();
        
                // GetIncidentSchema returns "{}" on a non-success status. That passes this check,
                // but its result is null, so the inner block is skipped with no status change and
                // no fallback.
                if (!string.IsNullOrEmpty(sSchemaResponse))
                {
                    dynamic oSchemaData = JsonConvert.DeserializeObject(sSchemaResponse);
                    // A new dictionary replaces any earlier schema on every call, before the
                    // result is checked.
                    _schemaFields = new Dictionary<string, IncidentField>();

                    if (oSchemaData != null && oSchemaData.result != null)
                    {
                        ValidateSchemaResponse(oSchemaData);
                        int mandatoryFields = 0;
                        int choiceFields = 0;
                        int referenceFields = 0;

                        // ERST alle Felder laden
                        foreach (var oElement in oSchemaData.result)
                        {
                            string sElement = oElement.element?.ToString();
                            // A missing type is treated as "string".
                            string sInternalType = oElement.type?.ToString() ?? "string";
                            string sColumnLabel = oElement.label?.ToString();
                            string sChoiceTable = oElement.choice_table?.ToString();
                            string sReadOnly = oElement.read_only?.ToString();
                            var sMandatory = oElement.mandatory?.ToString();

                            // Only "true", "1" or "yes", in any case, count as mandatory.
                            // IsCriticalField is asked only when the value is missing or empty, so
                            // an explicit "false" is never overridden.
                            bool bRequired = false;
                            if (!string.IsNullOrEmpty(sMandatory))
                            {
                                bRequired = sMandatory.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                                            sMandatory.Equals("1", StringComparison.OrdinalIgnoreCase) ||
                                            sMandatory.Equals("yes", StringComparison.OrdinalIgnoreCase);
                            }
                            else if (IsCriticalField(sElement)) // Override für kritische Felder
                            {
                                bRequired = true;
                            }

                            // Read-only accepts only "true" or "1"; "yes" is not counted here.
                            bool bReadOnly = !string.IsNullOrEmpty(sReadOnly) &&
                                             (sReadOnly.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                                              sReadOnly.Equals("1", StringComparison.OrdinalIgnoreCase));
                            
                            // Field mit korrekter Required-Erkennung:
                            IncidentField oField = new IncidentField()
                            {
                                Name = sElement,
                                Label = sColumnLabel,
                                Type = sInternalType,
                                Required = bRequired,
                                MaxLength = int.TryParse(oElement.max_length?.ToString(), out int maxLen) ? maxLen : (int?)null,
                                DefaultValue = oElement.default_value?.ToString()
                            };
                            
                            // Skip read-only and system fields
                            if (!bReadOnly && !string.IsNullOrEmpty(oField.Name) && 
                                !IsSystemField(sElement))
                            {
                                if (string.IsNullOrEmpty(oField.Label))
                                {
                                    oField.Label = FormatFieldName(oField.Name);
                                }

                                // Counted before choice handling, so a mandatory choice field
                                // dropped later by continue still counts. The counter can
                                // therefore exceed the required fields actually stored.
                                if (oField.Required)
                                {
                                    mandatoryFields++;
                                }

                                // ZWEITER Schritt: Choice/Reference-Felder laden
                                if (oField.Type == "choice")
                                {
                                    // Counted before the choices load, so dropped choice fields
                                    // are counted too.
                                    choiceFields++;
                                    try
                                    {
                                        txt_Status.Text = $"Loading choices for {oField.Label}...";
                                        
                                        // GetChoiceValues catches its own errors and returns "{}".
                                        // Its result is null, so Choices stays unset and the field
                                        // is kept as "choice". This catch covers errors raised
                                        // while reading the JSON.
                                        var choicesResponse = client.GetChoiceValues("incident", sElement);
                                        dynamic choicesData = JsonConvert.DeserializeObject(choicesResponse);
                                
                                        if (choicesData != null && choicesData.result != null)
                                        {
                                            oField.Choices = new Dictionary<string, string>();
                                            foreach (var choice in choicesData.result)
                                            {
                                                string value = choice.value?.ToString();
                                                string label = choice.label?.ToString();

                                                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(label))
                                                {
                                                    // A repeated value keeps the last label.
                                                    oField.Choices[value] = label;
                                                }
                                            }
                                            
                                            // Choice fields without any choices are skipped
                                            if (!oField.Choices.Any())
                                            {
                                                // continue skips the store at 304, so the field is
                                                // left out of the form.
                                                continue;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Mandatory fields stay usable as plain text input, others are skipped
                                        if (oField.Required)
                                        {
                                            // A mandatory field whose choices failed becomes free
                                            // text with a hint, so it can still be filled in.
                                            oField.Type = "string";
                                            oField.Placeholder = $"Enter {oField.Label} value";
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                }
                                else if (oField.Type == "reference" && !string.IsNullOrEmpty(sChoiceTable))
                                {
                                    referenceFields++;
                                    try
                                    {
                                        txt_Status.Text = $"Loading reference data for {oField.Label}...";
                                        
                                        // With the client defaults this returns at most 100 active
                                        // rows ordered by name.
                                        var refResponse = client.GetReferenceData(sChoiceTable, "name", "sys_id");
                                        dynamic refData = JsonConvert.DeserializeObject(refResponse);
                                
                                        if (refData != null && refData.result != null)
                                        {
                                            oField.Choices = new Dictionary<string, string>();
                                            foreach (var refItem in refData.result)
                                            {
                                                string sysId = refItem.sys_id?.ToString();
                                                string name = refItem.name?.ToString();
                                        
                                                if (!string.IsNullOrEmpty(sysId) && !string.IsNullOrEmpty(name))
                                                {
                                                    oField.Choices[sysId] = name;
                                                }
                                            }
                                    
                                            // Only a non-empty list marks the field as a
                                            // searchable reference; sys_id is the key and name the
                                            // shown text.
                                            if (oField.Choices.Any())
                                            {
                                                oField.IsSearchableReference = true;
                                            }
                                            else
                                            {
                                                // No reference choices - mandatory fields become plain text input
                                                if (oField.Required)
                                                {
                                                    // A non-mandatory reference with an empty list keeps
                                                    // type "reference" and gets no Choices entries.
                                                    oField.Type = "string";
                                                    oField.Placeholder = $"Enter {oField.Label} (ID or name)";
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Both branches turn the field into free text with the
                                        // same hint, whatever its Required flag.
                                        if (oField.Required)
                                        {
                                            oField.Type = "string";
                                            oField.Placeholder = $"Enter {oField.Label} (ID or name)";
                                        }
                                        else
                                        {
                                            oField.Type = "string";
                                            oField.Placeholder = $"Enter {oField.Label} (ID or name)";
                                        }
                                    }
                                }

                                // Keyed by element, so a later entry with the same name overwrites
                                // an earlier one.
                                _schemaFields[sElement] = oField;
                            }
                        }
                        
                        // Runs once all fields from the main response are in the dictionary and
                        // before the short_description check.
                        ApplyMandatoryFieldFallbackLogic();
                        
                        // Validate that critical mandatory fields were loaded
                        if (!_schemaFields.ContainsKey("short_description"))
                        {
                            txt_Status.Text = "Trying alternative schema method - short_description missing...";
                            
                            try
                            {
                                // Alternative: Try sys_dictionary for field metadata
                                var sAlternativeSchema = client.GetIncidentSchemaAlternative();
                                if (!string.IsNullOrEmpty(sAlternativeSchema))
                                {
                                    dynamic oAltSchema = JsonConvert.DeserializeObject(sAlternativeSchema);
                                    if (oAltSchema != null && oAltSchema.result != null)
                                    {
                                        foreach (var oElement in oAltSchema.result)
                                        {
                                            string sElement = oElement.element?.ToString();
                                            string sInternalType = oElement.type?.ToString();
                                            string sColumnLabel = oElement.label?.ToString();
                                            string sMandatory = oElement.mandatory?.ToString();
                                            // Here only "true" counts as mandatory, unlike "1" or
                                            // "yes" in the main loop.
                                            bool bIsMandatory = !string.IsNullOrEmpty(sMandatory) && 
                                                               sMandatory.Equals("true", StringComparison.OrdinalIgnoreCase);
                                            
                                            // Only adds names not already present. These entries
                                            // skip the read-only and system-field filters and get
                                            // no choice or reference lists.
                                            if (!string.IsNullOrEmpty(sElement) && !_schemaFields.ContainsKey(sElement))
                                            {
                                                string sType = sInternalType ?? "string";
                                                string sLabel = sColumnLabel ?? FormatFieldName(sElement);
                                                
                                                IncidentField oField = new IncidentField
                                                {
                                                    Name = sElement,
                                                    Label = sLabel,
                                                    Type = sType,
                                                    Required = bIsMandatory || IsCriticalField(sElement),
                                                    MaxLength = int.TryParse(oElement.max_length?.ToString(), out int maxLen) ? maxLen : (int?)null,
                                                    DefaultValue = oElement.default_value?.ToString()
                                                };
                                                
                                                _schemaFields[sElement] = oField;
                                                
                                                // The counter rises only for short_description,
                                                // whether or not its mandatory flag is set.
                                                if (sElement == "short_description")
                                                {
                                                    mandatoryFields++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Alternative schema failed
                            }
                        }
                        
                        // Update UI für Live-Schema Status
                        txt_SchemaStatus.Text = "Live schema loaded";
                        // FindResource throws if no resource with this key can be found, and the
                        // outer catch then takes over.
                        txt_SchemaStatus.Foreground = (SolidColorBrush)FindResource("SuccessBrush");
                        txt_FieldCount.Text = _schemaFields.Count.ToString();
                        
                        // Detailliertere Info mit Pflichtfeld-Debug
                        string statusMessage = $"Schema loaded: {_schemaFields.Count} fields from ServiceNow";
                        // Example: 12 fields with counters 3, 2 and 1 give "Schema loaded: 12
                        // fields from ServiceNow (3 mandatory, 2 choice, 1 reference)".
                        if (mandatoryFields > 0)
                        {
                            statusMessage += $" ({mandatoryFields} mandatory, {choiceFields} choice, {referenceFields} reference)";
                        }
                        else
                        {
                            statusMessage += $" (WARNING: No mandatory fields detected - check ServiceNow configuration)";
                        }
                        
                        txt_Status.Text = statusMessage;
                        txt_Status.Foreground = mandatoryFields > 0 ? 
                            (SolidColorBrush)FindResource("SuccessBrush") : 
                            (SolidColorBrush)FindResource("WarningBrush");
                        
                        // Debug-Info über erkannte Pflichtfelder
                        var requiredFields = _schemaFields.Values.Where(f => f.Required).Select(f => f.Name).ToList();
                        
                        if (requiredFields.Any())
                        {
                            // BeginInvoke at Background priority queues the append until the
                            // current work ends. Because Dispatcher.Invoke below runs at once on
                            // this same thread, the suffix is added to the text set at 413, e.g.
                            // "Schema loaded successfully - 12 fields available - 3 Pflichtfelder
                            // erkannt".
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // If required fields exist but the counter is zero, nothing is
                                // appended.
                                if (mandatoryFields > 0)
                                {
                                    txt_Status.Text += $" - {mandatoryFields} Pflichtfelder erkannt";
                                    txt_Status.Foreground = (SolidColorBrush)FindResource("SuccessBrush");
                                }
                            }), System.Windows.Threading.DispatcherPriority.Background);
                        }
                        else
                        {
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // Runs after the text set at 413 and extends it in the same way.
                                txt_Status.Text += " - WARNUNG: Keine Pflichtfelder erkannt";
                                txt_Status.Foreground = (SolidColorBrush)FindResource("WarningBrush");
                            }), System.Windows.Threading.DispatcherPriority.Background);
                        }

                        // Generate UI mit Live-Daten
                        this.Dispatcher.Invoke(new Action(() => {
                            // Called on the UI thread, so it runs at once, and the text set at 381
                            // is replaced before any queued appends.
                            GenerateFormFields();
                            txt_FieldCount.Text = _schemaFields.Count.ToString();
                            txt_Status.Text = $"Schema loaded successfully - {_schemaFields.Count} fields available";
                            txt_Status.Foreground = (SolidColorBrush)FindResource("SuccessBrush");
                        }));
                        // This second call runs only when the counter is zero, and after the form
                        // has already been generated.
                        if (mandatoryFields == 0)
                        {
                            // FALLBACK: If no mandatory fields detected, manually set critical ones
                            ApplyMandatoryFieldFallbackLogic();
                        }
                    }
                }
                else
                {
                    // Reached only for a null or empty body, since GetIncidentSchema otherwise
                    // returns the body or "{}".
                    throw new Exception("Empty schema response from ServiceNow");
                }
            }
            catch (Exception ex)
            {
                // Catches everything raised above, including client exceptions, which
                // GetIncidentSchema does not catch. _schemaFields may hold a partly built set here
                // when the default schema load begins.
                txt_Status.Text = "Error loading live schema: " + ex.Message;
                txt_Status.Foreground = (SolidColorBrush)FindResource("ErrorBrush");
        
                // Fallback zu erweitertem Schema
                await LoadEnhancedDefaultSchema();
            }
        }
    }
}
