using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Edits the configuration StringConcatenate reads: the strings, one per line, and the
    /// separator, stored as "s1|s2|s3||SEPARATOR||sep". Strings may hold ${using:Var} references.
    /// </summary>
    public class StringConcatenateDialog : Window
    {
        private const string SeparatorMark = "||SEPARATOR||";

        private readonly TextBox _strings = new TextBox { AcceptsReturn = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, MinHeight = 150 };
        private readonly TextBox _separator = new TextBox { Margin = new Thickness(0, 5, 0, 5) };
        private PropertyValue _currentValue;

        public StringConcatenateDialog(ModelItem ownerActivity)
        {
            Title = "String Concatenate";
            Width = 450;
            Height = 350;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            Button ok = new Button { Content = "OK", Width = 75, IsDefault = true, Margin = new Thickness(0, 0, 5, 0) };
            Button cancel = new Button { Content = "Cancel", Width = 75, IsCancel = true };
            ok.Click += (s, e) =>
            {
                _currentValue.Value = new InArgument<string>(BuildConfig(_strings.Text, _separator.Text));
                DialogResult = true;
            };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);

            DockPanel panel = new DockPanel { Margin = new Thickness(5) };
            Label stringsLabel = new Label { Content = "Strings (one per line):" };
            Label separatorLabel = new Label { Content = "Separator:" };
            DockPanel.SetDock(stringsLabel, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            DockPanel.SetDock(_separator, Dock.Bottom);
            DockPanel.SetDock(separatorLabel, Dock.Bottom);
            panel.Children.Add(stringsLabel);
            panel.Children.Add(buttons);
            panel.Children.Add(_separator);
            panel.Children.Add(separatorLabel);
            panel.Children.Add(_strings);
            Content = panel;
        }

        /// <summary>
        /// The property edited; a literal configuration already set is split into the two boxes.
        /// </summary>
        public PropertyValue CurrentValue
        {
            get { return _currentValue; }
            set
            {
                _currentValue = value;
                InArgument<string> argument = value?.Value as InArgument<string>;
                Literal<string> literal = argument?.Expression as Literal<string>;
                if (literal != null && literal.Value != null)
                {
                    string[] parts = literal.Value.Split(new[] { SeparatorMark }, StringSplitOptions.None);
                    _strings.Text = string.Join(Environment.NewLine, parts[0].Split('|'));
                    _separator.Text = parts.Length > 1 ? parts[1] : "";
                }
            }
        }

        internal static string BuildConfig(string strings, string separator)
        {
            string[] lines = (strings ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            return string.Join("|", lines.Select(x => x.Replace("|", ""))) + SeparatorMark + (separator ?? "");
        }
    }
}
