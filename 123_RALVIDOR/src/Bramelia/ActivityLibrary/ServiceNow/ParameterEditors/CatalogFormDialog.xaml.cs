/*
 * A WPF window that builds a ServiceNow catalog order as indented JSON from six text boxes. Each
 * field edit rebuilds a live preview. A separate JSON editor can be checked or loaded back into
 * the fields. Quick-binding buttons open a popup that inserts one of the QuickBindingValues into
 * the matching box. OK serializes the fields into CatalogData and closes with true, and the caller
 * reads CatalogData only after that. A refresh action reports a fixed field list and marks the
 * catalog item as mandatory.
 */
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class CatalogFormDialog : Window
    {
        /// <summary>
        /// Holds the indented JSON built in OK_Click; the caller reads it after ShowDialog returns
        /// true.
        /// </summary>
        public string CatalogData { get; set; }
        /// <summary>
        /// Starts as an empty list from the parameterless constructor, so it is never null unless a
        /// caller assigns null.
        /// </summary>
        public List<QuickBindingValues> QuickBindingValues { get; set; }
        public System.Activities.Presentation.Model.ModelItem ActivityModelItem { get; set; }

        public CatalogFormDialog()
        {
            InitializeComponent();
            this.QuickBindingValues = new List<QuickBindingValues>();
        }

        public CatalogFormDialog(System.Activities.Presentation.Model.ModelItem activityModelItem) : this()
        {
            ActivityModelItem = activityModelItem;
            // The list is replaced only when the activity derives from RALVIDORActivityBase and
            // its DropdownValues is non-null; otherwise it stays empty.
            if (activityModelItem?.GetCurrentValue() is RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorBase)
            {
                if (ralvidorBase.DropdownValues != null)
                {
                    this.QuickBindingValues = ralvidorBase.DropdownValues;
                }
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try 
            {
                // Variables must parse as a JSON object: "{\"a\":1}" becomes a nested object and
                // an empty box becomes {}. Invalid text throws, the error box is shown, and the
                // window stays open because DialogResult is not set. Quantity is kept as a string.
                var catalog = new 
                {
                    catalog_item = txtCatalogItem.Text,
                    quantity = txtQuantity.Text,
                    requested_for = txtRequestedFor.Text,
                    variables = !string.IsNullOrEmpty(txtVariables.Text) ? JObject.Parse(txtVariables.Text) : new JObject(),
                    special_instructions = txtSpecialInstructions.Text,
                    delivery_instructions = txtDeliveryInstructions.Text
                };
                
                CatalogData = JsonConvert.SerializeObject(catalog, Formatting.Indented);
                // Setting DialogResult closes the modal window and makes ShowDialog return true.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Error creating catalog order: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag names the target field, for example "Quantity" selects txtQuantity.
            // A missing Tag, or one with no case in FindTextBoxByFieldName, does nothing.
            var fieldName = (sender as Button)?.Tag?.ToString();
            if (string.IsNullOrEmpty(fieldName)) return;

            var targetTextBox = FindTextBoxByFieldName(fieldName);
            if (targetTextBox != null)
            {
                // The popup receives the target box, so the value picked there lands directly in
                // that field.
                var quickBindingPopup = new QuickBindingPopup(QuickBindingValues, targetTextBox, ActivityModelItem);
                quickBindingPopup.ShowDialog();
            }
        }

        private TextBox FindTextBoxByFieldName(string fieldName)
        {
            switch (fieldName)
            {
                case "CatalogItem": return txtCatalogItem;
                case "Quantity": return txtQuantity;
                case "RequestedFor": return txtRequestedFor;
                case "Variables": return txtVariables;
                case "SpecialInstructions": return txtSpecialInstructions;
                case "DeliveryInstructions": return txtDeliveryInstructions;
                default: return null;
            }
        }

        private void Field_Changed(object sender, TextChangedEventArgs e)
        {
            UpdateJsonPreview();
        }

        /// <summary>
        /// Builds the same shape as OK_Click. While the Variables text is not valid JSON, the
        /// exception is swallowed and the preview keeps its last good text.
        /// </summary>
        private void UpdateJsonPreview()
        {
            try
            {
                var catalog = new 
                {
                    catalog_item = txtCatalogItem.Text,
                    quantity = txtQuantity.Text,
                    requested_for = txtRequestedFor.Text,
                    variables = !string.IsNullOrEmpty(txtVariables.Text) ? JObject.Parse(txtVariables.Text) : new JObject(),
                    special_instructions = txtSpecialInstructions.Text,
                    delivery_instructions = txtDeliveryInstructions.Text
                };
                txtJsonPreview.Text = JsonConvert.SerializeObject(catalog, Formatting.Indented);
            }
            catch
            {
            }
        }

        private void ValidateJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only parses to check the text; the fields are left unchanged.
                var json = JObject.Parse(txtJsonEditor.Text);
                System.Windows.MessageBox.Show("JSON is valid!", "Validation", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Invalid JSON: " + ex.Message, "Validation Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void LoadFromJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var json = JObject.Parse(txtJsonEditor.Text);
                txtCatalogItem.Text = json["catalog_item"]?.ToString() ?? "";
                // A missing quantity key falls back to "1", while every other missing key falls
                // back to an empty string.
                txtQuantity.Text = json["quantity"]?.ToString() ?? "1";
                txtRequestedFor.Text = json["requested_for"]?.ToString() ?? "";
                // An object value is written back as indented JSON text, so it round-trips through
                // the JObject.Parse call in OK_Click.
                txtVariables.Text = json["variables"]?.ToString() ?? "";
                txtSpecialInstructions.Text = json["special_instructions"]?.ToString() ?? "";
                txtDeliveryInstructions.Text = json["delivery_instructions"]?.ToString() ?? "";
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Error loading from JSON: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void JsonEditor_Changed(object sender, TextChangedEventArgs e)
        {
        }

        private void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.btn_RefreshSchema.IsEnabled = false;
                this.btn_RefreshSchema.Content = "Loading...";
                this.txt_Status.Text = "Loading schema from ServiceNow...";

                // The field lists are fixed arrays, so the status always reads "Schema loaded - 6
                // catalog fields, 1 mandatory".
                var loadedFields = new[] { "catalog_item", "quantity", "requested_for", "variables", "special_instructions", "delivery_instructions" };
                var mandatoryFields = new[] { "catalog_item" };

                this.txt_Status.Text = $"Schema loaded - {loadedFields.Length} catalog fields, {mandatoryFields.Length} mandatory";
                
                System.Windows.MessageBox.Show(
                    $"Catalog schema loaded.\n\nForm Fields: {loadedFields.Length}\nMandatory Fields: {mandatoryFields.Length} (catalog_item)\nAvailable Fields: {string.Join(", ", loadedFields)}\n\nNote: Configure a ServiceNow connection to load live catalog data.", 
                    "Schema Loaded", 
                    MessageBoxButton.OK, 
                    MessageBoxImage.Information);

                UpdateMandatoryFieldDisplay();
            }
            catch (Exception ex)
            {
                this.txt_Status.Text = "Schema load failed";
                System.Windows.MessageBox.Show($"Error loading schema: {ex.Message}", "Error", 
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // The finally block re-enables the button and restores its caption even when
                // loading fails.
                this.btn_RefreshSchema.IsEnabled = true;
                this.btn_RefreshSchema.Content = "Refresh Schema";
            }
        }

        /// <summary>
        /// Draws a 2-pixel red border on the catalog item box. It also relabels the named label if
        /// the window defines one.
        /// </summary>
        private void UpdateMandatoryFieldDisplay()
        {
            txtCatalogItem.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            txtCatalogItem.BorderThickness = new Thickness(2);
            
            // FindName returns null when no element has this name, and the label step is then
            // skipped.
            var catalogLabel = this.FindName("lblCatalogItem") as Label;
            if (catalogLabel != null)
            {
                catalogLabel.Content = "Catalog Item ID: MANDATORY";
                catalogLabel.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
        }
    }
}
