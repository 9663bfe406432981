/*
 * Popup window, built entirely in code, that lists QuickBindingValues and writes the chosen one
 * into a target TextBox as ${using:Name}. Typing in the search box refills _filteredVariables in
 * place, which is also the list's ItemsSource, and selects the first match. Down, Enter,
 * double-click and the Insert button all lead to InsertSelectedVariable. For global variables and
 * global variable attributes, the inserted name comes from
 * GlobalVariableHandling.SetGlobalVariable, or from a GV_/GVA_ prefixed name if that call throws.
 * A successful insert sets DialogResult to true; Cancel sets it to false.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using UserControl = System.Windows.Controls.UserControl;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Quick popup for quickly binding a variable from the Quick Binding List
    /// Opens on double-click and allows keyboard navigation
    /// </summary>
    public class QuickBindingPopup : Window
    {
        private ListBox _variablesList;
        private TextBox _targetTextBox;
        private TextBox _searchBox;
        /// <summary>
        /// The full list passed in; nothing in this class changes it after construction.
        /// </summary>
        private List<QuickBindingValues> _variables;
        /// <summary>
        /// This is the same List object the ListBox uses as ItemsSource. It is cleared and refilled
        /// but never replaced, so the list keeps showing it.
        /// </summary>
        private List<QuickBindingValues> _filteredVariables;
        /// <summary>
        /// Passed to SetGlobalVariable when a global variable or attribute is inserted.
        /// </summary>
        private ModelItem _activityModelItem;

        public QuickBindingPopup(List<QuickBindingValues> variables, TextBox targetTextBox, ModelItem activityModelItem)
        {
            // A null list becomes an empty one, and the filtered list is a separate copy, so
            // filtering never alters the caller's list.
            _variables = variables ?? new List<QuickBindingValues>();
            _filteredVariables = new List<QuickBindingValues>(_variables);
            _targetTextBox = targetTextBox;
            _activityModelItem = activityModelItem;

            InitializePopup();
        }

        private void InitializePopup()
        {
            Title = "Quick Binding - Select Variable";
            Width = 500;
            Height = 450;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.CanResize;
            Background = new SolidColorBrush(Color.FromRgb(248, 248, 248));

            var grid = new Grid { Margin = new Thickness(15) };

            // Define rows - need more rows for search box
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // Title row
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // Search row
            // The list row is star-sized, so it takes all the height the four auto rows leave over
            // and grows when the window is resized.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }); // Variables list row
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // Instructions row
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // Buttons row

            // Title
            var titleText = new TextBlock
            {
                Text = "Select a variable to insert:",
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(0, 0, 0, 15),
                Foreground = new SolidColorBrush(Color.FromRgb(46, 46, 46))
            };

            Grid.SetRow(titleText, 0);
            grid.Children.Add(titleText);

            // Search section
            var searchPanel = new StackPanel { Margin = new Thickness(0, 0, 0, 10) };
            
            var searchLabel = new TextBlock
            {
                Text = "Search variables:",
                FontWeight = FontWeights.Medium,
                Margin = new Thickness(0, 0, 0, 5)
            };
            searchPanel.Children.Add(searchLabel);

            _searchBox = new TextBox
            {
                Height = 30,
                FontSize = 14,
                BorderBrush = new SolidColorBrush(Color.FromRgb(135, 186, 37)),
                BorderThickness = new Thickness(2)
            };
            _searchBox.TextChanged += SearchBox_TextChanged;
            _searchBox.KeyDown += SearchBox_KeyDown;
            searchPanel.Children.Add(_searchBox);

            Grid.SetRow(searchPanel, 1);
            grid.Children.Add(searchPanel);

            // Variables list - set ItemsSource directly instead of reassigning to Items
            _variablesList = new ListBox
            {
                ItemsSource = _filteredVariables,
                BorderBrush = new SolidColorBrush(Color.FromRgb(135, 186, 37)),
                BorderThickness = new Thickness(2),
                Background = new SolidColorBrush(System.Windows.Media.Colors.White),
                FontFamily = new FontFamily("Segoe UI"),
                FontSize = 13
            };

            // Create item template
            var itemTemplate = new DataTemplate();
            // Each row is a horizontal StackPanel with the Icon text in a fixed 25-unit column
            // followed by the Name, so names line up whatever the icon length. Both texts bind to
            // properties of the QuickBindingValues item.
            var stackPanelFactory = new FrameworkElementFactory(typeof(StackPanel));
            stackPanelFactory.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            var iconFactory = new FrameworkElementFactory(typeof(TextBlock));
            iconFactory.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Icon"));
            iconFactory.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
            iconFactory.SetValue(TextBlock.ForegroundProperty, new SolidColorBrush(Color.FromRgb(135, 186, 37)));
            iconFactory.SetValue(TextBlock.MarginProperty, new Thickness(0, 0, 10, 0));
            iconFactory.SetValue(TextBlock.FontFamilyProperty, new FontFamily("Consolas"));
            iconFactory.SetValue(TextBlock.WidthProperty, 25.0);

            var nameFactory = new FrameworkElementFactory(typeof(TextBlock));
            nameFactory.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Name"));
            nameFactory.SetValue(TextBlock.FontWeightProperty, FontWeights.Medium);

            stackPanelFactory.AppendChild(iconFactory);
            stackPanelFactory.AppendChild(nameFactory);

            itemTemplate.VisualTree = stackPanelFactory;
            _variablesList.ItemTemplate = itemTemplate;

            // Events
            _variablesList.MouseDoubleClick += VariablesList_MouseDoubleClick;
            // In the list, Enter inserts and Escape sends focus back to the search box; both mark
            // the key handled.
            _variablesList.KeyDown += VariablesList_KeyDown;

            Grid.SetRow(_variablesList, 2);
            grid.Children.Add(_variablesList);

            // Instructions
            var instructionsText = new TextBlock
            {
                Text = "💡 Tip: Double-click to insert, or use Enter key. Variables will be inserted as ${using:VariableName} format.",
                FontSize = 11,
                FontStyle = FontStyles.Italic,
                Foreground = new SolidColorBrush(Color.FromRgb(108, 117, 125)),
                Margin = new Thickness(0, 10, 0, 15),
                TextWrapping = TextWrapping.Wrap
            };

            Grid.SetRow(instructionsText, 3);
            grid.Children.Add(instructionsText);

            // Buttons
            var buttonPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right
            };

            var insertButton = new Button
            {
                Content = "Insert",
                Width = 80,
                Height = 30,
                Margin = new Thickness(0, 0, 10, 0),
                IsDefault = true,
                Background = new SolidColorBrush(Color.FromRgb(135, 186, 37)),
                Foreground = new SolidColorBrush(System.Windows.Media.Colors.White),
                FontWeight = FontWeights.Medium
            };
            insertButton.Click += InsertButton_Click;

            var cancelButton = new Button
            {
                Content = "Cancel",
                Width = 80,
                Height = 30,
                IsCancel = true,
                Background = new SolidColorBrush(Color.FromRgb(108, 117, 125)),
                Foreground = new SolidColorBrush(System.Windows.Media.Colors.White),
                FontWeight = FontWeights.Medium
            };
            // Setting DialogResult on a window opened with ShowDialog also closes it, so neither
            // this handler nor the successful insert calls Close.
            cancelButton.Click += CancelButton_Click;

            buttonPanel.Children.Add(insertButton);
            buttonPanel.Children.Add(cancelButton);

            Grid.SetRow(buttonPanel, 4);
            grid.Children.Add(buttonPanel);

            Content = grid;

            // Focus search box on load since list is pre-populated
            Loaded += (s, e) => 
            {
                _searchBox.Focus();
            };
        }

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            FilterVariables();
        }

        private void SearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves from the search box into the list and selects the first item, so the
            // arrow keys then step through the matches.
            if (e.Key == Key.Down && _variablesList.Items.Count > 0)
            {
                _variablesList.Focus();
                _variablesList.SelectedIndex = 0;
                e.Handled = true;
            }
            else if (e.Key == Key.Return && _variablesList.Items.Count > 0)
            {
                // Enter in the search box always inserts the top match, even if another item had
                // been selected with the mouse.
                _variablesList.SelectedIndex = 0;
                InsertSelectedVariable();
                e.Handled = true;
            }
        }

        private void VariablesList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                InsertSelectedVariable();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                _searchBox.Focus();
                e.Handled = true;
            }
        }

        private void FilterVariables()
        {
            // Search is case-insensitive because both sides are lowered, and empty or
            // whitespace-only text restores the full list. Example: pa matches the names Path and
            // UserPassword, and any item whose Icon contains pa.
            var searchText = _searchBox.Text?.ToLower() ?? "";
            
            if (string.IsNullOrWhiteSpace(searchText))
            {
                _filteredVariables.Clear();
                _filteredVariables.AddRange(_variables);
            }
            else
            {
                _filteredVariables.Clear();
                var filtered = _variables.Where(v => 
                    v.Name.ToLower().Contains(searchText) || 
                    v.Icon.ToLower().Contains(searchText)).ToList();
                _filteredVariables.AddRange(filtered);
            }
            
            // Refresh the ListBox - don't reassign ItemsSource, just refresh
            _variablesList.Items.Refresh();
            
            // Select first item if available
            if (_filteredVariables.Count > 0)
            {
                _variablesList.SelectedIndex = 0;
            }
        }

        private void VariablesList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            InsertSelectedVariable();
        }

        private void InsertButton_Click(object sender, RoutedEventArgs e)
        {
            InsertSelectedVariable();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void InsertSelectedVariable()
        {
            // When no item is selected or there is no target text box, nothing is inserted and the
            // window stays open.
            var selectedVariable = _variablesList.SelectedItem as QuickBindingValues;
            if (selectedVariable != null && _targetTextBox != null)
            {
                // Check if this is a global variable and needs prefix handling
                string variableToInsert = selectedVariable.Name;
                
                if (selectedVariable.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariable || 
                    selectedVariable.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute)
                {
                    try
                    {
                        // SetGlobalVariable receives the activity model item and returns the name
                        // to insert in place of the plain Name; the catch below takes any
                        // exception type.
                        variableToInsert = GlobalVariableHandling.SetGlobalVariable(selectedVariable, _activityModelItem);
                    }
                    catch (Exception)
                    {
                        // If SetGlobalVariable fails, fall back to the prefixed name
                        variableToInsert = GetPrefixedVariableName(selectedVariable);
                    }
                }

                // Insert with proper syntax: ${using:VariableName}
                var insertText = $"${{using:{variableToInsert}}}";

                // Insert at cursor position or append
                var currentText = _targetTextBox.Text;
                // CaretIndex runs from 0 to Text.Length and marks where the text goes; for the
                // name Count the inserted text is ${using:Count}.
                var caretIndex = _targetTextBox.CaretIndex;
                
                // Add appropriate spacing
                if (caretIndex == currentText.Length || (caretIndex < currentText.Length && currentText[caretIndex] == '\n'))
                {
                    // When the caret is at the end or just before a '\n', and the previous
                    // character is not itself a '\n', the insertion starts on a new line. Example:
                    // text abc with caret 3 becomes abc, then NewLine, then ${using:Count}. Text
                    // abc\n with caret 4, any caret of 0, and a caret in the middle of a word all
                    // get no prefix.
                    if (caretIndex > 0 && currentText[caretIndex - 1] != '\n')
                    {
                        insertText = Environment.NewLine + insertText;
                    }
                }

                _targetTextBox.Text = currentText.Insert(caretIndex, insertText);
                // The caret moves past the inserted text, including any newline prefix, so a
                // following insert lands after it.
                _targetTextBox.CaretIndex = caretIndex + insertText.Length;
                // Focus goes back to the target box before DialogResult closes the popup.
                _targetTextBox.Focus();

                DialogResult = true;
            }
        }

        /// <summary>
        /// Builds the fallback name: dots become underscores and GV_ or GVA_ is put in front, so
        /// Config.Path becomes GV_Config_Path as a global variable or GVA_Config_Path as an
        /// attribute. Other types return Name unchanged, though InsertSelectedVariable only calls
        /// this for the two global types.
        /// </summary>
        private string GetPrefixedVariableName(QuickBindingValues quickBindingValues)
        {
            if (quickBindingValues.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariable)
            {
                return "GV_" + quickBindingValues.Name.Replace(".", "_");
            }
            else if (quickBindingValues.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute)
            {
                return "GVA_" + quickBindingValues.Name.Replace(".", "_");
            }
            
            return quickBindingValues.Name;
        }
    }
}
