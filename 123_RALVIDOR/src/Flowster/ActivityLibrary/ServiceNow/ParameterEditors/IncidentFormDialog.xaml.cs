/*
 * Builds the WPF dialog that edits a ServiceNow incident payload for a workflow activity. It keeps
 * a field schema in _schemaFields, renders one input per schema entry into panel_FormFields, and
 * records chosen values in _formData, which UpdateJsonPreview turns into the preview. The
 * constructor fixes the order of work: read the activity, install the built-in schema (which also
 * generates the form), then load any saved configuration from IncidentData or the activity's
 * properties into the form. Control event handlers write back to _formData and refresh the
 * preview. They skip that while _isUpdatingFromJson is set, so filling the form from JSON does not
 * echo back.
 */
using System;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Interaction logic for IncidentFormDialog.xaml
    /// </summary>
    public partial class IncidentFormDialog : Window
    {
        #region Properties

        /// <summary>
        /// Read by CreateFieldControl: required fields are flagged as mandatory only when this is
        /// IncidentAction.Create. It must therefore hold its final value before
        /// InitializeDefaultSchema generates the form in the constructor.
        /// </summary>
        public IncidentAction CurrentAction { get; set; }
        /// <summary>
        /// Raw saved configuration, either JSON or the legacy key=value text; empty or "{}" counts
        /// as no configuration. Values assigned through an object initializer arrive after the
        /// constructor has already tried to load it.
        /// </summary>
        public string IncidentData { get; set; } = "";
        public string CurrentIncidentId { get; set; } = "";

        #endregion

        #region Private Fields

        /// <summary>
        /// Designer model item of the activity being edited. When it is null, the lookup of
        /// configuration on activity properties is skipped.
        /// </summary>
        private ModelItem _activityModelItem;
        /// <summary>
        /// Set only when the model item's current value is a RALVIDORActivityBase; otherwise null.
        /// </summary>
        private RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// Field name to value for the incident being edited. Choice defaults are written here
        /// while controls are built, and control handlers add, replace or remove keys.
        /// </summary>
        private Dictionary<string, object> _formData;
        /// <summary>
        /// Field name to definition; GenerateFormFields iterates it to build the form, and
        /// InitializeDefaultSchema replaces it wholesale.
        /// </summary>
        private Dictionary<string, IncidentField> _schemaFields;
        private bool _isUpdatingFromForm = false;
        /// <summary>
        /// Set while the form is being filled from JSON. Every handler here that writes _formData
        /// returns early while it is true, so programmatic selections neither change _formData nor
        /// trigger another preview refresh.
        /// </summary>
        private bool _isUpdatingFromJson = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The null default lets the dialog open without an activity, and the as-cast leaves
        /// _ralvidorBase null for model items whose value is another type.
        /// </summary>
        public IncidentFormDialog(ModelItem activityModelItem = null)
        {
            InitializeComponent();
            _activityModelItem = activityModelItem;
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            var dv = _ralvidorBase?.DropdownValues;
            // _formData has to exist before InitializeDefaultSchema runs, because building the
            // urgency and impact combo boxes writes their default "3" into it.
            _formData = new Dictionary<string, object>();
            // _schemaFields starts empty and is replaced by the 22-entry default set below. The
            // calls that follow are ordered: the schema and form come first so saved data has
            // controls to land in, then the preview, which then reflects both the choice defaults
            // and any loaded values.
            _schemaFields = new Dictionary<string, IncidentField>();

            // Extract action and incident ID from activity
            ExtractActivityConfiguration();

            // Initialize with default schema
            InitializeDefaultSchema();

            // Load templates
            LoadTemplates();

            // Load existing configuration
            LoadExistingParameterConfiguration();

            // Update preview
            UpdateJsonPreview();

            // Update UI for current action
            UpdateUIForCurrentAction();

            // Initialize QB functionality
            InitializeQBFunctionality();
        }

        /// <summary>
        /// Uses the first configuration source that yields data: the IncidentData property, then an
        /// IncidentData, Data or Configuration property on the activity. Otherwise it reports a
        /// blank start. Each branch sets the status text and returns. The catch falls back to the
        /// same blank-start status, so a failed lookup here does not leave an error in the status
        /// line.
        /// </summary>
        private void LoadExistingParameterConfiguration()
        {
            try
            {
                // First, check if incident data is already set
                if (!string.IsNullOrEmpty(IncidentData) && IncidentData.Trim() != "{}")
                {
                    // Empty and "{}" are filtered here as well as inside LoadExistingIncidentData,
                    // so this branch only runs for real content.
                    LoadExistingIncidentData();

                    txt_Status.Text = "Existing incident configuration loaded";
                    txt_Status.Foreground = FindResource("SuccessBrush") as SolidColorBrush;

                    UpdateConfigurationStatus("Loaded from parameters", true);
                    return;
                }

                // Check for existing configuration via ModelProperty (for saved parameters)
                if (_activityModelItem != null)
                {
                    // Returns "" when no matching property carries a usable value, which falls
                    // through to the blank-start status.
                    string existingConfiguration = ExtractExistingConfigurationFromActivity();

                    if (!string.IsNullOrEmpty(existingConfiguration))
                    {
                        // Copied into IncidentData because LoadExistingIncidentData reads only
                        // that property. A stored "{}" still reaches this branch and reports
                        // success, but the loader then leaves the form unchanged.
                        IncidentData = existingConfiguration;
                        LoadExistingIncidentData();

                        txt_Status.Text = "Activity configuration loaded";
                        txt_Status.Foreground = FindResource("SuccessBrush") as SolidColorBrush;
                        UpdateConfigurationStatus("Loaded from activity", true);
                        return;
                    }
                }

                // No parameters found - ready for new configuration
                txt_Status.Text = "Ready for new incident configuration";
                txt_Status.Foreground = FindResource("TextSecondaryBrush") as SolidColorBrush;
                UpdateConfigurationStatus("", false);
            }
            catch (Exception)
            {
                txt_Status.Text = "Ready for new incident configuration";
                txt_Status.Foreground = FindResource("TextSecondaryBrush") as SolidColorBrush;
                UpdateConfigurationStatus("", false);
            }
        }

        #endregion

        #region Schema Management

        private void UpdateConfigurationStatus(string message, bool show)
        {
            try
            {
                if (show && !string.IsNullOrEmpty(message))
                {
                }
            }
            catch (Exception)
            {
                // UI elements might not exist
            }
        }

        /// <summary>
        /// Scans the activity's properties in order and stops at the first one named IncidentData,
        /// Data or Configuration that has a value. A string InArgument counts only when its
        /// expression is a Literal&lt;string&gt;. Any other expression has no fixed value to read,
        /// so the scan moves on. A plain string is returned as is and anything else through
        /// ToString. No match, or any exception, gives "". Example: Data holding an InArgument with
        /// Literal "urgency=2" returns "urgency=2".
        /// </summary>
        private string ExtractExistingConfigurationFromActivity()
        {
            try
            {
                // Look for a configuration property on the activity
                foreach (var prop in _activityModelItem.Properties)
                {
                    if (prop.Name == "IncidentData" || prop.Name == "Data" || prop.Name == "Configuration")
                    {
                        var value = prop.Value?.GetCurrentValue();
                        if (value != null)
                        {
                            // Handle InArgument<string> 
                            if (value is System.Activities.InArgument<string> inArg)
                            {
                                if (inArg.Expression is System.Activities.Expressions.Literal<string> literal)
                                {
                                    // A literal whose value is null still ends the scan, returning
                                    // "", which the caller treats as nothing found.
                                    return literal.Value ?? "";
                                }

                                continue;
                            }
                            else if (value is string strValue)
                            {
                                return strValue;
                            }

                            return value.ToString() ?? "";
                        }
                    }
                }

                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Parses IncidentData and hands a non-empty result to LoadDataIntoForm. JSON is tried
        /// first. Anything Json.NET rejects falls to ParseLegacyDataFormat, such as plain
        /// "urgency=2;impact=1" text or a JSON array. A JSON null or an empty object gives nothing
        /// to load, so the form keeps its current values. Load errors are shown as a warning in
        /// txt_Status instead of propagating.
        /// </summary>
        private void LoadExistingIncidentData()
        {
            try
            {
                if (!string.IsNullOrEmpty(IncidentData) && IncidentData.Trim() != "{}")
                {
                    Dictionary<string, object> parsedData = null;

                    // Try to parse as JSON first
                    try
                    {
                        // JSON numbers and nested objects are not converted to strings here;
                        // LoadDataIntoForm receives the deserialized values as they are.
                        parsedData = JsonConvert.DeserializeObject<Dictionary<string, object>>(IncidentData);
                    }
                    catch (JsonException)
                    {
                        // If JSON parsing fails, try legacy format parsing
                        parsedData = ParseLegacyDataFormat(IncidentData);
                    }

                    if (parsedData != null && parsedData.Any())
                    {
                        LoadDataIntoForm(parsedData);
                    }
                }
            }
            catch (Exception ex)
            {
                txt_Status.Text = $"Failed to load existing data: {ex.Message}";
                txt_Status.Foreground = FindResource("WarningBrush") as SolidColorBrush;
            }
        }

        /// <summary>
        /// Reads key/value pairs separated by semicolons or line breaks, each split at its first
        /// '=' or ':'. Example: "short_description=Disk full;urgency: 2" gives short_description
        /// "Disk full" and urgency "2". Because only the first separator splits, "note=a:b" keeps
        /// "a:b" as the value. Pieces without a separator, or with an empty key or value after
        /// trimming, are dropped. A repeated key keeps its last value, and every value is a string.
        /// </summary>
        private Dictionary<string, object> ParseLegacyDataFormat(string data)
        {
            var result = new Dictionary<string, object>();

            try
            {
                // Parse formats like "short_description=Test Incident;urgency=3" or "short_description: Test Incident"
                var parts = data.Split(new[] { ';', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var part in parts)
                {
                    var keyValue = part.Split(new[] { '=', ':' }, 2);
                    if (keyValue.Length == 2)
                    {
                        var key = keyValue[0].Trim();
                        var value = keyValue[1].Trim();

                        if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                        {
                            result[key] = value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // If legacy parsing fails, return empty dictionary
            }

            return result;
        }

        /// <summary>
        /// Loads the schema from ServiceNow after a short delay, ignoring any errors
        /// </summary>
        private async Task LoadSchemaFromServiceNowAsync()
        {
            // Any exception from the delay or from LoadSchemaFromServiceNowTask is swallowed. A
            // caller awaiting this method sees normal completion and cannot tell from the task
            // whether the schema was refreshed.
            try
            {
                // Add a small delay to allow UI to update
                await Task.Delay(500);
                await LoadSchemaFromServiceNowTask();
            }
            catch (Exception)
            {
                // Handle async issues gracefully
            }
        }

        /// <summary>
        /// Replaces _schemaFields with a fixed set of 22 incident fields, marks it in
        /// txt_SchemaStatus as the no-connection default, and rebuilds the form. Choice keys are
        /// the values stored in _formData; the right-hand strings are only display labels. For
        /// example, state "6" shows as "6 - Resolved". The urgency and impact fields carry
        /// DefaultValue "3", which CreateChoiceControl preselects.
        /// </summary>
        private void InitializeDefaultSchema()
        {
            // Initialize with common incident fields
            _schemaFields = new Dictionary<string, IncidentField>
            {
                ["short_description"] = new IncidentField
                {
                    Name = "short_description",
                    Label = "Short Description",
                    Type = "string",
                    Required = true,
                    MaxLength = 160,
                    Placeholder = "Brief description of the incident"
                },
                ["description"] = new IncidentField
                {
                    Name = "description",
                    Label = "Detailed Description",
                    Type = "text",
                    Required = false,
                    Placeholder = "Provide detailed information about the incident"
                },
                ["state"] = new IncidentField
                {
                    Name = "state",
                    Label = "State",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string>
                    {
                        ["1"] = "1 - New",
                        ["2"] = "2 - In Progress",
                        ["3"] = "3 - On Hold",
                        ["6"] = "6 - Resolved",
                        ["7"] = "7 - Closed"
                    }
                },
                ["urgency"] = new IncidentField
                {
                    Name = "urgency",
                    Label = "Urgency",
                    Type = "choice",
                    Required = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["1"] = "1 - High",
                        ["2"] = "2 - Medium",
                        ["3"] = "3 - Low"
                    },
                    DefaultValue = "3"
                },
                ["impact"] = new IncidentField
                {
                    Name = "impact",
                    Label = "Impact",
                    Type = "choice",
                    Required = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["1"] = "1 - High",
                        ["2"] = "2 - Medium",
                        ["3"] = "3 - Low"
                    },
                    DefaultValue = "3"
                },
                ["priority"] = new IncidentField
                {
                    Name = "priority",
                    Label = "Priority",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string>
                    {
                        ["1"] = "1 - Critical",
                        ["2"] = "2 - High",
                        ["3"] = "3 - Moderate",
                        ["4"] = "4 - Low",
                        ["5"] = "5 - Planning"
                    }
                },
                ["close_code"] = new IncidentField
                {
                    Name = "close_code",
                    Label = "Close Code",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string>
                    {
                        ["Solved (Work Around)"] = "Solved (Work Around)",
                        ["Solved (Permanently)"] = "Solved (Permanently)",
                        ["Solved Remotely (Work Around)"] = "Solved Remotely (Work Around)",
                        ["Solved Remotely (Permanently)"] = "Solved Remotely (Permanently)",
                        ["Not Solved (Not Reproducible)"] = "Not Solved (Not Reproducible)",
                        ["Not Solved (Too Costly)"] = "Not Solved (Too Costly)",
                        ["Closed/Resolved by Caller"] = "Closed/Resolved by Caller"
                    }
                },
                ["close_notes"] = new IncidentField
                {
                    Name = "close_notes",
                    Label = "Close Notes",
                    Type = "text",
                    Required = false,
                    Placeholder = "Provide details about how the incident was resolved or why it was closed"
                },
                ["resolution_code"] = new IncidentField
                {
                    Name = "resolution_code",
                    Label = "Resolution Code",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string>
                    {
                        ["Fix Applied"] = "Fix Applied",
                        ["Workaround Applied"] = "Workaround Applied",
                        ["Information Provided"] = "Information Provided",
                        ["Request Fulfilled"] = "Request Fulfilled",
                        ["Duplicate Incident"] = "Duplicate Incident",
                        ["User Error"] = "User Error",
                        ["System Error Corrected"] = "System Error Corrected"
                    }
                },
                ["resolved_by"] = new IncidentField
                {
                    Name = "resolved_by",
                    Label = "Resolved By",
                    Type = "reference",
                    Required = false,
                    Placeholder = "User who resolved the incident (auto-filled by ServiceNow)"
                },
                ["resolved_at"] = new IncidentField
                {
                    Name = "resolved_at",
                    Label = "Resolved At",
                    Type = "glide_date_time",
                    Required = false,
                    Placeholder = "Date/time when incident was resolved (auto-filled by ServiceNow)"
                },
                ["closed_by"] = new IncidentField
                {
                    Name = "closed_by",
                    Label = "Closed By",
                    Type = "reference",
                    Required = false,
                    Placeholder = "User who closed the incident (auto-filled by ServiceNow)"
                },
                ["closed_at"] = new IncidentField
                {
                    Name = "closed_at",
                    Label = "Closed At",
                    Type = "glide_date_time",
                    Required = false,
                    Placeholder = "Date/time when incident was closed (auto-filled by ServiceNow)"
                },
                ["caller_id"] = new IncidentField
                {
                    Name = "caller_id",
                    Label = "Caller",
                    Type = "reference",
                    Required = false,
                    Placeholder = "User ID or email address"
                },
                ["assignment_group"] = new IncidentField
                {
                    Name = "assignment_group",
                    Label = "Assignment Group",
                    Type = "reference",
                    Required = false,
                    Placeholder = "Support group name or ID"
                },
                ["assigned_to"] = new IncidentField
                {
                    Name = "assigned_to",
                    Label = "Assigned To",
                    Type = "reference",
                    Required = false,
                    Placeholder = "Assignee user ID or email"
                },
                ["category"] = new IncidentField
                {
                    Name = "category",
                    Label = "Category",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string>
                    {
                        ["inquiry"] = "Inquiry / Help",
                        ["software"] = "Software",
                        ["hardware"] = "Hardware",
                        ["network"] = "Network",
                        ["database"] = "Database"
                    }
                },
                ["subcategory"] = new IncidentField
                {
                    Name = "subcategory",
                    Label = "Subcategory",
                    Type = "string",
                    Required = false,
                    Placeholder = "Specific subcategory"
                },
                ["location"] = new IncidentField
                {
                    Name = "location",
                    Label = "Location",
                    Type = "reference",
                    Required = false,
                    Placeholder = "Physical location"
                },
                ["cmdb_ci"] = new IncidentField
                {
                    Name = "cmdb_ci",
                    Label = "Configuration Item",
                    Type = "reference",
                    Required = false,
                    Placeholder = "Affected CI name or ID"
                },
                ["business_service"] = new IncidentField
                {
                    Name = "business_service",
                    Label = "Business Service",
                    Type = "reference",
                    Required = false,
                    Placeholder = "Business service affected"
                },
                ["resolution_notes"] = new IncidentField
                {
                    Name = "resolution_notes",
                    Label = "Resolution Notes",
                    Type = "text",
                    Required = false,
                    Placeholder = "Details about the resolution (resolution notes)"
                },
            };

            txt_SchemaStatus.Text = "Default schema loaded (no connection)";
            txt_SchemaStatus.Foreground = FindResource("WarningBrush") as SolidColorBrush;
            txt_FieldCount.Text = _schemaFields.Count.ToString();

            // Show count of mandatory fields in status
            var mandatoryCount = _schemaFields.Values.Count(f => f.Required);
            // With this set mandatoryCount is 3 (short_description, urgency and impact). It is
            // counted from Required regardless of CurrentAction, while the form marks those fields
            // only for the Create action.
            txt_Status.Text = $"Using default schema - {mandatoryCount} mandatory fields configured - click 'Refresh Schema' to load from ServiceNow";
            txt_Status.Foreground = FindResource("WarningBrush") as SolidColorBrush;

            // Runs after the dictionary is replaced. Generation also writes choice defaults into
            // _formData.
            GenerateFormFields();
        }

        private void LoadTemplates()
        {
        }

        /// <summary>
        /// Rebuilds panel_FormFields from _schemaFields. The panel holds a header, the fields named
        /// in keyFields in that fixed order, the remaining fields sorted by label, a summary, and a
        /// separator between the two groups. Clearing the panel discards old controls but not
        /// _formData, so values gathered earlier survive a rebuild. Each choice default, however,
        /// is written into _formData again.
        /// </summary>
        private void GenerateFormFields()
        {
            panel_FormFields.Children.Clear();

            // With an empty schema only this hint is shown, with no header, summary or separator.
            if (!_schemaFields.Any())
            {
                var noFieldsMessage = new TextBlock
                {
                    Text = "No fields available. Click 'Refresh Schema' to load from ServiceNow.",
                    FontStyle = FontStyles.Italic,
                    Foreground = FindResource("TextSecondaryBrush") as SolidColorBrush,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 20, 0, 0)
                };
                panel_FormFields.Children.Add(noFieldsMessage);
                return;
            }

            // Add a header showing the field count
            var headerText = new TextBlock
            {
                Text = $"Displaying {_schemaFields.Count} fields from ServiceNow schema",
                FontSize = 12,
                FontWeight = FontWeights.Bold,
                Foreground = FindResource("AccentBrush") as SolidColorBrush,
                Margin = new Thickness(0, 0, 0, 16)
            };
            panel_FormFields.Children.Add(headerText);

            // Show key fields first: short_description, description, urgency, impact, priority, etc.
            var keyFields = new[] { "short_description", "description", "urgency", "impact", "priority", "state", "caller_id", "assignment_group", "assigned_to", "category", "subcategory", "location", "cmdb_ci", "business_service", "company", "contact_type", "work_notes" };
            var addedFields = new HashSet<string>();

            // Add key fields first
            foreach (var fieldName in keyFields)
            {
                // Names missing from the schema are skipped, so company, contact_type and
                // work_notes appear only when a loaded schema defines them. With the default
                // schema, 14 of these 17 names are shown.
                if (_schemaFields.ContainsKey(fieldName))
                {
                    var field = _schemaFields[fieldName];
                    var fieldControl = CreateFieldControl(field);
                    if (fieldControl != null)
                    {
                        panel_FormFields.Children.Add(fieldControl);
                        // CreateFieldControl returns a new panel every time, so every key field
                        // present lands in addedFields, whose count later fixes the separator
                        // position.
                        addedFields.Add(fieldName);
                    }
                }
            }

            // Add remaining fields
            var remainingFields = _schemaFields.Keys
                .Where(fieldName => !addedFields.Contains(fieldName))
                .OrderBy(fieldName => _schemaFields[fieldName].Label ?? fieldName);

            // remainingFields is a deferred LINQ query, evaluated here and again by Any() below;
            // both agree because addedFields no longer changes. With the default schema the 8
            // leftovers sort as Close Code, Close Notes, Closed At, Closed By, Resolution Code,
            // Resolution Notes, Resolved At, Resolved By. A null Label sorts by the field name
            // instead.
            foreach (var fieldName in remainingFields)
            {
                var field = _schemaFields[fieldName];
                var fieldControl = CreateFieldControl(field);
                if (fieldControl != null)
                {
                    panel_FormFields.Children.Add(fieldControl);
                }
            }

            // Add summary at bottom
            var summaryText = new TextBlock
            {
                Text = $"Total: {panel_FormFields.Children.Count - 1} form controls generated",
                FontSize = 10,
                FontStyle = FontStyles.Italic,
                Foreground = FindResource("TextSecondaryBrush") as SolidColorBrush,
                Margin = new Thickness(0, 16, 0, 0)
            };
            // The total was computed before the summary and separator were added, so subtracting
            // the header leaves the number of field controls. The default schema gives 1 + 22
            // children, shown as "Total: 22".
            panel_FormFields.Children.Add(summaryText);

            // Add horizontal separator before remaining fields
            if (remainingFields.Any())
            {
                var separator = new Border
                {
                    Height = 1,
                    Background = FindResource("BorderBrush") as SolidColorBrush,
                    Margin = new Thickness(0, 16, 0, 16)
                };
                // Children are the header at 0, key fields at 1 to addedFields.Count, then the
                // rest, so addedFields.Count + 1 is the first remaining field. With the default
                // schema, 14 key fields put the separator at index 15, ahead of Close Code. The
                // check inserts only when that index lands before an existing child.
                int separatorIndex = Math.Min(addedFields.Count + 1, panel_FormFields.Children.Count);
                if (separatorIndex < panel_FormFields.Children.Count)
                {
                    panel_FormFields.Children.Insert(separatorIndex, separator);
                }
            }
        }

        /// <summary>
        /// Wraps one field in a vertical panel holding a label row and the input chosen by
        /// field.Type, compared case-insensitively, so Type must be set. The mandatory badge, the
        /// required label style and the error border apply only to Required fields while
        /// CurrentAction is Create. The same schema therefore shows no mandatory markers for other
        /// actions. The new panel is returned even if a builder yields no input.
        /// </summary>
        private FrameworkElement CreateFieldControl(IncidentField field)
        {
            var fieldPanel = new StackPanel { Margin = new Thickness(0, 0, 0, 16) };

            // Create label with mandatory indicator
            var labelPanel = new StackPanel { Orientation = Orientation.Horizontal };

            bool isMandatory = field.Required && (CurrentAction == IncidentAction.Create);
            var label = new TextBlock
            {
                Text = field.Label,
                Style = isMandatory ? FindResource("RequiredFieldLabel") as Style : FindResource("FieldLabel") as Style
            };
            labelPanel.Children.Add(label);

            // Add additional mandatory indicator
            if (isMandatory)
            {
                var mandatoryBadge = new Border
                {
                    Background = FindResource("ErrorBrush") as SolidColorBrush,
                    CornerRadius = new CornerRadius(3),
                    Padding = new Thickness(4, 1, 4, 1),
                    Margin = new Thickness(6, 0, 0, 0),
                    ToolTip = "This field is mandatory in ServiceNow"
                };

                var mandatoryText = new TextBlock
                {
                    Text = "MANDATORY",
                    Foreground = Brushes.White,
                    FontSize = 9,
                    FontWeight = FontWeights.Bold
                };

                mandatoryBadge.Child = mandatoryText;
                labelPanel.Children.Add(mandatoryBadge);
            }

            // Add searchable indicator for reference fields
            if (field.IsSearchableReference)
            {
                // The same IsSearchableReference flag also selects the editable combo box below,
                // so this hint and the control type always agree.
                var searchIndicator = new TextBlock
                {
                    Text = " (searchable)",
                    Foreground = FindResource("TextSecondaryBrush") as SolidColorBrush,
                    FontSize = 10,
                    FontStyle = FontStyles.Italic,
                    Margin = new Thickness(4, 0, 0, 0)
                };
                labelPanel.Children.Add(searchIndicator);
            }

            fieldPanel.Children.Add(labelPanel);

            // Create control based on field type
            FrameworkElement control = null;
            // Any type other than choice, reference or text falls to a single-line text box; in
            // the default schema that covers string and glide_date_time.
            switch (field.Type.ToLower())
            {
                case "choice":
                    control = CreateChoiceControl(field);
                    break;
                case "reference":
                    // For reference fields, create searchable combobox if it has predefined choices
                    if (field.IsSearchableReference)
                    {
                        control = CreateSearchableReferenceControl(field);
                    }
                    else
                    {
                        control = CreateReferenceControl(field);
                    }
                    break;
                case "text":
                    control = CreateTextAreaControl(field);
                    break;
                default:
                    control = CreateTextControl(field);
                    break;
            }

            if (control != null)
            {
                // Apply mandatory field styling
                if (isMandatory && control is Control mandatoryControl)
                {
                    // Only inputs that are Control instances get this 2-pixel border. The choice
                    // ComboBox qualifies, but the StackPanel returned for searchable references
                    // does not, so mandatory marking there rests on the label and badge.
                    mandatoryControl.BorderBrush = FindResource("ErrorBrush") as SolidColorBrush;
                    mandatoryControl.BorderThickness = new Thickness(2);
                }

                fieldPanel.Children.Add(control);
            }

            return fieldPanel;
        }

        /// <summary>
        /// Builds a ComboBox whose items show the choice labels, sorted by label, and carry the
        /// stored key in Tag. Optional fields get a leading "-- Select --" item with an empty Tag.
        /// Required fields do not, so a chosen value cannot be cleared from the list. A null
        /// Choices gives an empty box. The Name "field_" + field.Name must be a valid WPF element
        /// name, so schema field names must be identifier-safe.
        /// </summary>
        private FrameworkElement CreateChoiceControl(IncidentField field)
        {
            var comboBox = new ComboBox
            {
                Name = "field_" + field.Name,
                Style = FindResource("ModernComboBox") as Style,
                Height = 32
            };

            // Add choices if available
            if (field.Choices != null)
            {
                // Add empty option if not required
                if (!field.Required)
                {
                    comboBox.Items.Add(new ComboBoxItem()
                    {
                        Content = "-- Select --",
                        Tag = ""
                    });
                }

                // Add choice options
                foreach (var choice in field.Choices.OrderBy(c => c.Value))
                {
                    // Sorting by label keeps numeric choices in key order because each label
                    // starts with its key, from "1 - New" to "7 - Closed". Category labels sort
                    // alphabetically, with Database first.
                    comboBox.Items.Add(new ComboBoxItem()
                    {
                        Content = choice.Value,
                        Tag = choice.Key
                    });
                }

                // Set default value if specified
                if (!string.IsNullOrEmpty(field.DefaultValue))
                {
                    // The default is matched by key, not label. SelectedItem is set before the
                    // SelectionChanged handler is attached, so no event fires and the default is
                    // written into _formData directly. A default that matches no key leaves the
                    // box empty and _formData untouched.
                    var defaultItem = comboBox.Items.Cast<ComboBoxItem>()
                        .FirstOrDefault(item => item.Tag.ToString() == field.DefaultValue);
                    if (defaultItem != null)
                    {
                        comboBox.SelectedItem = defaultItem;
                        _formData[field.Name] = field.DefaultValue;
                    }
                }
            }

            // Handle selection change
            comboBox.SelectionChanged += (s, e) =>
            {
                if (!_isUpdatingFromJson)
                {
                    var selectedItem = (s as ComboBox)?.SelectedItem as ComboBoxItem;
                    if (selectedItem != null)
                    {
                        var value = selectedItem.Tag?.ToString();
                        // An empty Tag means "-- Select --": the key is removed rather than stored
                        // as "", so the preview omits the field.
                        if (!string.IsNullOrEmpty(value))
                        {
                            _formData[field.Name] = value;
                        }
                        else
                        {
                            _formData.Remove(field.Name);
                        }
                        UpdateJsonPreview();
                    }
                }
            };

            return comboBox;
        }

        /// <summary>
        /// Returns a StackPanel holding a status line, an editable ComboBox and a search hint.
        /// Items show display names, sorted by name, with the record key in Tag and tooltip. A
        /// value reaches _formData in two ways: picking an item, where SelectionChanged stores its
        /// Tag, or typing and leaving the box, where LostFocus runs. Free text that matches no item
        /// is therefore still accepted.
        /// </summary>
        private FrameworkElement CreateSearchableReferenceControl(IncidentField field)
        {
            var containerPanel = new StackPanel();

            var comboBox = new ComboBox
            {
                Name = "field_" + field.Name,
                Style = FindResource("ModernComboBox") as Style,
                Height = 32,
                IsEditable = true,
                IsTextSearchEnabled = true,
                MaxDropDownHeight = 200
            };

            // Add choices if available (from ServiceNow reference field dropdown values)
            if (field.Choices != null && field.Choices.Any())
            {
                // Add empty option if not required
                if (!field.Required)
                {
                    comboBox.Items.Add(new ComboBoxItem()
                    {
                        Content = "-- Select --",
                        Tag = ""
                    });
                }

                // Add real reference options from ServiceNow
                foreach (var choice in field.Choices.OrderBy(c => c.Value))
                {
                    var item = new ComboBoxItem()
                    {
                        Content = choice.Value,
                        Tag = choice.Key,
                        ToolTip = $"ID: {choice.Key}"
                    };
                    comboBox.Items.Add(item);
                }

                // Show record count in status
                var recordCount = field.Choices.Count;
                // The count is Choices.Count, so the extra "-- Select --" item is left out. For
                // example, 40 choices on an optional field give 41 items, but the line reads "40
                // items loaded".
                var statusText = new TextBlock
                {
                    Text = $"{recordCount} items loaded from ServiceNow",
                    FontSize = 9,
                    FontStyle = FontStyles.Italic,
                    Foreground = FindResource("SuccessBrush") as SolidColorBrush,
                    Margin = new Thickness(0, 1, 0, 0)
                };
                containerPanel.Children.Add(statusText);
            }
            else
            {
                // Show fallback message
                var fallbackText = new TextBlock
                {
                    Text = "No data available - you can enter values manually",
                    FontSize = 9,
                    FontStyle = FontStyles.Italic,
                    Foreground = FindResource("WarningBrush") as SolidColorBrush,
                    Margin = new Thickness(0, 1, 0, 0)
                };
                containerPanel.Children.Add(fallbackText);
            }

            // Add search instruction
            var searchHint = new TextBlock
            {
                Text = "Type to search or select from dropdown",
                FontSize = 10,
                FontStyle = FontStyles.Italic,
                Foreground = FindResource("TextSecondaryBrush") as SolidColorBrush,
                Margin = new Thickness(0, 2, 0, 0)
            };

            // Handle selection change
            comboBox.SelectionChanged += (s, e) =>
            {
                if (!_isUpdatingFromJson)
                {
                    var selectedItem = (s as ComboBox)?.SelectedItem as ComboBoxItem;
                    if (selectedItem != null)
                    {
                        var value = selectedItem.Tag?.ToString();
                        // Same rule as the plain choice box: an empty Tag removes the key instead
                        // of storing it.
                        if (!string.IsNullOrEmpty(value))
                        {
                            _formData[field.Name] = value;
                        }
                        else
                        {
                            _formData.Remove(field.Name);
                        }
                        UpdateJsonPreview();
                    }
                }
            };

            // Handle manual text entry for searchable combobox
            comboBox.PreviewTextInput += (s, e) =>
            {
                // Allow typing to filter items
            };

            // Handle lost focus to capture typed values
            comboBox.LostFocus += (s, e) =>
            {
                if (!_isUpdatingFromJson)
                {
                    var cb = s as ComboBox;
                    var text = cb?.Text?.Trim();
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Check if text matches any existing item - try to find exact match first
                        var matchingItem = cb.Items.Cast<ComboBoxItem>()
                            .FirstOrDefault(item => item.Content?.ToString().Equals(text, StringComparison.OrdinalIgnoreCase) == true);

                        // Typed text is compared case-insensitively with item labels. Typing
                        // "network team" where an item labelled "Network Team" has Tag "a1b2"
                        // stores "a1b2", while "Ops", matching nothing, is stored as typed. Blank
                        // text leaves _formData as it was. A typed "-- Select --" stores an empty
                        // string instead of removing the key.
                        if (matchingItem != null)
                        {
                            // Selecting the match may also raise SelectionChanged, which stores
                            // the same Tag, so both paths end with the same entry.
                            cb.SelectedItem = matchingItem;
                            _formData[field.Name] = matchingItem.Tag?.ToString();
                        }
                        else
                        {
                            // Custom value - keep as typed
                            _formData[field.Name] = text;
                        }
                        UpdateJsonPreview();
                    }
                }
            };

            // Added after the status text, so the count or fallback line sits above the box and
            // the hint below it.
            containerPanel.Children.Add(comboBox);
            containerPanel.Children.Add(searchHint);

            return containerPanel;
        }

        /// <summary>
        /// Reference fields without searchable choices make the same CreateQBEnabledTextBox call,
        /// with 32, as CreateTextControl.
        /// </summary>
        private FrameworkElement CreateReferenceControl(IncidentField field)
        {
            return CreateQBEnabledTextBox(field, 32);
        }

        /// <summary>
        /// Passes 80 where single-line fields pass 32, then adjusts the result in place.
        /// </summary>
        private FrameworkElement CreateTextAreaControl(IncidentField field)
        {
            var panel = CreateQBEnabledTextBox(field, 80);

            // When the builder returns a DockPanel, its first TextBox child gets wrapping,
            // Enter-inserted newlines and an automatic vertical scrollbar. Any other return value
            // is passed back unchanged.
            if (panel is System.Windows.Controls.DockPanel dockPanel)
            {
                var textBox = dockPanel.Children.OfType<TextBox>().FirstOrDefault();
                if (textBox != null)
                {
                    textBox.TextWrapping = TextWrapping.Wrap;
                    textBox.AcceptsReturn = true;
                    textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                }
            }
            return panel;
        }

        /// <summary>
        /// Default builder for string, glide_date_time and any type not listed in
        /// CreateFieldControl's switch.
        /// </summary>
        private FrameworkElement CreateTextControl(IncidentField field)
        {
            return CreateQBEnabledTextBox(field, 32);
        }


        #endregion
    }
}
