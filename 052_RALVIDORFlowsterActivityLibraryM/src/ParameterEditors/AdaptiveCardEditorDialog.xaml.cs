/*
 * A modal WPF editor for the message text of a workflow activity, which may be Adaptive Card JSON
 * or HTML. The constructor records the starting text and the designer's model item, builds the
 * controls, and fills a Quick Binding list of workflow variable and argument names through
 * reflection. The Loaded handler then puts either the starting text or the "Basic Card" template
 * into the editor. Each template choice, text edit or preview click calls UpdatePreview, which
 * writes a plain text summary into PreviewText. OK copies the editor text into MessageContent for
 * the caller, while Cancel leaves it untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.ParameterEditors
{
    /// <summary>
    /// Interaction logic for AdaptiveCardEditorDialog.xaml
    /// </summary>
    public partial class AdaptiveCardEditorDialog : Window
    {
        /// <summary>
        /// The dialog's result text, which callers read after ShowDialog. OkButton_Click sets it to
        /// the editor text, and the Loaded handler sets it to the starting text when that text is
        /// not empty.
        /// </summary>
        public string MessageContent { get; set; }
        /// <summary>
        /// Text passed to the constructor and held until the Loaded handler, because the editor is
        /// filled only after the window has loaded.
        /// </summary>
        private string _initialContent;
        /// <summary>
        /// The designer's model item for the edited activity. CollectVariables walks up from it to
        /// find the workflow root, and the Quick Binding popup also receives it.
        /// </summary>
        private System.Activities.Presentation.Model.ModelItem _activityModelItem;
        /// <summary>
        /// Owner of the Quick Binding list (DropdownValues). It is public and is set either from
        /// the model item or to a mock instance in CollectVariables.
        /// </summary>
        public RALVIDORActivityBase _ralvidorBase;

        // Predefined templates
        private readonly Dictionary<string, string> _templates = new Dictionary<string, string>
        {
            ["Basic Card"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""Card Title"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium""
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""Card content goes here"",
            ""wrap"": true
        }
    ],
    ""actions"": [
        {
            ""type"": ""Action.OpenUrl"",
            ""title"": ""Learn More"",
            ""url"": ""https://example.com""
        }
    ]
}",
            ["Status Update"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""✅ Status Update"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium"",
            ""color"": ""Good""
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""Task has been completed successfully."",
            ""wrap"": true
        },
        {
            ""type"": ""FactSet"",
            ""facts"": [
                {
                    ""title"": ""Status:"",
                    ""value"": ""Completed""
                },
                {
                    ""title"": ""Assigned to:"",
                    ""value"": ""${Using:AssignedUser}""
                }
            ]
        }
    ]
}",
            ["Approval Request"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""📋 Approval Required"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium"",
            ""color"": ""Attention""
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""Please review and approve the following request:"",
            ""wrap"": true
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""${Using:RequestDetails}"",
            ""wrap"": true,
            ""spacing"": ""Medium""
        }
    ],
    ""actions"": [
        {
            ""type"": ""Action.OpenUrl"",
            ""title"": ""✅ Approve"",
            ""url"": ""https://meinserver/approval?id=12345&action=approve""
        },
        {
            ""type"": ""Action.OpenUrl"",
            ""title"": ""❌ Reject"",
            ""url"": ""https://meinserver/approval?id=12345&action=reject""
        }
    ]
}",
            ["Meeting Invite"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""📅 Meeting Invitation"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium""
        },
        {
            ""type"": ""FactSet"",
            ""facts"": [
                {
                    ""title"": ""Meeting:"",
                    ""value"": ""${Using:MeetingTitle}""
                },
                {
                    ""title"": ""Date:"",
                    ""value"": ""${Using:MeetingDate}""
                },
                {
                    ""title"": ""Time:"",
                    ""value"": ""${Using:MeetingTime}""
                },
                {
                    ""title"": ""Location:"",
                    ""value"": ""${Using:MeetingLocation}""
                }
            ]
        }
    ],
    ""actions"": [
        {
            ""type"": ""Action.OpenUrl"",
            ""title"": ""Join Meeting"",
            ""url"": ""${Using:MeetingUrl}""
        }
    ]
}",
            ["Alert Card"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""⚠️ Alert"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium"",
            ""color"": ""Warning""
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""${Using:AlertMessage}"",
            ""wrap"": true,
            ""color"": ""Warning""
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""Severity: ${Using:Severity}"",
            ""wrap"": true,
            ""spacing"": ""Medium""
        }
    ],
    ""actions"": [
        {
            ""type"": ""Action.OpenUrl"",
            ""title"": ""View Details"",
            ""url"": ""${Using:DetailsUrl}""
        }
    ]
}",
            ["HTML Text"] = @"<b>Bold Text</b><br>
<i>Italic Text</i><br>
<a href='https://example.com'>Link</a><br>
<h2>Heading</h2>
<p>Paragraph with <b>bold</b> and <i>italic</i> text.</p>
<ul>
  <li>List item 1</li>
  <li>List item 2</li>
</ul>",
            ["Rich HTML"] = @"<h1>📊 Report Summary</h1>
<p><b>Date:</b> ${Using:ReportDate}</p>
<p><b>Status:</b> <span style='color: green;'>✅ Completed</span></p>
<hr>
<h3>Key Metrics:</h3>
<ul>
  <li><b>Total Sales:</b> ${Using:TotalSales}</li>
  <li><b>New Customers:</b> ${Using:NewCustomers}</li>
  <li><b>Revenue:</b> ${Using:Revenue}</li>
</ul>
<p><a href='${Using:DetailUrl}'>View Full Report</a></p>",
            ["Data Table"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""📊 Data Summary"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium""
        },
        {
            ""type"": ""FactSet"",
            ""facts"": [
                {
                    ""title"": ""Sales:"",
                    ""value"": ""${Using:SalesValue}""
                },
                {
                    ""title"": ""Customers:"",
                    ""value"": ""${Using:CustomerCount}""
                },
                {
                    ""title"": ""Revenue:"",
                    ""value"": ""${Using:Revenue}""
                }
            ]
        }
    ]
}",
            ["Progress Report"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""📈 Progress Update"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium"",
            ""color"": ""Good""
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""Project: ${Using:ProjectName}"",
            ""wrap"": true,
            ""spacing"": ""Medium""
        },
        {
            ""type"": ""FactSet"",
            ""facts"": [
                {
                    ""title"": ""Completed:"",
                    ""value"": ""${Using:CompletedTasks} tasks""
                },
                {
                    ""title"": ""Remaining:"",
                    ""value"": ""${Using:RemainingTasks} tasks""
                },
                {
                    ""title"": ""Due Date:"",
                    ""value"": ""${Using:DueDate}""
                }
            ]
        }
    ]
}",
            ["Survey Card"] = @"{
    ""type"": ""AdaptiveCard"",
    ""version"": ""1.3"",
    ""body"": [
        {
            ""type"": ""TextBlock"",
            ""text"": ""📝 Quick Survey"",
            ""weight"": ""Bolder"",
            ""size"": ""Medium""
        },
        {
            ""type"": ""TextBlock"",
            ""text"": ""${Using:SurveyQuestion}"",
            ""wrap"": true,
            ""spacing"": ""Medium""
        },
        {
            ""type"": ""Input.ChoiceSet"",
            ""id"": ""rating"",
            ""style"": ""compact"",
            ""choices"": [
                {
                    ""title"": ""😊 Excellent"",
                    ""value"": ""5""
                },
                {
                    ""title"": ""🙂 Good"",
                    ""value"": ""4""
                },
                {
                    ""title"": ""😐 Average"",
                    ""value"": ""3""
                }
            ]
        }
    ],
    ""actions"": [
        {
            ""type"": ""Action.Submit"",
            ""title"": ""Submit Rating""
        }
    ]
}"
        };

        /// <summary>
        /// Constructor - parameters are required by Activity Designer
        /// </summary>
        public AdaptiveCardEditorDialog(string initialContent = null, System.Activities.Presentation.Model.ModelItem activityModelItem = null)
        {
            // Any failure in setup is shown to the user and then rethrown, so the code that
            // creates the dialog still sees the exception.
            try
            {
                // Kept in a field rather than written to the editor here, because the Loaded
                // handler reads it later.
                _initialContent = initialContent;
                _activityModelItem = activityModelItem;
                // The result is null when the current value is not a RALVIDORActivityBase.
                // CollectVariables then puts a mock in its place.
                _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDORActivityBase;

                // Controls exist only after this call. CollectVariables reads _activityModelItem
                // and _ralvidorBase, so both are assigned above first. The editor text is filled
                // later in the Loaded handler.
                InitializeComponent();

                // Collect variables from workflow
                CollectVariables();

                // Initialize with existing content or load default template
                this.Loaded += AdaptiveCardEditorDialog_Loaded;
            }
            catch (Exception ex)
            {
                // The stack trace is included so the message box is enough to locate a failure
                // during designer setup.
                MessageBox.Show($"Error initializing dialog: {ex.Message}\n\nStackTrace: {ex.StackTrace}",
                    "Initialization Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // A plain throw keeps the original stack trace, and the caller gets no half-built
                // dialog.
                throw;
            }
        }

        /// <summary>
        /// Runs once the window has loaded, so the controls created by InitializeComponent are in
        /// place. Starting text that is null or empty both count as missing, and the default
        /// template is used instead.
        /// </summary>
        private void AdaptiveCardEditorDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Load initial content if provided
            if (!string.IsNullOrEmpty(_initialContent))
            {
                // Setting MessageContent here means a caller reading it after Cancel sees the
                // starting text rather than null.
                MessageContent = _initialContent;
                // When JsonEditor is missing, the starting text is still placed in MessageContent
                // but nothing is shown or previewed.
                if (JsonEditor != null)
                {
                    JsonEditor.Text = _initialContent;
                    UpdatePreview();
                }
            }
            else
            {
                // Load default template
                LoadDefaultTemplate();
            }
        }

        /// <summary>
        /// Writes the "Basic Card" template into the editor and refreshes the preview. It depends
        /// on that key existing in _templates, because the indexer throws on a missing key.
        /// </summary>
        private void LoadDefaultTemplate()
        {
            // Unlike the other handlers, a missing editor here is reported to the user instead of
            // being skipped silently.
            if (JsonEditor == null)
            {
                MessageBox.Show("JsonEditor control not found in XAML", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            JsonEditor.Text = _templates["Basic Card"];
            UpdatePreview();
        }

        /// <summary>
        /// Replaces the whole editor text with the chosen template, so any unsaved edits are lost.
        /// The item's Content text must match a _templates key exactly, for example "Status
        /// Update". A selection that is not a ComboBoxItem, or that has no matching key, changes
        /// nothing.
        /// </summary>
        private void TemplateCombo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selection events can arrive before the editor exists, so the handler does nothing
            // until it does.
            if (JsonEditor == null) return;

            if (TemplateCombo.SelectedItem is System.Windows.Controls.ComboBoxItem selectedItem)
            {
                string templateKey = selectedItem.Content.ToString();
                if (_templates.ContainsKey(templateKey))
                {
                    JsonEditor.Text = _templates[templateKey];
                    UpdatePreview();
                }
            }
        }

        /// <summary>
        /// Rebuilds the preview on every edit, so text that is only half typed takes the catch
        /// branch of UpdatePreview until it parses again.
        /// </summary>
        private void JsonEditor_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Parses the text as a JSON object with Newtonsoft.Json. Arrays, plain values and the two
        /// HTML templates all fail, and the parser message is shown. Only JsonException is caught,
        /// so any other exception leaves this handler.
        /// </summary>
        private void ValidateButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Newtonsoft.Json.Linq.JObject.Parse(JsonEditor.Text);
                MessageBox.Show("✅ JSON is valid!", "Validation Result", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Newtonsoft.Json.JsonException ex)
            {
                MessageBox.Show($"❌ JSON validation failed:\n\n{ex.Message}", "Validation Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void PreviewButton_Click(object sender, RoutedEventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Builds a rough text rendering of the editor content, with no real card renderer. Text
        /// that looks like HTML is shown with simple tag substitutions. Anything else is parsed as
        /// a JSON object, and only its body TextBlocks, FactSets and action titles are turned into
        /// lines. Any failure replaces the preview with a fixed error message and is not thrown
        /// further.
        /// </summary>
        private void UpdatePreview()
        {
            try
            {
                // Returns quietly when either control is not yet available, so this can be called
                // from any handler at any time.
                if (JsonEditor == null || PreviewText == null) return;

                string content = JsonEditor.Text;

                // Simple preview - if it looks like HTML, show as is
                if (content.TrimStart().StartsWith("<") || content.Contains("<b>") || content.Contains("<i>"))
                {
                    // Only <br>, <b> and <i> are turned into markdown-style marks. Other tags such
                    // as <h2> or <ul> stay as they are. For example, "<b>Hi</b><br>" becomes
                    // "**Hi**" and a new line. The check above also sends JSON whose text contains
                    // "<b>" down this branch.
                    PreviewText.Text = "🌐 HTML Preview:\n\n" + content
                        .Replace("<br>", "\n")
                        .Replace("<b>", "**")
                        .Replace("</b>", "**")
                        .Replace("<i>", "*")
                        .Replace("</i>", "*");
                }
                else
                {
                    // Try to parse as JSON for Adaptive Card preview
                    var jobj = Newtonsoft.Json.Linq.JObject.Parse(content);

                    // Extract text content for preview
                    string preview = "📱 Adaptive Card Preview:\n\n";

                    // Extract body elements
                    var body = jobj["body"] as Newtonsoft.Json.Linq.JArray;
                    // A card with no "body" array, or with a "body" that is not an array, adds no
                    // body lines. Actions are still listed.
                    if (body != null)
                    {
                        foreach (var element in body)
                        {
                            // The cases below cover only "TextBlock" and "FactSet". Other element
                            // types, such as Input.ChoiceSet in the Survey Card, add nothing to
                            // the preview.
                            var type = element["type"]?.ToString();
                            switch (type)
                            {
                                case "TextBlock":
                                    // A missing text becomes an empty string, so a TextBlock with
                                    // only styling still produces an empty paragraph.
                                    string text = element["text"]?.ToString() ?? "";
                                    var weight = element["weight"]?.ToString();
                                    var size = element["size"]?.ToString();

                                    // Format text based on properties
                                    if (weight == "Bolder") text = $"**{text}**";
                                    // Bold is applied before the heading mark. For example, "Card
                                    // Title" with weight Bolder and size Medium becomes "# **Card
                                    // Title**", while size Small or no size leaves only the bold
                                    // marks.
                                    if (size == "Medium" || size == "Large") text = $"# {text}";

                                    preview += $"{text}\n\n";
                                    break;

                                case "FactSet":
                                    // The heading is written even when "facts" is missing, so an
                                    // empty FactSet shows the heading and a blank line.
                                    preview += "📋 Facts:\n";
                                    var facts = element["facts"] as Newtonsoft.Json.Linq.JArray;
                                    if (facts != null)
                                    {
                                        foreach (var fact in facts)
                                        {
                                            var title = fact["title"]?.ToString();
                                            var value = fact["value"]?.ToString();
                                            // Each fact becomes one bullet. For example, title
                                            // "Status:" with value "Completed" gives "• Status:
                                            // Completed". A missing title or value leaves an empty
                                            // spot in the line.
                                            preview += $"• {title} {value}\n";
                                        }
                                    }
                                    preview += "\n";
                                    break;
                            }
                        }
                    }

                    // Extract actions
                    var actions = jobj["actions"] as Newtonsoft.Json.Linq.JArray;
                    // An empty or missing "actions" array adds no Actions heading.
                    if (actions != null && actions.Count > 0)
                    {
                        preview += "🔘 Actions:\n";
                        foreach (var action in actions)
                        {
                            // Only the title of each action is shown. Its type and url are
                            // ignored, so Action.OpenUrl and Action.Submit look the same.
                            var actionTitle = action["title"]?.ToString() ?? "";
                            preview += $"• {actionTitle}\n";
                        }
                    }

                    // The preview is assigned only after the whole string is built, so a failure
                    // partway through never leaves a partial preview on screen.
                    PreviewText.Text = preview;
                }
            }
            catch
            {
                // Catches every exception. Besides a parse failure, this includes a body element
                // that is not an object, because indexing it by "type" throws. In each case the
                // preview shows the same error text.
                if (PreviewText != null)
                {
                    PreviewText.Text = "❌ Invalid JSON - Preview not available\n\nPlease check your Adaptive Card JSON syntax.";
                }
            }
        }

        /// <summary>
        /// The editor text is accepted as it is, without validation. Valid and invalid JSON, and
        /// HTML, are all returned in MessageContent.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            MessageContent = JsonEditor.Text;
            // Setting DialogResult to true is what makes ShowDialog return true to the caller.
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // MessageContent is not changed here, so the caller keeps whatever it held before.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Opens the Quick Binding popup for the text box named by the button's Tag. Only the Tag
        /// value "JsonEditor" selects a target, and any other or missing Tag does nothing.
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            // Handle Quick-Binding button clicks
            var buttonTag = (sender as System.Windows.Controls.Button)?.Tag?.ToString();
            // Without a Tag there is no target text box, so the click is ignored.
            if (string.IsNullOrEmpty(buttonTag)) return;

            System.Windows.Controls.TextBox targetTextBox = null;

            if (buttonTag == "JsonEditor")
            {
                targetTextBox = JsonEditor;
            }

            if (targetTextBox != null)
            {
                try
                {
                    // Open QuickBindingPopup
                    var popup = new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.QuickBindingPopup(_ralvidorBase?.DropdownValues ?? new List<QuickBindingValues>(), targetTextBox, _activityModelItem)
                    {
                        Owner = this
                    };

                    // Shown modally with this window as Owner, so the editor is blocked until the
                    // popup closes. The popup gets the collected names, or an empty list when
                    // _ralvidorBase is null.
                    popup.ShowDialog();
                }
                catch (Exception ex)
                {
                    // If the popup cannot be created or shown, the user is warned and the bare
                    // placeholder below is inserted instead, so the click still produces
                    // something.
                    MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);

                    // Fallback: Insert simple using syntax
                    InsertBasicUsingSyntax(targetTextBox);
                }
            }
        }

        /// <summary>
        /// Inserts the empty placeholder "${Using:}" at the caret, the same ${Using:Name} form the
        /// templates use, and leaves the caret inside it for typing the name.
        /// </summary>
        private void InsertBasicUsingSyntax(System.Windows.Controls.TextBox targetTextBox)
        {
            string usingText = "${Using:}";

            if (targetTextBox != null)
            {
                // The caret index is saved first, because replacing Text moves the caret.
                int position = targetTextBox.CaretIndex;
                targetTextBox.Text = targetTextBox.Text.Insert(position, usingText);
                // Places the caret just before the closing brace. For example, with the caret at 5
                // the 9-character placeholder fills positions 5 to 13, and the caret goes to 5 + 9
                // - 1 = 13, between ':' and '}'.
                targetTextBox.CaretIndex = position + usingText.Length - 1; // Position before }
                targetTextBox.Focus();
            }
        }

        /// <summary>
        /// Collect Variables and Properties from the workflow for Quick-Binding
        /// </summary>
        private void CollectVariables()
        {
            // Any exception in collecting the names is swallowed, so the dialog still opens. In
            // that case DropdownValues keeps whatever value it had before.
            try
            {
                // Without a model item this returns before any list is built. _ralvidorBase may
                // stay null, and Quick Binding then passes an empty list.
                if (_activityModelItem == null) return;

                // Variables are added first and properties second, each in the root's own order.
                // The final sort puts them together by name.
                var variables = new List<QuickBindingValues>();

                // Root ModelItem traversieren
                var rootModelItem = _activityModelItem;
                // Climbs the Parent chain to the topmost model item, whose value is taken as the
                // workflow root. Variables declared on activities in between are not collected.
                while (rootModelItem.Parent != null)
                {
                    rootModelItem = rootModelItem.Parent;
                }

                // Workflow-Root-Objekt holen
                var rootObject = rootModelItem.GetCurrentValue();
                if (rootObject != null)
                {
                    // Variables-Property suchen
                    var variablesProperty = rootObject.GetType().GetProperty("Variables");
                    // The Variables and Properties members are found by name through reflection,
                    // so a root type without them adds nothing from that source. This keeps the
                    // code independent of the root's concrete type.
                    if (variablesProperty != null)
                    {
                        var variablesCollection = variablesProperty.GetValue(rootObject) as System.Collections.IEnumerable;
                        if (variablesCollection != null)
                        {
                            foreach (var item in variablesCollection)
                            {
                                // Each item is read by its own Name property. Items without one,
                                // or with a null, empty or non-string name, are skipped.
                                var nameProperty = item.GetType().GetProperty("Name");
                                if (nameProperty != null)
                                {
                                    string varName = nameProperty.GetValue(item) as string;
                                    if (!string.IsNullOrEmpty(varName))
                                    {
                                        variables.Add(new QuickBindingValues
                                        {
                                            Name = varName,
                                            ValueType = QuickBindingValues.ValueTypeEnum.Variable
                                        });
                                    }
                                }
                            }
                        }
                    }

                    // Properties auch hinzufügen
                    var propertiesProperty = rootObject.GetType().GetProperty("Properties");
                    // Entries from Properties are tagged as Argument, while entries from Variables
                    // above are tagged as Variable.
                    if (propertiesProperty != null)
                    {
                        var propertiesCollection = propertiesProperty.GetValue(rootObject) as System.Collections.IEnumerable;
                        if (propertiesCollection != null)
                        {
                            foreach (var item in propertiesCollection)
                            {
                                var nameProperty = item.GetType().GetProperty("Name");
                                if (nameProperty != null)
                                {
                                    string propName = nameProperty.GetValue(item) as string;
                                    if (!string.IsNullOrEmpty(propName))
                                    {
                                        variables.Add(new QuickBindingValues
                                        {
                                            Name = propName,
                                            ValueType = QuickBindingValues.ValueTypeEnum.Argument
                                        });
                                    }
                                }
                            }
                        }
                    }
                }

                // Fallback: Test variables if none found
                if (variables.Count == 0)
                {
                    // When nothing was found, three fixed sample names are offered, so the Quick
                    // Binding list is never empty once a model item exists.
                    variables.AddRange(new[]
                    {
                        new QuickBindingValues { Name = "UserName", ValueType = QuickBindingValues.ValueTypeEnum.Variable },
                        new QuickBindingValues { Name = "ProjectName", ValueType = QuickBindingValues.ValueTypeEnum.Variable },
                        new QuickBindingValues { Name = "Status", ValueType = QuickBindingValues.ValueTypeEnum.Variable }
                    });
                }

                // In RALVIDORActivityBase eintragen
                if (_ralvidorBase == null)
                {
                    // A mock is used when the model item's value was not the expected activity
                    // type, so the sorted list below still has an owner.
                    _ralvidorBase = new MockRALVIDORActivityBase();
                }

                // Sorting mixes variables and properties by name. OrderBy is stable, so a variable
                // and a property with the same name both stay, the variable first. The list goes
                // onto the object read from the model item in the constructor, or onto a mock when
                // that object was not a RALVIDORActivityBase.
                _ralvidorBase.DropdownValues = variables.OrderBy(v => v.Name).ToList();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mock RALVIDORActivityBase for testing purposes
        /// </summary>
        private class MockRALVIDORActivityBase : RALVIDORActivityBase
        {
            /// <summary>
            /// Starts with an empty list. CollectVariables replaces it with the sorted names right
            /// after creating the mock.
            /// </summary>
            public MockRALVIDORActivityBase()
            {
                DropdownValues = new List<QuickBindingValues>();
            }
        }
    }
}
