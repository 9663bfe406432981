/*
 * Shows a modal editor whose bindings resolve against the dialog itself, so CurrentValue is the
 * value being edited. OK and Cancel report through DialogResult, and on load keyboard focus moves
 * into the first TextBlock inside ConditionBox.
 */
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
	using System.Windows;
	using System.Windows.Controls;

	using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

	/// <summary>
	/// Interaction logic for ConditionExpressionTextBoxDialog.xaml
	/// </summary>
	public partial class ConditionExpressionTextBoxDialog : Window
	{
		public ConditionExpressionTextBoxDialog()
		{
			InitializeComponent();
			this.DataContext = this;
			Activate();
		}

		public object CurrentValue { get; set; }

		private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void uiBtnOK_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}

		private void ConditionBox_Loaded(object sender, RoutedEventArgs e)
		{
			TextBlock tb = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.WPFHelper.GetChildOfType<TextBlock>(ConditionBox);
			// TextBlock is not focusable by default, so Focusable must be set first or the Focus
			// call has no effect.
			tb.Focusable = true;
			tb.Focus();

		}
	}
}
