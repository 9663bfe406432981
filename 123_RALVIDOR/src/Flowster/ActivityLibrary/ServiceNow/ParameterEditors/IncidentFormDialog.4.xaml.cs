/*
 * Supplies the incident dialog's behaviour once its controls exist: a built-in incident schema,
 * preset templates, form clearing, validation for each action, JSON preview and raw-editor tools,
 * and the Save and Cancel exits. The _schemaFields dictionary drives form generation and every
 * validation pass. _formData holds the values entered by the user or applied by a template, and
 * validation reads both together with CurrentAction and CurrentIncidentId. Templates and loaded
 * JSON enter the form through LoadDataIntoForm, always followed by UpdateJsonPreview. On Save the
 * trimmed raw-editor text, not _formData, is stored in IncidentData, so whatever the raw editor
 * holds at that moment is the result.
 */
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class IncidentFormDialog : Window
    {
        /// <summary>
        /// Waits half a second by running Thread.Sleep on a thread-pool thread, so the UI thread is
        /// not blocked, then builds the default schema. The await resumes on the WPF dispatcher
        /// context, so the control updates that follow run on the UI thread. GenerateFormFields
        /// runs last so the form is built from the dictionary just assigned.
        /// </summary>
        private async Task LoadEnhancedDefaultSchema()
        {
            // Simulate network delay
            await Task.Run(() => System.Threading.Thread.Sleep(500));

            // Replaces any earlier schema wholesale; each key equals its field's Name, which is
            // how validation and templates match _formData entries to fields. Choice values are
            // keyed by short codes, e.g. urgency "1" shows as "1 - High", and templates set the
            // codes rather than the display text. Only short_description, urgency and impact have
            // Required = true, so Create validation checks exactly these three. Reference fields
            // marked IsSearchableReference carry a fixed id-to-label list instead of live lookups.
            _schemaFields = new Dictionary<string, IncidentField>
            {
                ["short_description"] = new IncidentField
                {
                    Name = "short_description",
                    Label = "Short Description",
                    Type = "string",
                    Required = true, // MANDATORY in ServiceNow incident table
                    MaxLength = 160,
                    Placeholder = "Brief description of the incident"
                },
                ["description"] = new IncidentField
                {
                    Name = "description",
                    Label = "Detailed Description",
                    Type = "text",
                    Required = false, // Optional but highly recommended
                    Placeholder = "Provide detailed information about the incident"
                },
                ["urgency"] = new IncidentField
                {
                    Name = "urgency",
                    Label = "Urgency",
                    Type = "choice",
                    Required = true, // MANDATORY in ServiceNow incident table
                    Choices = new Dictionary<string, string> {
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
                    Required = true, // MANDATORY in ServiceNow incident table
                    Choices = new Dictionary<string, string> {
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
                    Required = false, // Auto-calculated from urgency and impact
                    Choices = new Dictionary<string, string> {
                        ["1"] = "1 - Critical",
                        ["2"] = "2 - High",
                        ["3"] = "3 - Moderate",
                        ["4"] = "4 - Low",
                        ["5"] = "5 - Planning"
                    }
                },
                ["state"] = new IncidentField
                {
                    Name = "state",
                    Label = "State",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string> {
                        ["1"] = "New",
                        ["2"] = "In Progress",
                        ["3"] = "On Hold",
                        ["6"] = "Resolved",
                        ["7"] = "Closed"
                    }
                },
                ["close_code"] = new IncidentField
                {
                    Name = "close_code",
                    Label = "Close Code",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string> {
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
                    Placeholder = "Details about how the incident was resolved or why it was closed"
                },
                ["resolution_code"] = new IncidentField
                {
                    Name = "resolution_code",
                    Label = "Resolution Code",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string> {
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
                    Placeholder = "Date/time resolved (auto-filled by ServiceNow)"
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
                    Placeholder = "Date/time closed (auto-filled by ServiceNow)"
                },
                ["caller_id"] = new IncidentField
                {
                    Name = "caller_id",
                    Label = "Caller",
                    Type = "reference",
                    Required = false,
                    IsSearchableReference = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["12345"] = "John Doe (john.doe@company.com)",
                        ["12346"] = "Jane Smith (jane.smith@company.com)",
                        ["12347"] = "Bob Johnson (bob.johnson@company.com)",
                        ["12348"] = "Alice Wilson (alice.wilson@company.com)",
                        ["12349"] = "Mike Brown (mike.brown@company.com)"
                    }
                },
                ["assignment_group"] = new IncidentField
                {
                    Name = "assignment_group",
                    Label = "Assignment Group",
                    Type = "reference",
                    Required = false,
                    IsSearchableReference = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["22345"] = "IT Support",
                        ["22346"] = "Network Team",
                        ["22347"] = "Security Team",
                        ["22348"] = "Desktop Support",
                        ["22349"] = "Database Team"
                    }
                },
                ["assigned_to"] = new IncidentField
                {
                    Name = "assigned_to",
                    Label = "Assigned To",
                    Type = "reference",
                    Required = false,
                    IsSearchableReference = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["12345"] = "John Doe",
                        ["12346"] = "Jane Smith",
                        ["12347"] = "Bob Johnson",
                        ["12348"] = "Alice Wilson",
                        ["12349"] = "Mike Brown"
                    }
                },
                ["category"] = new IncidentField
                {
                    Name = "category",
                    Label = "Category",
                    Type = "choice",
                    Required = false, // Optional but recommended
                    Choices = new Dictionary<string, string> {
                        ["inquiry"] = "Inquiry / Help",
                        ["software"] = "Software",
                        ["hardware"] = "Hardware",
                        ["network"] = "Network",
                        ["database"] = "Database",
                        ["email"] = "Email",
                        ["security"] = "Security"
                    }
                },
                ["subcategory"] = new IncidentField
                {
                    Name = "subcategory",
                    Label = "Subcategory",
                    Type = "string",
                    Required = false,
                    Placeholder = "Specific subcategory within the selected category"
                },
                ["location"] = new IncidentField
                {
                    Name = "location",
                    Label = "Location",
                    Type = "reference",
                    Required = false,
                    IsSearchableReference = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["32345"] = "New York Office",
                        ["32346"] = "London Office",
                        ["32347"] = "Tokyo Office",
                        ["32348"] = "Berlin Office",
                        ["32349"] = "Remote Work"
                    }
                },
                ["cmdb_ci"] = new IncidentField
                {
                    Name = "cmdb_ci",
                    Label = "Configuration Item",
                    Type = "reference",
                    Required = false,
                    IsSearchableReference = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["52345"] = "WEB-SERVER-01",
                        ["52346"] = "DB-SERVER-01",
                        ["52347"] = "APP-SERVER-01",
                        ["52348"] = "MAIL-SERVER-01",
                        ["52349"] = "FIREWALL-01"
                    }
                },
                ["business_service"] = new IncidentField
                {
                    Name = "business_service",
                    Label = "Business Service",
                    Type = "reference",
                    Required = false,
                    IsSearchableReference = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["62345"] = "Email Service",
                        ["62346"] = "Web Portal",
                        ["62347"] = "File Sharing",
                        ["62348"] = "Print Services",
                        ["62349"] = "VPN Access"
                    }
                },
                ["company"] = new IncidentField
                {
                    Name = "company",
                    Label = "Company",
                    Type = "reference",
                    Required = false,
                    IsSearchableReference = true,
                    Choices = new Dictionary<string, string>
                    {
                        ["42345"] = "ACME Corporation",
                        ["42346"] = "Global Tech Inc.",
                        ["42347"] = "Innovation Labs",
                        ["42348"] = "Enterprise Solutions",
                        ["42349"] = "Digital Dynamics"
                    }
                },
                ["contact_type"] = new IncidentField
                {
                    Name = "contact_type",
                    Label = "Contact Type",
                    Type = "choice",
                    Required = false,
                    Choices = new Dictionary<string, string> {
                        ["phone"] = "Phone",
                        ["email"] = "Email",
                        ["walk-in"] = "Walk-in",
                        ["self-service"] = "Self-service"
                    }
                },
                ["work_notes"] = new IncidentField
                {
                    Name = "work_notes",
                    Label = "Work Notes",
                    Type = "text",
                    Required = false,
                    Placeholder = "Internal notes about work performed on this incident"
                },
                ["resolution_notes"] = new IncidentField
                {
                    Name = "resolution_notes",
                    Label = "Resolution Notes",
                    Type = "text",
                    Required = false,
                    Placeholder = "Details about the resolution (resolution notes)"
                }
            };

            // The status text and the warning brush mark that the built-in schema is in use; the
            // count shown is 25, one per entry above.
            txt_SchemaStatus.Text = "Enhanced default schema loaded";
            // FindResource throws if the key is not found in any reachable resource dictionary,
            // and the as-cast yields null when the resource is some other brush type.
            txt_SchemaStatus.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
            txt_FieldCount.Text = _schemaFields.Count.ToString();

            // Must follow the assignment above, since the form fields are generated from
            // _schemaFields as it stands at this point.
            GenerateFormFields();
        }

        /// <summary>
        /// Uses the selected item's Content text as the template name, so each item's text must
        /// match a case label in ApplyTemplate exactly, including spaces and hyphens such as "Close
        /// - Not Reproducible".
        /// </summary>
        private void Cmb_Templates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection or an item that is not a ComboBoxItem falls through and applies
            // nothing.
            if (cmb_Templates.SelectedItem is ComboBoxItem selectedItem)
            {
                ApplyTemplate(selectedItem.Content.ToString());
            }
        }

        private void ApplyTemplate(string templateName)
        {
            // Starts empty so that an unknown template name leaves it empty and the apply block
            // below is skipped, with the status line left unchanged.
            Dictionary<string, object> templateData = new Dictionary<string, object>();

            switch (templateName)
            {
                // Sets urgency, impact and priority all to "1" and also fills short_description,
                // so together with the defaults this template covers all three fields Create
                // validation requires.
                case "P1 Critical":
                    templateData = new Dictionary<string, object>
                    {
                        ["urgency"] = "1",
                        ["impact"] = "1",
                        ["priority"] = "1",
                        ["category"] = "software",
                        ["state"] = "1",
                        ["contact_type"] = "phone",
                        ["short_description"] = "Critical system outage - immediate attention required"
                    };
                    break;

                // Unlike P1, this and the P3 and P4 templates leave short_description unset, so
                // Create validation still reports it until the user fills it in.
                case "P2 High":
                    templateData = new Dictionary<string, object>
                    {
                        ["urgency"] = "2",
                        ["impact"] = "2",
                        ["priority"] = "2",
                        ["state"] = "1",
                        ["contact_type"] = "email"
                    };
                    break;

                // Urgency "3" with impact "2" is paired with an explicit priority "3"; the
                // templates write priority directly rather than computing it.
                case "P3 Medium":
                    templateData = new Dictionary<string, object>
                    {
                        ["urgency"] = "3",
                        ["impact"] = "2",
                        ["priority"] = "3",
                        ["state"] = "1"
                    };
                    break;

                // Urgency and impact "3" with priority "4"; the contact_type value must match a
                // key in the schema's contact_type choices, here "self-service".
                case "P4 Low":
                    templateData = new Dictionary<string, object>
                    {
                        ["urgency"] = "3",
                        ["impact"] = "3",
                        ["priority"] = "4",
                        ["state"] = "1",
                        ["contact_type"] = "self-service"
                    };
                    break;

                // State "6" together with resolution_code and work_notes satisfies both checks
                // ValidateStateTransitionRequirements makes for the Resolved state.
                case "Mark as Resolved":
                    templateData = new Dictionary<string, object>
                    {
                        ["state"] = "6", // Resolved
                        ["resolution_code"] = "Fix Applied",
                        ["work_notes"] = "Issue has been resolved. Awaiting caller confirmation.",
                        ["close_notes"] = "Problem resolved by applying appropriate fix."
                        // Note: resolved_at and resolved_by are auto-filled by ServiceNow
                    };
                    break;

                // State "7" with close_code, close_notes and resolution_code supplies all three
                // values ValidateStateTransitionRequirements checks for the Closed state; the same
                // holds for the three close templates that follow.
                case "Close with Solution":
                    templateData = new Dictionary<string, object>
                    {
                        ["state"] = "7", // Closed
                        ["close_code"] = "Solved (Permanently)",
                        ["close_notes"] = "Incident permanently resolved. Solution implemented and verified.",
                        ["resolution_code"] = "Fix Applied",
                        ["work_notes"] = "Incident closed - permanent solution implemented."
                        // Note: closed_at and closed_by are auto-filled by ServiceNow
                    };
                    break;

                // The close_code and resolution_code strings must match keys in the schema choice
                // lists exactly, e.g. "Solved (Work Around)" and "Workaround Applied".
                case "Close with Workaround":
                    templateData = new Dictionary<string, object>
                    {
                        ["state"] = "7", // Closed
                        ["close_code"] = "Solved (Work Around)",
                        ["close_notes"] = "Workaround provided to caller. Permanent fix to be implemented later.",
                        ["resolution_code"] = "Workaround Applied",
                        ["work_notes"] = "Incident closed - workaround solution provided."
                        // Note: closed_at and closed_by are auto-filled by ServiceNow
                    };
                    break;

                case "Close - Not Reproducible":
                    templateData = new Dictionary<string, object>
                    {
                        ["state"] = "7", // Closed
                        ["close_code"] = "Not Solved (Not Reproducible)",
                        ["close_notes"] = "Unable to reproduce the reported issue. Caller to reopen if problem persists.",
                        ["resolution_code"] = "Information Provided",
                        ["work_notes"] = "Incident closed - issue not reproducible during investigation."
                        // Note: closed_at and closed_by are auto-filled by ServiceNow
                    };
                    break;

                // Pairs close code "Closed/Resolved by Caller" with resolution code "User Error";
                // both exist as keys in the schema above.
                case "Close - User Error":
                    templateData = new Dictionary<string, object>
                    {
                        ["state"] = "7", // Closed
                        ["close_code"] = "Closed/Resolved by Caller",
                        ["close_notes"] = "Issue was due to user error. Training/guidance provided.",
                        ["resolution_code"] = "User Error",
                        ["work_notes"] = "Incident closed - user error identified and corrected."
                        // Note: closed_at and closed_by are auto-filled by ServiceNow
                    };
                    break;

                // The category templates set category, urgency, impact, state and a short
                // description but no priority, assignment_group or assigned_to.
                case "Hardware Issue":
                    templateData = new Dictionary<string, object>
                    {
                        ["category"] = "hardware",
                        ["urgency"] = "2",
                        ["impact"] = "2",
                        ["state"] = "1",
                        ["short_description"] = "Hardware malfunction reported"
                        // Note: assignment_group and assigned_to should be set based on business rules
                        // This is common but can vary by organization
                    };
                    break;

                case "Software Issue":
                    templateData = new Dictionary<string, object>
                    {
                        ["category"] = "software",
                        ["urgency"] = "3",
                        ["impact"] = "3",
                        ["state"] = "1",
                        ["short_description"] = "Software application not working as expected"
                        // Note: assignment_group and assigned_to should be set based on business rules
                        // This is common but can vary by organization
                    };
                    break;

                case "Network Issue":
                    templateData = new Dictionary<string, object>
                    {
                        ["category"] = "network",
                        ["urgency"] = "2",
                        ["impact"] = "2",
                        ["state"] = "1",
                        ["short_description"] = "Network connectivity problems"
                        // Note: assignment_group and assigned_to should be set based on business rules
                        // This is common but can vary by organization
                    };
                    break;
            }

            // Apply the template data to the form
            if (templateData.Any())
            {
                // Loading comes before the preview refresh, and both run only when the template
                // produced at least one value.
                LoadDataIntoForm(templateData);
                UpdateJsonPreview();
                // The status line names the applied template in the success colour.
                txt_Status.Text = $"Applied template: {templateName}";
                txt_Status.Foreground = FindResource("SuccessBrush") as System.Windows.Media.SolidColorBrush;
            }
        }

        private void Btn_ClearForm_Click(object sender, RoutedEventArgs e)
        {
            // Empties the stored values first, so validation and the preview refresh below see no
            // data even for controls the loop does not reach.
            _formData.Clear();

            // Clear all form fields
            foreach (var panel in panel_FormFields.Children.OfType<StackPanel>())
            {
                // Only direct children of StackPanels directly inside panel_FormFields are reset;
                // controls nested deeper or placed outside a StackPanel keep what they show.
                foreach (var child in panel.Children.OfType<FrameworkElement>())
                {
                    if (child is TextBox textBox)
                    {
                        // A text box's Tag holds its placeholder text; when one is present
                        // SetPlaceholder restores it instead of leaving the box blank.
                        var placeholder = textBox.Tag?.ToString();
                        if (!string.IsNullOrEmpty(placeholder))
                        {
                            SetPlaceholder(textBox, placeholder);
                        }
                        else
                        {
                            textBox.Text = "";
                        }
                    }
                    else if (child is ComboBox comboBox)
                    {
                        // Index -1 removes the selection entirely rather than picking the first
                        // choice.
                        comboBox.SelectedIndex = -1;
                    }
                }
            }

            // Refreshes the preview after _formData has been emptied.
            UpdateJsonPreview();
        }

        private void Btn_ValidateForm_Click(object sender, RoutedEventArgs e)
        {
            // Three buckets: hard errors for missing required fields, soft warnings for cleared
            // optional fields, and problems specific to the chosen action; only the first and last
            // block validation.
            var mandatoryErrors = new List<string>();
            var warningIssues = new List<string>();
            var actionSpecificIssues = new List<string>();

            // Validate based on action type
            switch (CurrentAction)
            {
                // Create checks required fields, while Update, Get and Delete check the incident
                // id; any other action value adds nothing here.
                case IncidentAction.Create:
                    ValidateMandatoryFieldsForCreate(mandatoryErrors);
                    break;

                case IncidentAction.Update:
                    ValidateForUpdate(actionSpecificIssues);
                    break;

                case IncidentAction.Get:
                    ValidateForGet(actionSpecificIssues);
                    break;

                case IncidentAction.Delete:
                    ValidateForDelete(actionSpecificIssues);
                    break;
            }

            // Check for other potential issues (always do this check)
            foreach (var field in _schemaFields.Values)
            {
                // A field has a value only when its key exists and its text is non-empty; a null
                // value counts as empty.
                bool hasValue = _formData.ContainsKey(field.Name) && !string.IsNullOrEmpty(_formData[field.Name]?.ToString());

                // Required fields produce errors only under Create; for other actions they fall
                // through to the warning branch like optional fields.
                if (field.Required && CurrentAction == IncidentAction.Create)
                {
                    if (!hasValue)
                    {
                        mandatoryErrors.Add($"'{field.Label}' is mandatory in ServiceNow and must be filled");
                    }
                }
                else
                {
                    // Check for empty optional fields that might have been cleared
                    if (!hasValue && _formData.ContainsKey(field.Name))
                    {
                        // Warns only when the key exists but is empty, i.e. the field was given a
                        // value and later blanked; fields never touched have no key and raise
                        // nothing.
                        warningIssues.Add($"'{field.Label}' was cleared - this is optional");
                    }
                }
            }

            // Show appropriate message based on validation results
            var messageBuilder = new System.Text.StringBuilder();

            // Add action-specific issues
            if (actionSpecificIssues.Any())
            {
                // Sections are appended in order of severity, each ending in a blank line that the
                // later Trim removes.
                messageBuilder.Append("ACTION-SPECIFIC ISSUES:\n");
                messageBuilder.Append(string.Join("\n", actionSpecificIssues.Select(err => $"? {err}")));
                messageBuilder.Append("\n\n");
            }

            // Add mandatory errors
            if (mandatoryErrors.Any())
            {
                messageBuilder.Append("MANDATORY FIELDS MISSING:\n");
                messageBuilder.Append(string.Join("\n", mandatoryErrors.Select(err => $"? {err}")));
                messageBuilder.Append("\n\n");
            }

            // Add warnings, showing at most three
            if (warningIssues.Any())
            {
                // Lists at most three warnings; with five warnings, three are shown followed by
                // "... and 2 more".
                messageBuilder.Append("Optional field warnings:\n");
                messageBuilder.Append(string.Join("\n", warningIssues.Take(3).Select(warn => $"? {warn}")));
                if (warningIssues.Count > 3)
                {
                    messageBuilder.Append($"\n? ... and {warningIssues.Count - 3} more");
                }
            }

            // Any action-specific or mandatory issue fails validation; the message also includes
            // the warnings section if there is one, and the success message is not shown.
            if (actionSpecificIssues.Any() || mandatoryErrors.Any())
            {
                MessageBox.Show(messageBuilder.ToString().Trim(), "Validation Failed",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (warningIssues.Any())
            {
                // With warnings only, the user chooses; answering No closes the box and leaves the
                // form as it is, with no further message.
                var result = MessageBox.Show(messageBuilder.ToString().Trim() + "\n\nDo you want to continue?",
                    "Validation Passed with Warnings", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                if (result == MessageBoxResult.Yes)
                {
                    ShowValidationSuccessMessage();
                }
            }
            else
            {
                ShowValidationSuccessMessage();
            }
        }

        /// <summary>
        /// Checks every Required field in the current schema; a missing key and an empty value are
        /// both reported.
        /// </summary>
        private void ValidateMandatoryFieldsForCreate(List<string> mandatoryErrors)
        {
            foreach (var field in _schemaFields.Values.Where(f => f.Required))
            {
                if (!_formData.ContainsKey(field.Name) || string.IsNullOrEmpty(_formData[field.Name]?.ToString()))
                {
                    mandatoryErrors.Add($"'{field.Label}' is mandatory for creating incidents");
                }
            }
        }

        /// <summary>
        /// Collects Update problems: an id that is missing or badly shaped, no values to send, and
        /// state values lacking their companion fields.
        /// </summary>
        private void ValidateForUpdate(List<string> actionSpecificIssues)
        {
            // Check if incident ID is provided and valid
            if (string.IsNullOrEmpty(CurrentIncidentId))
            {
                // An empty or null id stops the format check below, so only one id message is
                // added.
                actionSpecificIssues.Add("Incident ID is required for Update operations. Please set the IncidentId property in the activity.");
            }
            else if (CurrentIncidentId.Length != 32 && !IsValidIncidentNumber(CurrentIncidentId))
            {
                // Reached only when the id is not 32 characters long and IsValidIncidentNumber
                // also rejects it; "INC0010009" is 10 characters, so it passes only through
                // IsValidIncidentNumber.
                actionSpecificIssues.Add($"Invalid Incident ID format. Expected either 32-character sys_id or incident number like 'INC0010009', got '{CurrentIncidentId}' ({CurrentIncidentId.Length} characters).");
            }

            // Check if at least one field is filled for update
            bool hasDataToUpdate = _formData.Any(kvp => !string.IsNullOrEmpty(kvp.Value?.ToString()));
            // One non-empty entry is enough; entries holding null or an empty string do not count,
            // so a form of blanked fields is treated as having nothing to update.
            if (!hasDataToUpdate)
            {
                actionSpecificIssues.Add("At least one field must be provided for Update operations. Please fill out the fields you want to update.");
            }

            // Validate state transitions
            ValidateStateTransitionRequirements(actionSpecificIssues);
        }

        /// <summary>
        /// Checks only the state codes "6", "7" and "3"; every other value, and a missing state
        /// key, adds nothing. All messages, including those worded as recommendations, go into the
        /// same list, which Btn_ValidateForm_Click treats as a failure. For example, state "7" with
        /// only close_code filled adds two issues, for close_notes and resolution_code.
        /// </summary>
        private void ValidateStateTransitionRequirements(List<string> issues)
        {
            if (!_formData.ContainsKey("state"))
                return;

            // A null stored value becomes a null string, which matches no case below.
            string newState = _formData["state"]?.ToString();

            switch (newState)
            {
                // Resolved needs a resolution_code and work_notes, both checked as non-empty text.
                case "6": // Resolved
                          // Check if resolution_code is required
                    if (!_formData.ContainsKey("resolution_code") || string.IsNullOrEmpty(_formData["resolution_code"]?.ToString()))
                    {
                        issues.Add("Resolution Code is required when setting state to 'Resolved'. Please select how the incident was resolved.");
                    }
                    // Check if work_notes are recommended
                    if (!_formData.ContainsKey("work_notes") || string.IsNullOrEmpty(_formData["work_notes"]?.ToString()))
                    {
                        issues.Add("Work Notes are recommended when resolving an incident. Please provide details about the resolution.");
                    }
                    break;

                // Closed needs close_code, close_notes and resolution_code, each checked
                // separately so every missing one gets its own message.
                case "7": // Closed
                          // Check if close_code is required
                    if (!_formData.ContainsKey("close_code") || string.IsNullOrEmpty(_formData["close_code"]?.ToString()))
                    {
                        issues.Add("Close Code is required when setting state to 'Closed'. Please select how the incident was closed.");
                    }
                    // Check if close_notes are required
                    if (!_formData.ContainsKey("close_notes") || string.IsNullOrEmpty(_formData["close_notes"]?.ToString()))
                    {
                        issues.Add("Close Notes are required when closing an incident. Please provide details about the closure.");
                    }
                    // Check if resolution_code is recommended for closed incidents
                    if (!_formData.ContainsKey("resolution_code") || string.IsNullOrEmpty(_formData["resolution_code"]?.ToString()))
                    {
                        issues.Add("Resolution Code is recommended when closing an incident. Please select how the incident was resolved.");
                    }
                    break;

                // On Hold needs only work_notes.
                case "3": // On Hold
                          // Check if reason is provided via work notes
                    if (!_formData.ContainsKey("work_notes") || string.IsNullOrEmpty(_formData["work_notes"]?.ToString()))
                    {
                        issues.Add("Work Notes are recommended when putting an incident on hold. Please provide a reason for the hold.");
                    }
                    break;
            }
        }

        /// <summary>
        /// Get accepts only an id of exactly 32 characters and does not consult
        /// IsValidIncidentNumber, so an incident number such as "INC0010009" is reported as invalid
        /// here even though Update accepts it. Form values are not inspected.
        /// </summary>
        private void ValidateForGet(List<string> actionSpecificIssues)
        {
            // Check if incident ID is provided and valid
            if (string.IsNullOrEmpty(CurrentIncidentId))
            {
                actionSpecificIssues.Add("Incident ID is required for Get operations. Please set the IncidentId property in the activity.");
            }
            else if (CurrentIncidentId.Length != 32)
            {
                actionSpecificIssues.Add($"Invalid Incident ID format. Expected 32-character sys_id, got '{CurrentIncidentId}' ({CurrentIncidentId.Length} characters).");
            }

            // For Get operations, form data is optional - we're just retrieving an incident
            // No additional validation needed for form data
        }

        /// <summary>
        /// Delete uses the same 32-character rule as Get and likewise ignores form values.
        /// </summary>
        private void ValidateForDelete(List<string> actionSpecificIssues)
        {
            // Check if incident ID is provided and valid
            if (string.IsNullOrEmpty(CurrentIncidentId))
            {
                actionSpecificIssues.Add("Incident ID is required for Delete operations. Please set the IncidentId property in the activity.");
            }
            else if (CurrentIncidentId.Length != 32)
            {
                actionSpecificIssues.Add($"Invalid Incident ID format. Expected 32-character sys_id, got '{CurrentIncidentId}' ({CurrentIncidentId.Length} characters).");
            }

            // For Delete operations, form data is not needed - we're just deleting an incident
            // No additional validation needed for form data
        }

        /// <summary>
        /// mandatoryCount is the number of Required fields in the schema, three for the built-in
        /// one. filledMandatory counts every non-empty entry in _formData whether required or not;
        /// with the three required fields plus description filled it reports 4.
        /// </summary>
        private void ShowValidationSuccessMessage()
        {
            var mandatoryCount = _schemaFields.Values.Count(f => f.Required);
            var filledMandatory = _formData.Count(kvp => !string.IsNullOrEmpty(kvp.Value?.ToString()));

            var successMessage = $"Form validation successful for {CurrentAction} operation!\n\n";

            // An action outside the four cases gets only the heading line.
            switch (CurrentAction)
            {
                case IncidentAction.Create:
                    successMessage += $"? All {mandatoryCount} mandatory fields are filled\n";
                    successMessage += $"? {filledMandatory} total fields have values\n";
                    successMessage += "? Ready for ServiceNow incident creation";
                    break;

                case IncidentAction.Update:
                    successMessage += $"? Incident ID: {CurrentIncidentId}\n";
                    successMessage += $"? {filledMandatory} fields will be updated\n";
                    successMessage += "? Ready for ServiceNow incident update";
                    break;

                case IncidentAction.Get:
                    successMessage += $"? Incident ID: {CurrentIncidentId}\n";
                    successMessage += "? Ready to retrieve incident from ServiceNow";
                    break;

                case IncidentAction.Delete:
                    successMessage += $"? Incident ID: {CurrentIncidentId}\n";
                    successMessage += "? Ready to delete incident from ServiceNow\n";
                    successMessage += "? WARNING: This action cannot be undone!";
                    break;
            }

            // Delete uses the warning icon to match its cannot-be-undone line; the other actions
            // use the information icon.
            MessageBox.Show(successMessage, "Validation Passed",
                MessageBoxButton.OK, CurrentAction == IncidentAction.Delete ? MessageBoxImage.Warning : MessageBoxImage.Information);
        }

        /// <summary>
        /// Reparses the preview text with no target type, so any JSON value is accepted, and writes
        /// the indented result to both the preview and the raw editor.
        /// </summary>
        private void Btn_FormatJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var parsed = JsonConvert.DeserializeObject(txt_JsonPreview.Text);
                var formatted = JsonConvert.SerializeObject(parsed, Formatting.Indented);

                // Writing the raw editor raises its TextChanged handler, which unless
                // _isUpdatingFromForm is set parses the same text again and rewrites the preview
                // with identical content.
                txt_JsonPreview.Text = formatted;
                txt_RawJsonEditor.Text = formatted;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"JSON formatting error: {ex.Message}", "Format Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Btn_CopyJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Copies the preview text, not the raw editor's; clipboard failures are caught and
                // shown instead of escaping the handler.
                Clipboard.SetText(txt_JsonPreview.Text);
                txt_Status.Text = "JSON copied to clipboard";
                txt_Status.Foreground = FindResource("SuccessBrush") as System.Windows.Media.SolidColorBrush;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Copy error: {ex.Message}", "Copy Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Btn_PasteJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pasting changes only the raw editor; the form is untouched until Load from JSON
                // is pressed, though TextChanged refreshes the preview if the pasted text is a
                // JSON object.
                if (Clipboard.ContainsText())
                {
                    txt_RawJsonEditor.Text = Clipboard.GetText();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Paste error: {ex.Message}", "Paste Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Btn_ValidateJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Parses without a target type, so arrays and plain values also count as valid;
                // "[1,2]" passes here, but loading it or saving it into the form flow needs an
                // object.
                JsonConvert.DeserializeObject(txt_RawJsonEditor.Text);
                txt_Status.Text = "JSON is valid";
                txt_Status.Foreground = FindResource("SuccessBrush") as System.Windows.Media.SolidColorBrush;
            }
            catch (Exception ex)
            {
                // Failure is reported only on the status line in the error colour, with the
                // parser's message.
                txt_Status.Text = $"JSON validation failed: {ex.Message}";
                txt_Status.Foreground = FindResource("ErrorBrush") as System.Windows.Media.SolidColorBrush;
            }
        }

        private void Btn_LoadFromJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Parses as a string-keyed dictionary, so a JSON array throws and is reported in a
                // message box; the text "null" parses to null and nothing happens, with no status
                // change.
                var loadedData = JsonConvert.DeserializeObject<Dictionary<string, object>>(txt_RawJsonEditor.Text);
                if (loadedData != null)
                {
                    LoadDataIntoForm(loadedData);
                    UpdateJsonPreview();
                    txt_Status.Text = "JSON loaded into form";
                    txt_Status.Foreground = FindResource("SuccessBrush") as System.Windows.Media.SolidColorBrush;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Load from JSON error: {ex.Message}", "Load Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Txt_RawJsonEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips reparsing while _isUpdatingFromForm is true, so edits made in code while that
            // flag is set do not loop back into the preview.
            if (!_isUpdatingFromForm)
            {
                // Auto-update preview when raw JSON is edited
                try
                {
                    // Only a JSON object is reformatted into the preview; partial or invalid text
                    // while typing is ignored and the preview keeps its last good content.
                    var parsed = JsonConvert.DeserializeObject<Dictionary<string, object>>(txt_RawJsonEditor.Text);
                    if (parsed != null)
                    {
                        var formatted = JsonConvert.SerializeObject(parsed, Formatting.Indented);
                        txt_JsonPreview.Text = formatted;
                    }
                }
                catch
                {
                    // Ignore errors during real-time editing
                }
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Trimming means whitespace-only text counts as empty.
                var jsonText = txt_RawJsonEditor.Text.Trim();
                // Only the exact text "{}" is treated as an empty object; "{ }" with an inner
                // space is not caught here and is saved.
                if (string.IsNullOrEmpty(jsonText) || jsonText == "{}")
                {
                    MessageBox.Show("No incident data to save. Please fill out the form or enter JSON data.",
                        "No Data", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // Validate JSON
                JsonConvert.DeserializeObject(jsonText);

                // Malformed JSON has already thrown in the parse above and been reported, leaving
                // the dialog open; on success IncidentData receives the trimmed raw-editor text,
                // not the reformatted preview.
                IncidentData = jsonText;
                // On a window shown with ShowDialog, setting DialogResult also closes it and
                // ShowDialog returns true; on a window not shown modally the assignment throws,
                // which the catch below reports.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Save error: {ex.Message}", "Save Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Reports false to a ShowDialog caller and leaves IncidentData as it was.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Matches case-insensitively by lowering the input, since every entry in the list is
        /// lower-case; "SYS_ID" and "Opened_By" both return true. The array is rebuilt on each
        /// call.
        /// </summary>
        private bool IsSystemField(string fieldName)
        {
            var systemFields = new[]
            {
                "sys_id", "sys_created_by", "sys_created_on", "sys_updated_by", "sys_updated_on",
                "sys_mod_count", "sys_tags", "sys_class_name", "sys_domain", "sys_domain_path",
                "active", "made_sla", "reassignment_count", "resolved_at", "closed_at", "time_worked",
                "calendar_stc", "business_stc", "resolve_time", "closed_by", "correlation_id",
                "correlation_display", "child_incidents", "parent_incident", "incident_state",
                "hold_reason", "problem_id", "rfc", "vendor", "approval", "approval_history",
                "approval_set", "knowledge", "order", "delivery_plan", "delivery_task", "escalation",
                "notify", "watch_list", "upon_reject", "upon_approval", "follow_up", "sla_due",
                "number", "opened_at", "opened_by"
            };

            // LINQ Contains with the default string comparer, so after lowering the match is exact
            // and ordinal.
            return systemFields.Contains(fieldName.ToLower());
        }

        /// <summary>
        /// Splits on underscores and capitalises each piece while lowering the rest: "close_code"
        /// becomes "Close Code" and "CMDB_CI" becomes "Cmdb Ci".
        /// </summary>
        private string FormatFieldName(string fieldName)
        {
            // Convert snake_case to Title Case
            return string.Join(" ", fieldName.Split('_').Select(word =>
                char.ToUpper(word[0]) + word.Substring(1).ToLower()));
        }
    }
}
