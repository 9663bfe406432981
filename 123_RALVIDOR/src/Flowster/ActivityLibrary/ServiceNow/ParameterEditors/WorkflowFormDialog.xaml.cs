/*
 * Lets a user build the JSON for a ServiceNow workflow call in a WPF dialog, either by typing into
 * a JSON editor or by generating it from a workflow and an action picked in two combo boxes. The
 * constructor puts "{}" in the editor and fills the workflow combo from a fixed in-memory list.
 * Picking a workflow builds one labelled input control per workflow input; the generate button
 * reads those controls back into a payload and writes endpoint, HTTP method and payload into the
 * editor. Validate, format and save each parse the editor text with JObject.Parse, and save copies
 * it into WorkflowData and closes the dialog with DialogResult true. The selected workflow, the
 * dynamic input panel and the editor text are the state the handlers share, so a workflow must be
 * chosen before generating.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Interaction logic for WorkflowFormDialog.xaml
    /// ServiceNow workflow trigger dialog
    /// </summary>
    public partial class WorkflowFormDialog : Window
    {
        RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase _ralvidorBase;
        
        /// <summary>
        /// Replaced as a whole on each LoadAvailableWorkflows call; the combo box items carry
        /// references to its entries in their Tag.
        /// </summary>
        List<WorkflowDefinition> availableWorkflows;
        /// <summary>
        /// Set only by Workflow_Changed and null until the user picks a workflow; it drives both
        /// the generated input fields and the workflow id in the endpoint, and
        /// GenerateEndpoint_Click refuses to run while it is null.
        /// </summary>
        WorkflowDefinition selectedWorkflow;

        /// <summary>
        /// Written only by LoadWorkflowData and by a successful save, so edits made in the editor
        /// are not reflected here until Save is pressed; GetJsonResult reads the live editor text
        /// instead.
        /// </summary>
        public string WorkflowData { get; set; }
        /// <summary>
        /// Passed by reference to the quick binding popup, so any entries that popup adds remain
        /// visible on this dialog afterwards.
        /// </summary>
        public List<QuickBindingValues> QuickBindingValues { get; set; }
        public ModelItem ActivityModelItem { get; set; }

        public WorkflowFormDialog()
        {
            InitializeComponent();
            QuickBindingValues = new List<QuickBindingValues>();
            
            // Initialize JSON editor
            if (txt_JsonEditor != null)
            {
                // Starting with an empty object means validate and format succeed before the user
                // has typed anything.
                txt_JsonEditor.Text = "{}";
            }
            
            // Runs after InitializeComponent because it fills cmb_AvailableWorkflows, which exists
            // only once the XAML has been loaded.
            LoadAvailableWorkflows();
        }

        /// <summary>
        /// Chaining to this() sets up the editor and workflow list before the model item is stored.
        /// _ralvidorBase is null when the item is null or holds another type.
        /// </summary>
        public WorkflowFormDialog(ModelItem activityModelItem) : this()
        {
            this.ActivityModelItem = activityModelItem;
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
        }

        public void LoadWorkflowData(string data)
        {
            // A null or empty string leaves the "{}" default in the editor and WorkflowData
            // unchanged.
            if (!string.IsNullOrEmpty(data))
            {
                txt_JsonEditor.Text = data;
                WorkflowData = data;
            }
        }

        private void LoadAvailableWorkflows()
        {
            // Available ServiceNow workflows
            availableWorkflows = new List<WorkflowDefinition>
            {
                new WorkflowDefinition
                {
                    // Id goes into the start endpoint path, Name is the combo text and Description
                    // its tooltip; each input's Name becomes a payload key and Type selects the
                    // control built in GenerateDynamicInputFields.
                    Id = "incident_approval",
                    Name = "Incident Genehmigung",
                    Description = "Genehmigungsworkflow für Incidents",
                    Inputs = new List<WorkflowInput>
                    {
                        new WorkflowInput { Name = "incident_id", DisplayName = "Incident ID", Type = "string", Required = true },
                        new WorkflowInput { Name = "approver", DisplayName = "Genehmiger", Type = "string", Required = true },
                        new WorkflowInput { Name = "comments", DisplayName = "Kommentare", Type = "text", Required = false }
                    }
                },
                new WorkflowDefinition
                {
                    Id = "change_approval",
                    Name = "Change Request Genehmigung",
                    Description = "Genehmigungsworkflow für Change Requests",
                    Inputs = new List<WorkflowInput>
                    {
                        new WorkflowInput { Name = "change_id", DisplayName = "Change ID", Type = "string", Required = true },
                        new WorkflowInput { Name = "risk_level", DisplayName = "Risikostufe", Type = "choice", Required = true, Choices = new List<string> { "Low", "Medium", "High" } },
                        new WorkflowInput { Name = "implementation_date", DisplayName = "Implementierungsdatum", Type = "date", Required = false }
                    }
                },
                new WorkflowDefinition
                {
                    Id = "user_provisioning",
                    Name = "Benutzer-Bereitstellung",
                    Description = "Workflow für neue Benutzerkonten",
                    Inputs = new List<WorkflowInput>
                    {
                        new WorkflowInput { Name = "user_name", DisplayName = "Benutzername", Type = "string", Required = true },
                        new WorkflowInput { Name = "department", DisplayName = "Abteilung", Type = "string", Required = true },
                        new WorkflowInput { Name = "access_level", DisplayName = "Zugriffsstufe", Type = "choice", Required = true, Choices = new List<string> { "Basic", "Standard", "Admin" } }
                    }
                }
            };

            if (cmb_AvailableWorkflows != null)
            {
                // Clearing first keeps repeated refreshes from appending duplicate entries; each
                // item keeps its WorkflowDefinition in Tag so Workflow_Changed can recover it
                // without a lookup.
                cmb_AvailableWorkflows.Items.Clear();
                foreach (var workflow in availableWorkflows)
                {
                    cmb_AvailableWorkflows.Items.Add(new ComboBoxItem 
                    { 
                        Content = workflow.Name, 
                        Tag = workflow,
                        ToolTip = workflow.Description
                    });
                }
            }
        }

        private void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            if (txt_Status != null)
            {
                // Orange marks work in progress, green success and red failure; the other handlers
                // use the same colour scheme, with blue for a selection change.
                txt_Status.Text = "Workflows werden aktualisiert...";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
            }
            
            try
            {
                // Reloads the same fixed list; Workflow_Changed ignores a null selection, so
                // selectedWorkflow keeps its earlier value until the user picks again.
                LoadAvailableWorkflows();
                
                if (txt_Status != null)
                {
                    txt_Status.Text = "Workflows erfolgreich aktualisiert";
                    txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                }
            }
            catch (Exception ex)
            {
                if (txt_Status != null)
                {
                    txt_Status.Text = $"Fehler: {ex.Message}";
                    txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                }
            }
        }

        private void Btn_ValidateJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Whitespace-only text is reported as a warning rather than passed to the parser,
                // which would fail on it.
                if (string.IsNullOrWhiteSpace(txt_JsonEditor.Text))
                {
                    txt_Status.Text = "JSON ist leer";
                    txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
                    return;
                }
                
                // Only parsing matters here; a top-level array or plain value is rejected because
                // JObject.Parse requires an object.
                var json = JObject.Parse(txt_JsonEditor.Text);
                txt_Status.Text = "JSON ist gültig";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
            }
            catch (Exception ex)
            {
                txt_Status.Text = $"JSON-Fehler: {ex.Message}";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
        }

        private void Btn_FormatJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txt_JsonEditor.Text))
                {
                    txt_Status.Text = "Kein JSON zum Formatieren vorhanden";
                    txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
                    return;
                }
                
                // Parsing and reserialising with indentation also normalises spacing; on a parse
                // error the editor text is left as it was.
                var json = JObject.Parse(txt_JsonEditor.Text);
                var formatted = json.ToString(Formatting.Indented);
                txt_JsonEditor.Text = formatted;
                
                txt_Status.Text = "JSON formatiert";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
            }
            catch (Exception ex)
            {
                txt_Status.Text = $"Formatierungsfehler: {ex.Message}";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Validate JSON before saving
                if (!string.IsNullOrWhiteSpace(txt_JsonEditor.Text))
                {
                    // Whitespace-only text skips the check and is saved as it stands, so
                    // WorkflowData can end up empty.
                    JObject.Parse(txt_JsonEditor.Text);
                }
                
                WorkflowData = txt_JsonEditor.Text;
                // Setting DialogResult closes a dialog opened with ShowDialog; on a parse error it
                // is not set, so the dialog stays open after the message box.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ungültiges JSON: {ex.Message}", "Validierungsfehler", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Btn_QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            // The popup gets the editor control itself, not a copy of its text, and ShowDialog
            // blocks until it closes.
            var qb = new QuickBindingPopup(this.QuickBindingValues, txt_JsonEditor, ActivityModelItem);
            qb.ShowDialog();
        }

        private void Workflow_Changed(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = cmb_AvailableWorkflows?.SelectedItem as ComboBoxItem;
            if (selectedItem != null)
            {
                // Only items built by LoadAvailableWorkflows carry a WorkflowDefinition in Tag;
                // anything else is ignored.
                var workflow = selectedItem.Tag as WorkflowDefinition;
                if (workflow != null)
                {
                    selectedWorkflow = workflow;
                    // Rebuilds the input controls each time, so values typed for the previous
                    // workflow are discarded.
                    GenerateDynamicInputFields();
                    
                    // Update status
                    if (txt_Status != null)
                    {
                        txt_Status.Text = $"Workflow ausgewählt: {workflow.Name}";
                        txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue);
                    }
                }
            }
        }

        private void Action_Changed(object sender, SelectionChangedEventArgs e)
        {
            var selectedAction = cmb_WorkflowAction?.SelectedItem as ComboBoxItem;
            if (selectedAction != null)
            {
                // The action key is taken from the item's Tag, not its displayed text; a missing
                // Tag gives null and falls into the else branch.
                var action = selectedAction.Tag?.ToString();
                
                // Show/hide instance ID for actions that need it
                if (action == "status" || action == "approve" || action == "reject" || action == "cancel")
                {
                    if (pnl_WorkflowInstance != null)
                    {
                        pnl_WorkflowInstance.Visibility = Visibility.Visible;
                    }
                    
                    // For approval actions, show inputs panel
                    if (pnl_WorkflowInputs != null)
                    {
                        // status and cancel show only the instance id, while approve and reject
                        // show both the instance id and the inputs, matching which actions
                        // GenerateWorkflowPayload fills.
                        pnl_WorkflowInputs.Visibility = (action == "approve" || action == "reject") ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
                else
                {
                    if (pnl_WorkflowInstance != null)
                    {
                        // Any action without an instance, such as start, hides the instance id and
                        // shows the inputs.
                        pnl_WorkflowInstance.Visibility = Visibility.Collapsed;
                    }
                    if (pnl_WorkflowInputs != null)
                    {
                        pnl_WorkflowInputs.Visibility = Visibility.Visible;
                    }
                }
                
                if (txt_Status != null)
                {
                    txt_Status.Text = $"Aktion gewählt: {selectedAction.Content}";
                    txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue);
                }
            }
        }

        private void GenerateEndpoint_Click(object sender, RoutedEventArgs e)
        {
            if (selectedWorkflow == null)
            {
                txt_Status.Text = "Bitte wählen Sie zuerst einen Workflow aus";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                return;
            }
            
            // With no action selected the method returns without a status message, leaving "Bitte
            // wählen..." or an earlier message in place.
            var selectedAction = cmb_WorkflowAction.SelectedItem as ComboBoxItem;
            if (selectedAction == null) return;
            
            var action = selectedAction.Tag?.ToString();
            
            txt_Status.Text = "Endpoint wird generiert...";
            txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
            
            try
            {
                // Generate endpoint and payload
                var endpoint = GenerateWorkflowEndpoint(action);
                // For example, workflow change_approval with action start gives endpoint
                // /api/now/workflow/start/change_approval, method POST and a payload built from
                // the change_id, risk_level and implementation_date controls.
                var payload = GenerateWorkflowPayload(action);
                
                // Create combined JSON for the activity
                var result = new
                {
                    endpoint = endpoint,
                    method = GetHttpMethod(action),
                    payload = payload
                };
                
                // The anonymous object's property names become the JSON keys endpoint, method and
                // payload; this replaces whatever the editor held.
                var jsonResult = JsonConvert.SerializeObject(result, Formatting.Indented);
                txt_JsonEditor.Text = jsonResult;
                
                txt_Status.Text = "Endpoint erfolgreich generiert";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
            }
            catch (Exception ex)
            {
                txt_Status.Text = $"Fehler beim Generieren: {ex.Message}";
                txt_Status.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
        }

        private void GenerateDynamicInputFields()
        {
            if (pnl_DynamicInputs == null) return;
            
            // Cleared before the null check below, so deselecting or a workflow without inputs
            // leaves the panel empty.
            pnl_DynamicInputs.Children.Clear();
            
            if (selectedWorkflow?.Inputs == null) return;
            
            foreach (var input in selectedWorkflow.Inputs)
            {
                // Each input gets its own panel whose first child is the label and second the
                // control; GenerateWorkflowPayload relies on that order.
                var stackPanel = new StackPanel { Margin = new Thickness(0, 0, 0, 8) };
                
                // Label
                var label = new TextBlock 
                { 
                    Text = $"{input.DisplayName}{(input.Required ? " *" : "")}",
                    FontWeight = input.Required ? FontWeights.Bold : FontWeights.Normal,
                    Margin = new Thickness(0, 0, 0, 4)
                };
                stackPanel.Children.Add(label);
                
                // Input control based on type
                FrameworkElement inputControl = null;
                
                // Compared in lower case, so "Choice" and "choice" both give a combo box; any type
                // other than choice, text or date gets a single-line text box.
                switch (input.Type.ToLower())
                {
                    case "choice":
                        var comboBox = new ComboBox
                        {
                            Height = 28,
                            Tag = input.Name
                        };
                        if (input.Choices != null)
                        {
                            foreach (var choice in input.Choices)
                            {
                                // Content and Tag both hold the choice string, and the payload
                                // reads Tag.
                                comboBox.Items.Add(new ComboBoxItem { Content = choice, Tag = choice });
                            }
                        }
                        inputControl = comboBox;
                        break;
                        
                    case "text":
                        var textBox = new TextBox
                        {
                            Height = 60,
                            TextWrapping = TextWrapping.Wrap,
                            AcceptsReturn = true,
                            Tag = input.Name
                        };
                        inputControl = textBox;
                        break;
                        
                    case "date":
                        // The date picker gives a DateTime that the payload formats as yyyy-MM-dd.
                        var datePicker = new DatePicker
                        {
                            Height = 28,
                            Tag = input.Name
                        };
                        inputControl = datePicker;
                        break;
                        
                    default: // string
                        var defaultTextBox = new TextBox
                        {
                            Height = 28,
                            Tag = input.Name
                        };
                        inputControl = defaultTextBox;
                        break;
                }
                
                if (inputControl != null)
                {
                    stackPanel.Children.Add(inputControl);
                }
                
                pnl_DynamicInputs.Children.Add(stackPanel);
            }
        }

        private string GenerateWorkflowEndpoint(string action)
        {
            // A missing instance id text box gives an empty segment, e.g.
            // /api/now/workflow/status/ with nothing after the slash.
            var instanceId = txt_WorkflowInstanceId?.Text ?? "";
            var workflowId = selectedWorkflow?.Id ?? "";
            
            switch (action)
            {
                case "start": return $"/api/now/workflow/start/{workflowId}";
                case "status": return $"/api/now/workflow/status/{instanceId}";
                case "approve": return $"/api/now/workflow/approve/{instanceId}";
                case "reject": return $"/api/now/workflow/reject/{instanceId}";
                case "cancel": return $"/api/now/workflow/cancel/{instanceId}";
                // Any action other than the five above, including null, maps to the workflow's
                // base path.
                default: return $"/api/now/workflow/{workflowId}";
            }
        }

        private object GenerateWorkflowPayload(string action)
        {
            // status and cancel, and any other action, return this empty dictionary, which
            // serialises as {}.
            var payload = new Dictionary<string, object>();
            
            // Add workflow inputs for start, approve, reject actions
            if (action == "start" || action == "approve" || action == "reject")
            {
                // Collect dynamic input values
                if (pnl_DynamicInputs != null)
                {
                    foreach (var child in pnl_DynamicInputs.Children)
                    {
                        if (child is StackPanel panel)
                        {
                            // Skip(1) passes over the label to reach the control; a panel with
                            // only a label yields null and is skipped.
                            var control = panel.Children.OfType<FrameworkElement>().Skip(1).FirstOrDefault();
                            var tag = control?.Tag as string;
                            
                            if (tag != null)
                            {
                                object value = null;
                                
                                // Both the single-line and multi-line text boxes land here; an
                                // empty box adds no key at all rather than an empty string.
                                if (control is TextBox textBox && !string.IsNullOrEmpty(textBox.Text))
                                {
                                    value = textBox.Text;
                                }
                                else if (control is ComboBox comboBox)
                                {
                                    var selectedItem = comboBox.SelectedItem as ComboBoxItem;
                                    // An unselected combo box gives null, so the key is left out.
                                    value = selectedItem?.Tag;
                                }
                                else if (control is DatePicker datePicker && datePicker.SelectedDate.HasValue)
                                {
                                    value = datePicker.SelectedDate.Value.ToString("yyyy-MM-dd");
                                }
                                
                                if (value != null)
                                {
                                    // Keys are input names, so with the user_provisioning workflow
                                    // and access_level set to Admin the payload gets
                                    // "access_level": "Admin".
                                    payload[tag] = value;
                                }
                            }
                        }
                    }
                }
                
                // Add workflow-specific properties
                if (action == "approve" || action == "reject")
                {
                    // Written after the collected inputs, so these two keys override any input
                    // that happens to share their names.
                    payload["action"] = action;
                    payload["workflow_instance_id"] = txt_WorkflowInstanceId?.Text ?? "";
                }
            }
            
            return payload;
        }

        private string GetHttpMethod(string action)
        {
            switch (action)
            {
                // Only status is a GET; start, approve, reject, cancel and any other action are
                // sent as POST.
                case "status": return "GET";
                case "start": return "POST";
                case "approve": return "POST";
                case "reject": return "POST";
                case "cancel": return "POST";
                default: return "POST";
            }
        }

        public string GetJsonResult()
        {
            // Returns the live editor text rather than WorkflowData, and "{}" when the editor
            // control is null.
            return txt_JsonEditor?.Text ?? "{}";
        }

        public class WorkflowDefinition
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Defaults to an empty list so a definition built without inputs produces no fields
            /// rather than a null.
            /// </summary>
            public List<WorkflowInput> Inputs { get; set; } = new List<WorkflowInput>();
        }

        public class WorkflowInput
        {
            public string Name { get; set; }
            public string DisplayName { get; set; }
            /// <summary>
            /// Expected values in the shown list are string, text, choice and date, matched
            /// case-insensitively when controls are built.
            /// </summary>
            public string Type { get; set; }
            public bool Required { get; set; }
            /// <summary>
            /// Read only for choice inputs; left null for the others.
            /// </summary>
            public List<string> Choices { get; set; }
        }
    }
}
