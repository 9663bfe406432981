/*
 * Edits one value in an ExpressionTextBox and reports whether the user accepted it. The caller
 * sets CurrentValue, which becomes the box's DataContext, and reads it back after the dialog
 * closes. OK pushes the expression binding to its source before closing, while Cancel closes with
 * DialogResult false.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for ExpressionTextBoxDialog.xaml
    /// </summary>
    public partial class ExpressionTextBoxDialog : Window
    {
        public object CurrentValue
        {
            get
            {
                return this.ExpressionTextBox.DataContext;
            }

            set
            {
                this.ExpressionTextBox.DataContext = value;
            }
        }

        public ExpressionTextBoxDialog()
        {
            InitializeComponent();
            this.Activate();
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            // Forces the ExpressionProperty multi-binding to write the typed expression to its
            // source before the window closes, so the edit reaches the bound object even if the
            // binding has not updated it yet.
            var binding = BindingOperations.GetMultiBindingExpression(
                this.ExpressionTextBox, System.Activities.Presentation.View.ExpressionTextBox.ExpressionProperty);
            binding.UpdateSource();
            this.DialogResult = true;
            this.Close();
        }

        private void ExpressionTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the first TextBlock inside the expression box. It is made focusable
            // first, because WPF's Focus has no effect on an element that is not focusable.
            TextBlock tb = WPFHelper.GetChildOfType<TextBlock>(this.ExpressionTextBox);
            tb.Focusable = true;
            tb.Focus();
        }


    }

}
