/*
 * Holds the state of a MahApps Metro dialog window that also raises property-change notifications:
 * the selected editing controls, a selected workflow timestamp, change flags and a Windows Forms
 * timer.
 */
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
	public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// One selection field per editor kind: plain text box, password box and AvalonEdit text
		/// editor.
		/// </summary>
		private System.Windows.Controls.TextBox txtSelectedTextBox;
		private System.Windows.Controls.PasswordBox pwdSelectedTextBox;
		private ICSharpCode.AvalonEdit.TextEditor txtSelectedEditor;
		private bool save = false;
		private bool _sshClientConnected;
		private RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp selectedTimestamp;
		/// <summary>
		/// Starts at -1, a value no nonnegative ID can have.
		/// </summary>
		internal int timestampID = -1;
		private bool _customGUIHasChanged;
		private bool _editParamGUIHasChanged;
		private bool _isNotSelected = true;
		private System.DateTime msgTimestamp;
		private bool bCBEditing;
		private bool isParamATB;
		private bool isParamATBAttrib;
		private System.Windows.Forms.Timer SearchTextBoxTimer;
		private bool comesFromDepCombo;
		private System.Windows.Point startPoint;
		private bool _contentLoaded;
	}
}
