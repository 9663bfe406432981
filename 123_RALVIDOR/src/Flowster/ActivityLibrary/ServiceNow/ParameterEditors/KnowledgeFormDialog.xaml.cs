/*
 * Edits a ServiceNow knowledge article in a WPF dialog. Its text boxes and combo boxes are
 * serialized into a JSON object with eight fixed keys, which is shown in a preview box and in a
 * separate editable JSON box. Each text change rebuilds the JSON and rechecks title and content
 * against the current mandatory list. That list starts empty and is filled by a schema refresh,
 * either from the activity's connection or from a built-in default list. Quick-binding buttons
 * fill a field from the activity's dropdown values or the nearest workflow variables; on OK the
 * editor text wins only if it differs from the preview.
 */
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class KnowledgeFormDialog : Window
    {
        /// <summary>
        /// Result the caller reads after ShowDialog; within this class only OK_Click writes it,
        /// storing compact single-line JSON.
        /// </summary>
        public string KnowledgeData { get; set; } = "";
        private ModelItem _activityModelItem;
        private RALVIDORActivityBase _ralvidorBase;
        /// <summary>
        /// Set while LoadFromJson_Click writes into the form, so Field_Changed skips its rebuild
        /// and UpdateJsonPreview leaves the JSON editor alone.
        /// </summary>
        private bool _isUpdatingFromJson;
        /// <summary>
        /// Lowercase field names treated as mandatory, replaced by each schema load;
        /// ValidateRequiredFields consults only "title" and "content", and while the list is empty
        /// it reports nothing.
        /// </summary>
        private List<string> _requiredFields = new List<string>();
        /// <summary>
        /// Field names from the last schema load; the code here only reports their count.
        /// </summary>
        private List<string> _availableFields = new List<string>();

        public KnowledgeFormDialog(ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            // This is null without a model item or when the activity is not a
            // RALVIDORActivityBase. Quick binding then falls back to workflow variables.
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;
            // Must run before the two loads below, since they read and write the named XAML
            // controls, which are null until then.
            InitializeComponent();

            LoadKnowledgeData();
            UpdateJsonPreview();
        }

        /// <summary>
        /// Keys are read dynamically, so a missing key yields "" through the null-conditional
        /// chain. Malformed JSON or any other failure is swallowed, leaving fields already set as
        /// they were.
        /// </summary>
        private void LoadKnowledgeData()
        {
            if (!string.IsNullOrEmpty(KnowledgeData))
            {
                try
                {
                    dynamic knowledge = JsonConvert.DeserializeObject(KnowledgeData);
                    txtTitle.Text = knowledge?.title?.ToString() ?? "";
                    txtShortDescription.Text = knowledge?.short_description?.ToString() ?? "";
                    txtContent.Text = knowledge?.content?.ToString() ?? "";
                    txtAuthor.Text = knowledge?.author?.ToString() ?? "";
                    txtKeywords.Text = knowledge?.keywords?.ToString() ?? "";

                    // Set combobox values
                    SetComboBoxValue(cmbCategory, knowledge?.category?.ToString() ?? "");
                    SetComboBoxValue(cmbKnowledgeBase, knowledge?.knowledge_base?.ToString() ?? "");
                    SetComboBoxValue(cmbArticleType, knowledge?.article_type?.ToString() ?? "");
                }
                catch { }
            }
        }

        /// <summary>
        /// Selects the first item whose Tag equals the value exactly or whose Content contains it
        /// ignoring case; for example "kb" selects an item showing "KB Main". An empty value or no
        /// match leaves the current selection untouched. The foreach casts every item to
        /// ComboBoxItem, so an item of another type throws InvalidCastException.
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, string value)
        {
            if (string.IsNullOrEmpty(value)) return;

            foreach (ComboBoxItem item in comboBox.Items)
            {
                if (item.Tag?.ToString() == value ||
                    item.Content?.ToString().ToLower().Contains(value.ToLower()) == true)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Ignored during LoadFromJson_Click, which rebuilds the preview and validates once in its
        /// finally block instead.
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
        /// Uses the same key names and order as the form branch of OK_Click, so the preview text
        /// equals what OK would produce from the form.
        /// </summary>
        private void UpdateJsonPreview()
        {
            try
            {
                var knowledge = new
                {
                    title = txtTitle.Text,
                    short_description = txtShortDescription.Text,
                    content = txtContent.Text,
                    category = GetComboBoxValue(cmbCategory),
                    knowledge_base = GetComboBoxValue(cmbKnowledgeBase),
                    author = txtAuthor.Text,
                    keywords = txtKeywords.Text,
                    article_type = GetComboBoxValue(cmbArticleType)
                };

                string json = JsonConvert.SerializeObject(knowledge, Newtonsoft.Json.Formatting.Indented);
                txtJsonPreview.Text = json;

                // Outside a JSON load the editor is overwritten as well, keeping editor and
                // preview identical; OK_Click relies on that equality to treat the editor as
                // unmodified. A hand edit in the editor is therefore replaced by the next field
                // change.
                if (!_isUpdatingFromJson)
                {
                    txtJsonEditor.Text = json;
                }
            }
            catch (Exception ex)
            {
                // On failure only the preview shows the error; the editor keeps its previous
                // content.
                txtJsonPreview.Text = $"Error generating JSON: {ex.Message}";
            }
        }

        /// <summary>
        /// Example: with title and content required, a whitespace-only title and a filled content
        /// give "Required: Title". Mandatory schema fields other than these two are not checked.
        /// </summary>
        private void ValidateRequiredFields()
        {
            var missingFields = new List<string>();

            if (_requiredFields.Contains("title") && string.IsNullOrWhiteSpace(txtTitle.Text))
                missingFields.Add("Title");

            if (_requiredFields.Contains("content") && string.IsNullOrWhiteSpace(txtContent.Text))
                missingFields.Add("Content");

            if (missingFields.Any())
            {
                txtRequiredFields.Text = "Required: " + string.Join(", ", missingFields);
            }
            else
            {
                txtRequiredFields.Text = "";
            }
        }

        /// <summary>
        /// Disabling the button stops a second load from starting while the first is awaiting; the
        /// finally block re-enables it and restores its label on every path.
        /// </summary>
        private async void Btn_RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btn_RefreshSchema.IsEnabled = false;
                btn_RefreshSchema.Content = "Loading...";
                txt_Status.Text = "Loading schema from ServiceNow...";

                var client = await TryGetServiceNowConnection();
                if (client != null)
                {
                    await LoadSchemaFromServiceNow(client);
                }
                else
                {
                    // LoadDefaultSchema sets its own status text, which the next line replaces
                    // with one that adds the mandatory count, e.g. "23 fields, 2 mandatory".
                    LoadDefaultSchema();
                    txt_Status.Text = $"Default schema loaded - {_availableFields.Count} fields, {_requiredFields.Count} mandatory";
                }

                // Rechecks the form against the freshly loaded mandatory list, so the required
                // label updates without waiting for a keystroke.
                ValidateRequiredFields();
            }
            catch (Exception ex)
            {
                // LoadSchemaFromServiceNow catches its own failures, so this catch sees errors
                // from the rest of the handler; it still falls back to the default schema.
                MessageBox.Show($"Error reading from system: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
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
        /// Returns the current value of the activity's Connection property only when it is a
        /// ServiceNowClient. A missing model item, property or value, a different type, or any
        /// exception gives null, which sends the caller to the default schema. The body contains no
        /// await, so it completes synchronously.
        /// </summary>
        private async Task<ServiceNowClient> TryGetServiceNowConnection()
        {
            try
            {
                if (_activityModelItem != null)
                {
                    var connectionProperty = _activityModelItem.Properties["Connection"];
                    if (connectionProperty?.Value != null)
                    {
                        var connection = connectionProperty.Value.GetCurrentValue() as ServiceNowClient;
                        if (connection != null)
                        {
                            return connection;
                        }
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
        /// Expects the response to hold a result array whose entries carry element and mandatory
        /// members.
        /// </summary>
        private async Task LoadSchemaFromServiceNow(ServiceNowClient client)
        {
            try
            {
                // Waits one second on a thread-pool thread. The continuation resumes on the
                // dispatcher's context, so the client call, list updates and status writes below
                // run on the UI thread.
                await System.Threading.Tasks.Task.Run(() => System.Threading.Thread.Sleep(1000));

                var schemaResponse = client.GetIncidentSchema();

                if (!string.IsNullOrEmpty(schemaResponse))
                {
                    dynamic schemaData = JsonConvert.DeserializeObject(schemaResponse);

                    if (schemaData?.result != null)
                    {
                        // The lists are cleared only once a result array is present; a bad
                        // response leaves them for LoadDefaultSchema to replace.
                        _availableFields.Clear();
                        _requiredFields.Clear();

                        foreach (var field in schemaData.result)
                        {
                            string fieldName = field.element?.ToString();
                            // A field counts as mandatory only when its text equals "true"
                            // ignoring case; a missing value or "false" does not count.
                            bool isMandatory = field.mandatory?.ToString()?.Equals("true", StringComparison.OrdinalIgnoreCase) == true;

                            // Entries without an element name are skipped. A name repeated in the
                            // response is added again, so the counts include repeats.
                            if (!string.IsNullOrEmpty(fieldName))
                            {
                                _availableFields.Add(fieldName);
                                if (isMandatory)
                                {
                                    _requiredFields.Add(fieldName);
                                }
                            }
                        }

                        txt_Status.Text = $"Schema loaded successfully - {_availableFields.Count} fields available";

                        // Lists at most five mandatory names; seven mandatory fields, for example,
                        // show the first five followed by "...".
                        MessageBox.Show(
                            $"✓ ServiceNow Schema Loaded Successfully!\n\n" +
                            $"Total Fields: {_availableFields.Count}\n" +
                            $"Required Fields: {_requiredFields.Count}\n" +
                            $"Mandatory: {string.Join(", ", _requiredFields.Take(5))}{(_requiredFields.Count > 5 ? "..." : "")}",
                            "Schema Loaded",
                            MessageBoxButton.OK,
                            MessageBoxImage.Information);
                    }
                    else
                    {
                        // Both invalid-response cases throw into the catch below and take the same
                        // fallback as a parse or client error.
                        throw new Exception("Invalid schema response from ServiceNow");
                    }
                }
                else
                {
                    throw new Exception("Invalid schema response from ServiceNow");
                }
            }
            catch (Exception ex)
            {
                // The user sees this warning and then LoadDefaultSchema's own message box, two
                // dialogs in a row.
                MessageBox.Show($"Failed to load live schema: {ex.Message}\nUsing default schema.",
                    "Schema Load Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                LoadDefaultSchema();
            }
        }

        /// <summary>
        /// Replaces both lists with new instances rather than clearing them: 23 field names, of
        /// which title and content are mandatory.
        /// </summary>
        private void LoadDefaultSchema()
        {
            // ServiceNow Knowledge Article default schema
            _availableFields = new List<string>
            {
                "title", "short_description", "content", "category", "knowledge_base",
                "author", "keywords", "article_type", "state", "workflow_state",
                "sys_id", "number", "created_by", "created_on", "updated_by", "updated_on",
                "published_date", "valid_to", "version", "rating", "view_count",
                "helpful_count", "tags"
            };

            _requiredFields = new List<string> { "title", "content" }; // Typically mandatory for Knowledge Articles

            txt_Status.Text = $"Default schema loaded - {_availableFields.Count} fields available";

            MessageBox.Show(
                $"⚠ Using Default Schema (No ServiceNow Connection)\n\n" +
                $"Total Fields: {_availableFields.Count}\n" +
                $"Required Fields: {_requiredFields.Count}\n" +
                $"Note: Connect to ServiceNow for live schema with actual mandatory fields.",
                "Default Schema",
                MessageBoxButton.OK,
                MessageBoxImage.Information);
        }

        /// <summary>
        /// Maps the clicked button's Tag to its target control; a tag not in the switch leaves both
        /// targets null and nothing happens.
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            string fieldTag = button?.Tag?.ToString();

            if (string.IsNullOrEmpty(fieldTag)) return;

            TextBox targetTextBox = null;
            ComboBox targetComboBox = null;

            switch (fieldTag)
            {
                case "Title": targetTextBox = txtTitle; break;
                case "ShortDescription": targetTextBox = txtShortDescription; break;
                case "Content": targetTextBox = txtContent; break;
                case "Author": targetTextBox = txtAuthor; break;
                case "Keywords": targetTextBox = txtKeywords; break;
                case "Category": targetComboBox = cmbCategory; break;
                case "KnowledgeBase": targetComboBox = cmbKnowledgeBase; break;
                case "ArticleType": targetComboBox = cmbArticleType; break;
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
        /// The activity's non-empty DropdownValues are preferred; otherwise the nearest scope's
        /// workflow variables are used. ShowDialog blocks until the popup closes. With neither
        /// source, or on any exception, "${Using:}" is inserted at the caret instead.
        /// </summary>
        private void ShowQuickBindingForTextBox(TextBox targetTextBox)
        {
            try
            {
                if (_ralvidorBase?.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
                {
                    var popup = new QuickBindingPopup(_ralvidorBase.DropdownValues, targetTextBox, _activityModelItem);
                    popup.Owner = this;
                    popup.ShowDialog();
                }
                else
                {
                    var workflowVariables = GetWorkflowVariables();
                    if (workflowVariables != null && workflowVariables.Any())
                    {
                        var popup = new QuickBindingPopup(workflowVariables, targetTextBox, _activityModelItem);
                        popup.Owner = this;
                        popup.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("No workflow variables found. Make sure you have variables defined in your workflow.",
                            "Quick Binding", MessageBoxButton.OK, MessageBoxImage.Information);
                        InsertBasicUsingSyntax(targetTextBox);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                InsertBasicUsingSyntax(targetTextBox);
            }
        }

        /// <summary>
        /// Walks up through the activity's ancestors and stops at the first one whose Variables
        /// property exposes a collection, even an empty one, so outer scopes are never searched.
        /// Entries whose current value is not a Variable are skipped. Any exception returns what
        /// was gathered so far.
        /// </summary>
        private List<QuickBindingValues> GetWorkflowVariables()
        {
            var variables = new List<QuickBindingValues>();

            try
            {
                if (_activityModelItem != null)
                {
                    var parent = _activityModelItem.Parent;
                    while (parent != null)
                    {
                        var variablesProperty = parent.Properties["Variables"];
                        if (variablesProperty?.Collection != null)
                        {
                            foreach (ModelItem variable in variablesProperty.Collection)
                            {
                                var currentValue = variable.GetCurrentValue();
                                if (currentValue is System.Activities.Variable var)
                                {
                                    variables.Add(new QuickBindingValues
                                    {
                                        Name = var.Name,
                                        Icon = "📋",
                                        ValueType = QuickBindingValues.ValueTypeEnum.Variable
                                    });
                                }
                            }
                            break;
                        }
                        parent = parent.Parent;
                    }
                }
            }
            catch (Exception)
            {
            }

            return variables;
        }

        /// <summary>
        /// The popup writes into a throwaway text box. If that box ends non-empty, the combo is
        /// made editable and shows the text, which GetComboBoxValue then returns ahead of the
        /// selected item. The fallback insertion lands there too, so the combo can end up holding
        /// "${Using:}".
        /// </summary>
        private void ShowQuickBindingForComboBox(ComboBox targetComboBox)
        {
            var tempTextBox = new TextBox();
            ShowQuickBindingForTextBox(tempTextBox);

            if (!string.IsNullOrEmpty(tempTextBox.Text))
            {
                targetComboBox.IsEditable = true;
                targetComboBox.Text = tempTextBox.Text;
            }
        }

        /// <summary>
        /// Example: with the caret at 4 in "Hi, ", the text becomes "Hi, ${Using:}". The caret
        /// moves to 4 + 9 - 1 = 12, between the colon and the closing brace, ready for a name.
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            string correctSyntax = "${Using:}";

            if (targetTextBox != null)
            {
                int caretIndex = targetTextBox.CaretIndex;
                targetTextBox.Text = targetTextBox.Text.Insert(caretIndex, correctSyntax);
                targetTextBox.CaretIndex = caretIndex + correctSyntax.Length - 1;
                targetTextBox.Focus();
            }
        }

        private void JsonEditor_Changed(object sender, TextChangedEventArgs e)
        {
        }

        private void RefreshSchema_Click(object sender, RoutedEventArgs e)
        {
            // Forwards to the async handler without awaiting; that handler catches its own
            // exceptions.
            Btn_RefreshSchema_Click(sender, e);
        }

        private void LoadFromJson_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set before populating so that each assignment neither rebuilds the preview nor
                // overwrites the editor mid-load.
                _isUpdatingFromJson = true;
                dynamic knowledge = JsonConvert.DeserializeObject(txtJsonEditor.Text);

                // A key missing from the JSON clears its text box, while a combo value that
                // matches nothing keeps the previous selection.
                txtTitle.Text = knowledge?.title?.ToString() ?? "";
                txtShortDescription.Text = knowledge?.short_description?.ToString() ?? "";
                txtContent.Text = knowledge?.content?.ToString() ?? "";
                txtAuthor.Text = knowledge?.author?.ToString() ?? "";
                txtKeywords.Text = knowledge?.keywords?.ToString() ?? "";

                // Set combobox values
                SetComboBoxValue(cmbCategory, knowledge?.category?.ToString() ?? "");
                SetComboBoxValue(cmbKnowledgeBase, knowledge?.knowledge_base?.ToString() ?? "");
                SetComboBoxValue(cmbArticleType, knowledge?.article_type?.ToString() ?? "");

                MessageBox.Show("Form loaded from JSON successfully!", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading from JSON: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // The guard is cleared before UpdateJsonPreview, so the editor is rewritten from
                // the form. Keys outside the eight form fields are dropped from it, and after a
                // failed parse its invalid text is replaced as well.
                _isUpdatingFromJson = false;
                UpdateJsonPreview();
                ValidateRequiredFields();
            }
        }

        /// <summary>
        /// Returns the typed text of an editable, non-empty combo. Otherwise it returns the
        /// selected item's Tag, else the first word of its Content: "How To" with no Tag gives
        /// "How", and no selection gives "".
        /// </summary>
        private string GetComboBoxValue(ComboBox comboBox)
        {
            if (comboBox.IsEditable && !string.IsNullOrEmpty(comboBox.Text))
            {
                return comboBox.Text;
            }

            var selectedItem = comboBox.SelectedItem as ComboBoxItem;
            return selectedItem?.Tag?.ToString() ?? selectedItem?.Content?.ToString()?.Split(' ')[0] ?? "";
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Either use the form data or the JSON editor data
                string finalJson;

                // Uses the editor only when it is non-blank and differs from the preview, then
                // parses it and re-serializes it without indentation. Invalid JSON throws, the
                // catch shows the error and DialogResult stays unset, so the dialog remains open
                // with the edits intact.
                if (!string.IsNullOrWhiteSpace(txtJsonEditor.Text) && txtJsonEditor.Text != txtJsonPreview.Text)
                {
                    // User has customized JSON, validate it
                    JsonConvert.DeserializeObject(txtJsonEditor.Text); // Validate
                    finalJson = JsonConvert.SerializeObject(JsonConvert.DeserializeObject(txtJsonEditor.Text), Newtonsoft.Json.Formatting.None);
                }
                else
                {
                    // Use form-generated JSON
                    var knowledge = new
                    {
                        title = txtTitle.Text,
                        short_description = txtShortDescription.Text,
                        content = txtContent.Text,
                        category = GetComboBoxValue(cmbCategory),
                        knowledge_base = GetComboBoxValue(cmbKnowledgeBase),
                        author = txtAuthor.Text,
                        keywords = txtKeywords.Text,
                        article_type = GetComboBoxValue(cmbArticleType)
                    };
                    // Same object as the preview, serialized compactly.
                    finalJson = JsonConvert.SerializeObject(knowledge, Newtonsoft.Json.Formatting.None);
                }

                // KnowledgeData is assigned before DialogResult because setting DialogResult to
                // true closes the window, and the caller then reads the property.
                KnowledgeData = finalJson;
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error creating knowledge data: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing with false leaves KnowledgeData as it was.
            DialogResult = false;
        }
    }
}
