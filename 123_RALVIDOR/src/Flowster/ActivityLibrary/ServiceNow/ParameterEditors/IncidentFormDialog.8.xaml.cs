/*
 * Builds and switches the quick-binding input controls of the incident form and looks for a
 * ServiceNow connection in the surrounding workflow. Each field gets a panel with a text box and
 * an orange "QB" button, and typing in the box writes the trimmed text into `_formData` and
 * refreshes the JSON preview unless `_isUpdatingFromJson` is set. Toggle handlers swap visibility
 * between quick-binding combo boxes and the other combo boxes in the toggle's parent panel,
 * filling the quick-binding combos from `_ralvidorBase.DropdownValues` each time they are shown.
 * `FindConnectedClientAsync` returns the first client that a "ConnectToServiceNow" activity yields
 * and reports the outcome in `txt_Status`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class IncidentFormDialog : Window
    {
        /// <summary>
        /// Returns a DockPanel rather than the text box itself, so callers place the whole row, and
        /// the text box can only be reached through the panel's children or its "field_" name.
        /// </summary>
        private FrameworkElement CreateQBEnabledTextBox(IncidentField field, int height)
        {
            // Create a DockPanel to hold both textbox and QB button
            var panel = new DockPanel();

            // Create QB button
            var qbButton = new Button
            {
                Content = "QB",
                Width = 35,
                Height = 28,
                Margin = new Thickness(5, 0, 0, 0),
                Tag = field.Name, // Store field name for later reference
                ToolTip = "Insert Quick Binding"
            };

            // Build the QB button style
            var qbStyle = new Style(typeof(Button));
            // The normal orange is set here; the darker hover orange comes from the template
            // trigger below, which wins over this style setter while the mouse is over the button.
            qbStyle.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Color.FromRgb(255, 152, 0))));
            qbStyle.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.White));
            qbStyle.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(0)));
            qbStyle.Setters.Add(new Setter(Control.FontSizeProperty, 11.0));
            qbStyle.Setters.Add(new Setter(Control.FontWeightProperty, FontWeights.Bold));
            qbStyle.Setters.Add(new Setter(FrameworkElement.CursorProperty, Cursors.Hand));

            var template = new ControlTemplate(typeof(Button));
            var border = new FrameworkElementFactory(typeof(Border));
            // The replacement template draws only a rounded Border, so its background is bound to
            // the button's own Background; without this binding the style setter and hover trigger
            // would have no visible effect.
            border.SetBinding(Border.BackgroundProperty, new Binding("Background") { RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent) });
            border.SetValue(Border.CornerRadiusProperty, new CornerRadius(3));
            var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            presenter.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            border.AppendChild(presenter);
            template.VisualTree = border;

            // Darker background on hover
            var hoverTrigger = new Trigger { Property = UIElement.IsMouseOverProperty, Value = true };
            // A template trigger with no target name sets the templated button's Background, which
            // then reaches the Border through the binding above.
            hoverTrigger.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Color.FromRgb(245, 124, 0))));
            template.Triggers.Add(hoverTrigger);

            qbStyle.Setters.Add(new Setter(Control.TemplateProperty, template));
            qbButton.Style = qbStyle;

            qbButton.Click += QuickBinding_Click;

            // Position button on the right
            DockPanel.SetDock(qbButton, Dock.Right);
            // The button is added before the text box because a DockPanel lets its last child fill
            // the remaining space, so the text box stretches beside the fixed 35-wide button.
            panel.Children.Add(qbButton);

            // Create the main textbox
            var textBox = new TextBox
            {
                Name = "field_" + field.Name,
                Style = FindResource("ModernTextBox") as Style,
                Height = height
            };

            // Add placeholder text
            if (!string.IsNullOrEmpty(field.Placeholder))
            {
                // The placeholder text is kept in Tag as well as passed to SetPlaceholder.
                textBox.Tag = field.Placeholder;
                SetPlaceholder(textBox, field.Placeholder);
            }

            // Add JSON update handler - only for user input, not programmatic changes
            textBox.TextChanged += (s, e) =>
            {
                // Skipped while the form is being filled from JSON, so loading values does not
                // rewrite `_formData` or trigger another preview update.
                if (!_isUpdatingFromJson)
                {
                    // Leading and trailing spaces are dropped: "  abc " is stored as "abc", and
                    // input of only spaces counts as empty.
                    var textValue = (s as TextBox)?.Text?.Trim();
                    if (!string.IsNullOrEmpty(textValue))
                    {
                        _formData[field.Name] = textValue;
                    }
                    else
                    {
                        // Empty input removes the key instead of storing an empty string, so the
                        // field disappears from the JSON.
                        _formData.Remove(field.Name);
                    }
                    // Runs after both the store and the remove branch, keeping the preview in step
                    // with `_formData`.
                    UpdateJsonPreview();
                }
            };

            panel.Children.Add(textBox);

            return panel;
        }

        // Show QB ComboBox instead of TextBox
        private void ShowQBForField(ComboBox qbCombo, TextBox textBox)
        {
            // The combo and text box take turns in the same place: one is shown and the other
            // collapsed, and ShowExpressionForField reverses this.
            qbCombo.Visibility = Visibility.Visible;
            textBox.Visibility = Visibility.Collapsed;

            // Populate with QB values
            PopulateQBComboBox(qbCombo);
        }

        private void ShowExpressionForField(ComboBox qbCombo, TextBox textBox)
        {
            qbCombo.Visibility = Visibility.Collapsed;
            textBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// If no element named "toggleTemplates" exists, no handlers are wired; any exception here
        /// is swallowed, so the dialog opens without quick-binding toggles.
        /// </summary>
        private void InitializeQBFunctionality()
        {
            try
            {
                // Wire up the master toggle if it exists
                if (FindName("toggleTemplates") is ToggleButton masterToggle)
                {
                    masterToggle.Checked += ToggleQB_Checked;
                    masterToggle.Unchecked += ToggleQB_Unchecked;
                }

                // Populate QB dropdowns
                PopulateQBDropdowns();
            }
            catch (Exception)
            {
                // Silent fail - QB not critical
            }
        }


        private void PopulateQBDropdowns()
        {
            try
            {
                if (_ralvidorBase?.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
                {
                }
            }
            catch (Exception)
            {
                // Silent fail - QB values not critical
            }
        }

        /// <summary>
        /// Acts only when the sender is a ToggleButton; ShowQBMode also needs the toggle to sit
        /// directly in a DockPanel, otherwise nothing changes.
        /// </summary>
        private void ToggleQB_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is ToggleButton toggle)
                {
                    // Show QB mode
                    ShowQBMode(toggle);
                }
            }
            catch (Exception)
            {
                // Silent fail
            }
        }

        private void ToggleQB_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is ToggleButton toggle)
                {
                    // Show textbox mode
                    ShowExpressionMode(toggle);
                }
            }
            catch (Exception)
            {
                // Silent fail
            }
        }

        private void ShowQBMode(ToggleButton toggle)
        {
            // Find sibling controls for this toggle
            if (toggle.Parent is DockPanel panel)
            {
                // Combo boxes whose Name contains "combo" count as quick-binding combos; each one
                // shown is cleared and refilled.
                foreach (var child in panel.Children.OfType<ComboBox>())
                {
                    if (child.Name.Contains("combo"))
                    {
                        child.Visibility = Visibility.Visible;
                        PopulateQBComboBox(child);
                    }
                }

                // Hide other combo boxes in same panel
                foreach (var child in panel.Children.OfType<ComboBox>())
                {
                    // Combos without "combo" in their Name are hidden, so after this method only
                    // quick-binding combos in the panel stay visible.
                    if (!child.Name.Contains("combo"))
                    {
                        child.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private void ShowExpressionMode(ToggleButton toggle)
        {
            // Find sibling controls for this toggle
            if (toggle.Parent is DockPanel panel)
            {
                // The reverse of ShowQBMode in one pass: quick-binding combos are collapsed, every
                // other combo in the panel is shown, and none is refilled.
                foreach (var child in panel.Children.OfType<ComboBox>())
                {
                    if (child.Name.Contains("combo"))
                    {
                        child.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        child.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        private void PopulateQBComboBox(ComboBox comboBox)
        {
            try
            {
                // Clearing first keeps repeated calls from adding the same values twice.
                comboBox.Items.Clear();
                if (_ralvidorBase?.DropdownValues != null)
                {
                    // Each item is cast to QuickBindingValues; an item of another type throws, the
                    // exception is swallowed, and the combo keeps only the items added before it.
                    foreach (QuickBindingValues value in _ralvidorBase.DropdownValues)
                    {
                        comboBox.Items.Add(value);
                    }
                }
            }
            catch (System.Exception)
            {
                // Silent fail
            }
        }

        private async Task<ServiceNowClient> FindConnectedClientAsync()
        {
            try
            {
                if (_activityModelItem?.Root?.Properties != null)
                {
                    // Candidates are checked in the order FindActivitiesInWorkflow returns them,
                    // and the first non-null client ends the search.
                    var connectActivities = FindActivitiesInWorkflow(_activityModelItem.Root, "ConnectToServiceNow");
                    foreach (var connectActivity in connectActivities)
                    {
                        try
                        {
                            var client = CreateClientFromConnectActivity(connectActivity);
                            if (client != null)
                            {
                                txt_Status.Text = "Found ServiceNow connection in workflow";
                                return client;
                            }
                        }
                        catch (Exception)
                        {
                            // A connect activity that throws is skipped so that a later one can
                            // still supply a client.
                            continue;
                        }
                    }
                }

                // Reached when there is no workflow root or no candidate produced a client;
                // callers receive null in both cases and must handle it.
                txt_Status.Text = "No ServiceNow connection activities found in workflow";
                return null;
            }
            catch (Exception ex)
            {
                // Errors from the scan itself are shown in the status text, not thrown, so this
                // method returns null rather than failing.
                txt_Status.Text = $"Error scanning workflow: {ex.Message}";
                return null;
            }
        }
    }
}
