/*
 * Edits one service catalog request through a WPF dialog and serializes it to indented JSON in
 * RequestData when OK succeeds. The designer constructor takes QuickBinding values from the
 * activity, then loads catalog items into the cat item combo box, either through a
 * ServiceNowClient found on the activity or its ancestors or from a built-in default list. The
 * form fields, the live JSON preview and the JSON editor all use the same seven keys, so OK_Click,
 * UpdateJsonPreview and LoadFromJson_Click must change together. QuickBinding buttons map their
 * Tag to a text box and open a popup over the activity's values or the nearest container's
 * workflow variables, or fall back to inserting a placeholder.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Interaction logic for RequestFormDialog.xaml
    /// </summary>
    public partial class RequestFormDialog : Window
    {
        /// <summary>
        /// Set only by OK_Click after the request serializes without error, so a caller should read
        /// it only when ShowDialog returns true; nothing here reads it back into the fields.
        /// </summary>
        public string RequestData { get; set; }
        /// <summary>
        /// The designer constructor replaces this with the activity's DropdownValues list itself,
        /// so the dialog and the activity then refer to the same list instance.
        /// </summary>
        public List<Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues> QuickBindingValues { get; set; }

        // Model item of the activity being edited
        public System.Activities.Presentation.Model.ModelItem ActivityModelItem { get; set; }

        /// <summary>
        /// Read only in the designer constructor; null when there is no model item or its value is
        /// not a RALVIDORActivityBase.
        /// </summary>
        private Common.ActivityLibrary.Classes.RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// Either cleared and refilled in place by LoadCatalogItemsFromServiceNow or replaced by a
        /// new list in LoadDefaultCatalogItems; PopulateCatalogItemDropdown reads it into the combo
        /// box.
        /// </summary>
        private List<CatalogItem> _availableCatalogItems;

        public RequestFormDialog()
        {
            // Creates the named controls that every handler below reads and writes.
            InitializeComponent();
            QuickBindingValues = new List<Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();
            _availableCatalogItems = new List<CatalogItem>();
        }

        // Constructor for real designer integration
        public RequestFormDialog(System.Activities.Presentation.Model.ModelItem activityModelItem) : this()
        {
            // Must be set before LoadAvailableCatalogItems, because TryGetServiceNowConnection
            // looks for the connection through this model item.
            ActivityModelItem = activityModelItem;
            // This is null when no model item is given or its value is not a RALVIDORActivityBase.
            // QuickBindingValues then stays the empty list from the default constructor.
            _ralvidorBase = activityModelItem?.GetCurrentValue() as Common.ActivityLibrary.Classes.RALVIDORActivityBase;

            // Load existing QuickBinding values from the activity if available
            if (_ralvidorBase?.DropdownValues != null)
            {
                QuickBindingValues = _ralvidorBase.DropdownValues;
            }

            // Neither awaited method contains an await of its own, so the whole load, including
            // the synchronous MakeRequest call, finishes before the constructor returns.
            LoadAvailableCatalogItems();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The anonymous property names become the JSON keys. cat_item prefers the combo
                // box SelectedValue and falls back to the typed text. quantity stays a string. An
                // empty variables box becomes {}, and text that is not a JSON object throws, so
                // the catch shows the error, the dialog stays open and RequestData keeps its old
                // value.
                var request = new
                {
                    cat_item = cmbCatItem.SelectedValue?.ToString() ?? cmbCatItem.Text,
                    quantity = txtQuantity.Text,
                    short_description = txtShortDescription.Text,
                    description = txtDescription.Text,
                    variables = string.IsNullOrEmpty(txtVariables.Text) ? new JObject() : JObject.Parse(txtVariables.Text),
                    requested_for = txtRequestedFor.Text,
                    special_instructions = txtSpecialInstructions.Text
                };

                RequestData = JsonConvert.SerializeObject(request, Formatting.Indented);

                // Assigning DialogResult closes a window shown with ShowDialog and makes
                // ShowDialog return this value.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating service request: " + ex.Message, "Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        // QuickBinding handler working with the designer integration
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Each QuickBinding button carries its target field name in Tag; a button without a
            // Tag does nothing.
            var fieldName = button?.Tag?.ToString();

            if (string.IsNullOrEmpty(fieldName)) return;

            // CatItem and unknown names map to null, so the click is ignored without any message.
            var targetTextBox = FindTextBoxByFieldName(fieldName);
            if (targetTextBox == null) return;

            try
            {
                // First try to use activity's existing QuickBinding values
                if (QuickBindingValues != null && QuickBindingValues.Any())
                {
                    // The popup gets the target text box and the model item so it can write the
                    // chosen binding. ShowDialog blocks until the popup closes, and the return
                    // skips the workflow variable lookup.
                    var popup = new QuickBindingPopup(
                        QuickBindingValues,
                        targetTextBox,
                        ActivityModelItem);

                    popup.Owner = this;
                    popup.ShowDialog();
                    return;
                }

                // If no existing values, try to get workflow variables for design-time
                var workflowVariables = GetWorkflowVariables();
                // Reached only when the activity supplied no values; an empty result from
                // GetWorkflowVariables leads to the placeholder branch.
                if (workflowVariables != null && workflowVariables.Any())
                {
                    var popup = new QuickBindingPopup(
                        workflowVariables,
                        targetTextBox,
                        ActivityModelItem);

                    popup.Owner = this;
                    popup.ShowDialog();
                }
                else
                {
                    // Fallback: insert basic ${Using:} syntax for manual entry
                    MessageBox.Show("No workflow variables found. Make sure you have variables defined in your workflow.",
                        "Quick Binding", MessageBoxButton.OK, MessageBoxImage.Information);

                    // Puts a bare ${Using:} at the caret so the user can type the variable name by
                    // hand.
                    InsertBasicUsingSyntax(targetTextBox);
                }
            }
            catch (Exception ex)
            {
                // Last resort: basic syntax insertion
                MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error",
                    MessageBoxButton.OK, MessageBoxImage.Warning);

                // Runs for any exception from either popup path, after the warning, so the user
                // still gets a placeholder.
                InsertBasicUsingSyntax(targetTextBox);
            }
        }
        // Get workflow variables for QuickBinding
        private List<Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues> GetWorkflowVariables()
        {
            // Comes back empty when there is no model item, when no ancestor has a Variables
            // collection, or when any step throws.
            var variables = new List<Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();

            try
            {
                if (ActivityModelItem != null)
                {
                    // Get variables declared on the parent containers
                    var parent = ActivityModelItem.Parent;
                    // Walks outward from the direct parent and stops at the first ancestor whose
                    // Variables property has a collection, even when that collection holds no
                    // Variable values.
                    while (parent != null)
                    {
                        var variablesProperty = parent.Properties["Variables"];
                        if (variablesProperty?.Collection != null)
                        {
                            foreach (var variableItem in variablesProperty.Collection)
                            {
                                // Only items whose current value is a System.Activities.Variable
                                // are offered; just the name is taken, with a fixed icon and the
                                // Variable value type.
                                if (variableItem.GetCurrentValue() is System.Activities.Variable vars)
                                {
                                    variables.Add(new Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues
                                    {
                                        Name = vars.Name,
                                        Icon = "📋",
                                        ValueType = Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Variable
                                    });
                                }
                            }
                            break; // Only get variables from the first container with variables
                        }
                        parent = parent.Parent;
                    }
                }
            }
            catch (Exception)
            {
                // Silently fail and return empty list
            }

            return variables;
        }

        // Helper method to insert basic ${Using:} syntax
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            // A null box is ignored, so both callers can pass the lookup result straight through.
            if (targetTextBox == null) return;

            const string usingSyntax = "${Using:}";
            // Example: with text "abc" and caret 1 the text becomes "a${Using:}bc", and the caret
            // moves to 1 + 9 - 1 = 9, between the colon and the closing brace.
            var caretIndex = targetTextBox.CaretIndex;
            targetTextBox.Text = targetTextBox.Text.Insert(caretIndex, usingSyntax);
            targetTextBox.CaretIndex = caretIndex + usingSyntax.Length - 1; // Position inside the braces
            targetTextBox.Focus();
        }

        private TextBox FindTextBoxByFieldName(string fieldName)
        {
            // These keys must match the Tag values on the QuickBinding buttons; any other Tag ends
            // up as null and the click does nothing.
            switch (fieldName)
            {
                case "CatItem":
                    // Can't use QuickBinding on ComboBox, return null to fall back to manual typing
                    return null;
                case "Quantity":
                    return txtQuantity;
                case "ShortDescription":
                    return txtShortDescription;
                case "Description":
                    return txtDescription;
                case "Variables":
                    return txtVariables;
                case "RequestedFor":
                    return txtRequestedFor;
                case "SpecialInstructions":
                    return txtSpecialInstructions;
                default:
                    return null;
            }
        }

        private void Field_Changed(object sender, TextChangedEventArgs e)
        {
            // Keeps the preview in step with every edit of a form text box.
            UpdateJsonPreview();
        }

        private void UpdateJsonPreview()
        {
            try
            {
                // Builds the same object as OK_Click. While the variables box holds half-typed
                // JSON, Parse throws and the preview keeps its last good text instead of showing
                // an error.
                var request = new
                {
                    cat_item = cmbCatItem.SelectedValue?.ToString() ?? cmbCatItem.Text,
                    quantity = txtQuantity.Text,
                    short_description = txtShortDescription.Text,
                    description = txtDescription.Text,
                    variables = string.IsNullOrEmpty(txtVariables.Text) ? new JObject() : JObject.Parse(txtVariables.Text),
                    requested_for = txtRequestedFor.Text,
                    special_instructions = txtSpecialInstructions.Text
                };

                txtJsonPreview.Text = JsonConvert.SerializeObject(request, Formatting.Indented);
            }
            catch
            {
                // Ignore errors in preview
            }
        }

        private void ValidateJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // JObject.Parse accepts only a JSON object, so an array or a bare value is
                // reported as invalid too; the parsed result is not used.
                var json = JObject.Parse(txtJsonEditor.Text);
                MessageBox.Show("JSON is valid!", "Validation", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Invalid JSON: " + ex.Message, "Validation Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void LoadFromJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Text that does not parse leaves every field unchanged, because the parse happens
                // before any field is written.
                var json = JObject.Parse(txtJsonEditor.Text);

                var catItem = json["cat_item"]?.ToString() ?? "";
                // If no combo item has a matching value, SelectedValue stays null and the raw
                // string goes into the editable text instead, so unknown ids are kept.
                cmbCatItem.SelectedValue = catItem;
                if (cmbCatItem.SelectedValue == null)
                {
                    cmbCatItem.Text = catItem;
                }

                // Missing keys reset their fields: quantity to "1" and every other field to empty.
                // For example, {"short_description":"x"} clears description and sets quantity to
                // 1.
                txtQuantity.Text = json["quantity"]?.ToString() ?? "1";
                txtShortDescription.Text = json["short_description"]?.ToString() ?? "";
                txtDescription.Text = json["description"]?.ToString() ?? "";
                // A nested variables object comes back as indented JSON text, which OK_Click and
                // the preview parse again.
                txtVariables.Text = json["variables"]?.ToString() ?? "";
                txtRequestedFor.Text = json["requested_for"]?.ToString() ?? "";
                txtSpecialInstructions.Text = json["special_instructions"]?.ToString() ?? "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading from JSON: " + ex.Message, "Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void JsonEditor_Changed(object sender, TextChangedEventArgs e)
        {
        }

        private async void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button is disabled during the load so a second click cannot start an
                // overlapping refresh; the finally block re-enables it on every path.
                btn_RefreshSchema.IsEnabled = false;
                btn_RefreshSchema.Content = "Loading...";
                txt_Status.Text = "Loading schema from ServiceNow...";

                var serviceNowClient = await TryGetServiceNowConnection();
                if (serviceNowClient != null)
                {
                    try
                    {
                        await LoadCatalogItemsFromServiceNow(serviceNowClient);
                        // The count comes from whatever the list holds after the call. The field
                        // count and mandatory field count in the message are fixed text, not read
                        // from the server.
                        txt_Status.Text = $"Live schema loaded - {_availableCatalogItems.Count} catalog items from ServiceNow";

                        MessageBox.Show($"Live ServiceNow schema loaded successfully!\n\nCatalog Items: {_availableCatalogItems.Count}\nForm Fields: 7 (cat_item, quantity, short_description, description, variables, requested_for, special_instructions)\nMandatory Fields: 2 (cat_item, short_description)",
                            "Live Schema Loaded", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    catch
                    {
                        // Falls back to the built-in list so the dropdown is never left with a
                        // partial result.
                        LoadDefaultCatalogItems();
                        txt_Status.Text = $"Connection found but API failed - using {_availableCatalogItems.Count} default catalog items";

                        MessageBox.Show($"ServiceNow connection detected but API call failed.\nUsing default catalog items.\n\nDefault Catalog Items: {_availableCatalogItems.Count}\nForm Fields: 7\nMandatory Fields: 2",
                            "Default Schema Used", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    LoadDefaultCatalogItems();
                    txt_Status.Text = $"No connection - using {_availableCatalogItems.Count} default catalog items";

                    MessageBox.Show($"No ServiceNow connection configured.\nUsing default catalog items for design-time.\n\nDefault Catalog Items: {_availableCatalogItems.Count}\nForm Fields: 7\nMandatory Fields: 2\n\nNote: Configure a ServiceNow connection to load live catalog items.",
                        "Default Schema Loaded", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                // Both steps run on every path that does not throw, so the dropdown is rebuilt
                // from whichever list was loaded.
                UpdateMandatoryFieldDisplay();
                PopulateCatalogItemDropdown();
            }
            catch (Exception ex)
            {
                txt_Status.Text = "Schema load failed";
                MessageBox.Show("Error loading schema: " + ex.Message, "Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                btn_RefreshSchema.IsEnabled = true;
                btn_RefreshSchema.Content = "Refresh Schema";
            }
        }

        private void UpdateMandatoryFieldDisplay()
        {
            // A red 2-pixel border marks the two fields the schema messages call mandatory. It is
            // only a visual cue, and OK_Click does not check these fields.
            cmbCatItem.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Red);
            cmbCatItem.BorderThickness = new Thickness(2);

            txtShortDescription.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Red);
            txtShortDescription.BorderThickness = new Thickness(2);
        }

        private async void LoadAvailableCatalogItems()
        {
            try
            {
                // Any failure, including an exception from the lookup, ends in the default list,
                // and the finally block fills the dropdown either way.
                var serviceNowClient = await TryGetServiceNowConnection();
                if (serviceNowClient != null)
                {
                    await LoadCatalogItemsFromServiceNow(serviceNowClient);
                }
                else
                {
                    LoadDefaultCatalogItems();
                }
            }
            catch (Exception)
            {
                LoadDefaultCatalogItems();
            }
            finally
            {
                PopulateCatalogItemDropdown();
            }
        }

        // Try to get ServiceNow connection from activity or parent
        private async System.Threading.Tasks.Task<Classes.ServiceNowClient> TryGetServiceNowConnection()
        {
            try
            {
                // First try to get from activity's Connection property
                if (ActivityModelItem != null)
                {
                    // The lookup uses the activity's Connection property; when that property is
                    // missing or has no value, the method returns null without searching the
                    // ancestors.
                    var connectionProperty = ActivityModelItem.Properties["Connection"];
                    if (connectionProperty?.Value != null)
                    {
                        // Try to get the actual value
                        var currentValue = connectionProperty.Value.GetCurrentValue();
                        // Returns at once when the property's value is itself a client.
                        if (currentValue is Classes.ServiceNowClient client)
                        {
                            return client;
                        }

                        // Try to find the connection in the parents' Variables collections
                        var parent = ActivityModelItem.Parent;
                        // Searches ancestors nearest first and returns the first Variables item
                        // whose current value is a ServiceNowClient. Unlike GetWorkflowVariables,
                        // the search does not stop at the first container that has a collection.
                        while (parent != null)
                        {
                            var variablesProperty = parent.Properties["Variables"];
                            if (variablesProperty?.Collection != null)
                            {
                                foreach (var variableItem in variablesProperty.Collection)
                                {
                                    if (variableItem.GetCurrentValue() is Classes.ServiceNowClient varClient)
                                    {
                                        return varClient;
                                    }
                                }
                            }
                            parent = parent.Parent;
                        }
                    }
                }

                // No connection available
                return null;
            }
            catch (Exception)
            {
                // Callers treat null as no connection and switch to the default catalog items.
                return null;
            }
        }

        // Load catalog items from ServiceNow
        private async System.Threading.Tasks.Task LoadCatalogItemsFromServiceNow(Classes.ServiceNowClient client)
        {
            try
            {
                // Asks the sc_cat_item table for at most 50 rows, returning only the four fields
                // mapped below.
                var uri = "api/now/table/sc_cat_item?sysparm_fields=sys_id,name,short_description,category&sysparm_limit=50";
                // MakeRequest returns the response body as a string, and it is parsed as dynamic
                // JSON so result and its fields can be read by name.
                dynamic catalogResponse = JsonConvert.DeserializeObject(client.MakeRequest(uri, HttpMethod.Get, null));

                // A response without result leaves the current list untouched, whether it was
                // empty, defaults or earlier live data.
                if (catalogResponse != null && catalogResponse.result != null)
                {
                    // Cleared in place, so PopulateCatalogItemDropdown sees only the rows from
                    // this response.
                    _availableCatalogItems.Clear();
                    foreach (var item in catalogResponse.result)
                    {
                        // Missing fields become empty strings, and a missing name becomes
                        // "Unknown", so every row can still be displayed.
                        _availableCatalogItems.Add(new CatalogItem
                        {
                            SysId = item.sys_id?.ToString() ?? "",
                            Name = item.name?.ToString() ?? "Unknown",
                            ShortDescription = item.short_description?.ToString() ?? "",
                            Category = item.category?.ToString() ?? ""
                        });
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, even partway through the rows, replaces the list with defaults and
                // drops the rows already added; callers therefore never see this method throw.
                LoadDefaultCatalogItems();
            }
        }

        // Load default catalog items for design-time usage
        private void LoadDefaultCatalogItems()
        {
            // Assigns a new list of eight fixed items instead of clearing the old one.
            _availableCatalogItems = new List<CatalogItem>
            {
                new CatalogItem { SysId = "e212c647db2a0200d10c6bea489619c4", Name = "Standard Laptop", ShortDescription = "Standard business laptop", Category = "Hardware" },
                new CatalogItem { SysId = "f312c647db2a0200d10c6bea489619c5", Name = "Software License", ShortDescription = "Software license request", Category = "Software" },
                new CatalogItem { SysId = "g412c647db2a0200d10c6bea489619c6", Name = "Access Request", ShortDescription = "System access request", Category = "Access" },
                new CatalogItem { SysId = "h512c647db2a0200d10c6bea489619c7", Name = "Mobile Device", ShortDescription = "Mobile device request", Category = "Hardware" },
                new CatalogItem { SysId = "i612c647db2a0200d10c6bea489619c8", Name = "Training Request", ShortDescription = "Training course request", Category = "Training" },
                new CatalogItem { SysId = "j712c647db2a0200d10c6bea489619c9", Name = "Office Supplies", ShortDescription = "Office supplies request", Category = "Supplies" },
                new CatalogItem { SysId = "k812c647db2a0200d10c6bea489619ca", Name = "Printer Setup", ShortDescription = "Printer installation and setup", Category = "Hardware" },
                new CatalogItem { SysId = "l912c647db2a0200d10c6bea489619cb", Name = "VPN Access", ShortDescription = "VPN access request", Category = "Access" }
            };
        }

        // Populate the cat item dropdown
        private void PopulateCatalogItemDropdown()
        {
            // DisplayText joins name and short description, for example "Standard Laptop -
            // Standard business laptop".
            var displayItems = _availableCatalogItems.Select(item => new CatalogItemDisplay
            {
                SysId = item.SysId,
                DisplayText = $"{item.Name} - {item.ShortDescription}",
                Name = item.Name,
                ShortDescription = item.ShortDescription,
                Category = item.Category
            }).ToList();

            // Replacing ItemsSource swaps in the whole set of display items at once.
            cmbCatItem.ItemsSource = displayItems;
        }

        //Catalog item change handler
        private void CatalogItem_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Refreshes the preview so cat_item shows the newly selected value.
            UpdateJsonPreview();
        }
    }
}
