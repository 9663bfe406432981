/*
 * Dialog that hosts ExpressionTextBox for editing an out-argument expression, with OK and Cancel
 * setting DialogResult before closing.
 */
using System.Windows.Controls;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for OutArgumentExpressionTextBoxDialog.xaml
    /// </summary>
    public partial class OutArgumentExpressionTextBoxDialog : Window
    {
        public object CurrentValue
        {
            // CurrentValue is the text box's DataContext itself, so bindings inside
            // ExpressionTextBox read and write whatever object the caller assigns here.
            get { return this.ExpressionTextBox.DataContext; }
            set { this.ExpressionTextBox.DataContext = value; }
        }

        public OutArgumentExpressionTextBoxDialog()
        {
            this.InitializeComponent();
            this.Activate();
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        private void ExpressionTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Once the box loads, the first TextBlock found inside ExpressionTextBox is made
            // focusable and given focus, so keyboard input goes to it when the dialog opens.
            var textBlock = WPFHelper.GetChildOfType<TextBlock>(ExpressionTextBox);
            textBlock.Focusable = true;
            textBlock.Focus();
        }
    }
}
