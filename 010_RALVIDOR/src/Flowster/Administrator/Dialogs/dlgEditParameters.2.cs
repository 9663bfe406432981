/*
 * Handles the parameter editor's interaction: drag-and-drop reordering, visibility-expression
 * testing, panel switching, list-value previews from several sources, and tracking which box
 * receives inserted dependencies. Drag-drop rewrites OrderIndex within one parameter group, sends
 * every parameter's index to ServiceInterface and rebinds the list. Preview handlers clear their
 * list box, pass each input through getTestValues, call ServiceInterface and add the returned
 * strings. Focus handlers record the focused control in txtSelectedTextBox or txtSelectedEditor
 * and enable the insert-dependency buttons, so insertion follows the last focus event. Connection
 * strings keep the text after the last "PWD=" encrypted in the box and decrypt it only for
 * previews or the connection dialog.
 */
using System.Linq;
using RALVIDOR.Helpers.Cryptography;
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
	/// <summary>
	/// Interaction logic for dlgEditParameters.xaml
	/// </summary>
	public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Moves the selected parameter to the drop target's position inside its group. Example: in
		/// a group indexed 1..5, dropping item 4 on item 2 gives it index 2 and renumbers the old 2
		/// and 3 to 3 and 4; dropping item 2 on item 4 gives it index 4 and shifts the old 3 and 4
		/// down to 2 and 3.
		/// </summary>
		private void lvParamList_Drop(object sender, System.Windows.DragEventArgs e)
		{
			// The drop can land on several kinds of elements inside a list row; each carries the
			// row's parameter as DataContext. Any other sender, or a DataContext of another type,
			// leaves this null and the drop is ignored.
			RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO targetParam = null;
			if (sender is System.Windows.Controls.TextBlock)
			{
				targetParam = ((System.Windows.Controls.TextBlock)sender).DataContext as RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO;
			}
			else if (sender is System.Windows.Controls.StackPanel)
			{
				targetParam = ((System.Windows.Controls.StackPanel)sender).DataContext as RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO;
			}
			else if (sender is System.Windows.Controls.Image)
			{
				targetParam = ((System.Windows.Controls.Image)sender).DataContext as RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO;
			}
			else if (sender is System.Windows.Controls.Label)
			{
				targetParam = ((System.Windows.Controls.Label)sender).DataContext as RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO;
			}
			if (targetParam != null)
			{
				// Nothing happens unless a row is selected; the selected row is the one being
				// moved.
				var selectedParam = this.lvParamList.SelectedItem as RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO;
				if (selectedParam != null)
				{
					// A real position change invalidates a previously edited custom GUI, so the
					// user is warned, CustomParametersGUI is cleared, and the flags record that
					// the change came from this editor. Dropping on a row with the same index
					// skips this.
					if (this._customGUIHasChanged && selectedParam.OrderIndex != targetParam.OrderIndex)
					{
						System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Phrase["After changing in edit parameters, custom GUI has been changed. Please edit also in Edit Custom GUI"], RALVIDOR.Flowster.Administrator.Classes.LMC.Word["warning", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
						this.CustomParametersGUI = "";
						this._customGUIHasChanged = false;
						this._editParamGUIHasChanged = true;
					}
					// Moving up: the target's index is taken, and every other parameter of the
					// group from that index on is renumbered consecutively after it.
					if (selectedParam.OrderIndex > targetParam.OrderIndex)
					{
						// The new index is written to the list item, the selectedParameter field,
						// and the entry in wf_parameters with the same ID, so all three agree.
						// First throws if wf_parameters has no parameter with that ID.
						selectedParam.OrderIndex = targetParam.OrderIndex;
						this.selectedParameter.OrderIndex = targetParam.OrderIndex;
						System.Linq.Enumerable.First<RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO>(this.wf_parameters, (RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO x) => x.ID == selectedParam.ID).OrderIndex = targetParam.OrderIndex;
						// The counter starts at the target index and is incremented before each
						// assignment, so the first shifted parameter gets target+1. orderby
						// buffers and sorts by the values before any renumbering; the where test
						// runs per element, each still holding its own unchanged index when
						// checked.
						int i = targetParam.OrderIndex;
						foreach (RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO current in 
							from x in this.wf_parameters
							orderby x.OrderIndex
							select x into x
							where x.ID_WF_Parameter_Group == selectedParam.ID_WF_Parameter_Group && x.ID != selectedParam.ID && x.OrderIndex >= targetParam.OrderIndex
							select x)
						{
							// Parameters after the old position are renumbered too; in the 1..5
							// example the old 5 stays 5 because the numbering is consecutive.
							i++;
							current.OrderIndex = i;
						}
					}
					else
					{
						// Moving down, or dropping on an equal index: only the parameters strictly
						// after the old index and up to the target move back by one, closing the
						// gap. With equal indexes the range is empty and nothing shifts, though
						// the indexes are still sent to the service below.
						int oldIndex = selectedParam.OrderIndex;
						selectedParam.OrderIndex = targetParam.OrderIndex;
						this.selectedParameter.OrderIndex = targetParam.OrderIndex;
						System.Linq.Enumerable.First<RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO>(this.wf_parameters, (RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO x) => x.ID == selectedParam.ID).OrderIndex = targetParam.OrderIndex;
						foreach (RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO current2 in 
							from x in this.wf_parameters
							orderby x.OrderIndex
							select x into x
							where x.ID_WF_Parameter_Group == selectedParam.ID_WF_Parameter_Group && x.ID != selectedParam.ID && x.OrderIndex > oldIndex && x.OrderIndex <= targetParam.OrderIndex
							select x)
						{
							current2.OrderIndex--;
						}
					}
					// Collects ID to OrderIndex for every parameter in wf_parameters, across all
					// groups, not just the edited one. Dictionary.Add throws if two parameters
					// share an ID.
					System.Collections.Generic.Dictionary<int, int> reorderedParams = new System.Collections.Generic.Dictionary<int, int>();
					System.Linq.Enumerable.ToList<RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO>(this.wf_parameters).ForEach(delegate(RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO x)
					{
						reorderedParams.Add(x.ID, x.OrderIndex);
					});
					// The whole map goes to the service in one call after all local renumbering is
					// done.
					RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.SetNewParameterOrderIndexes(reorderedParams);
					// A new query is assigned so the list view rebinds and shows the group in its
					// new order; it is deferred and reads wf_parameters each time the view
					// enumerates it.
					this.lvParamList.ItemsSource = 
						from x in this.wf_parameters
						where x.ID_WF_Parameter_Group == selectedParam.ID_WF_Parameter_Group
						orderby x.OrderIndex
						select x;
				}
			}
		}
		/// <summary>
		/// Revalidates the global regex test box on every text change; both arguments are passed as
		/// false.
		/// </summary>
		private void TB_txtRegExTestGlobal_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			this.TB_ValidateRegExBoxGlobal(false, false);
		}
		private void btnExamplesNCalc_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Opens the NCalc examples window modelessly, so the editor stays usable while it is
			// open.
			RALVIDOR.Flowster.Administrator.HelpWindows.hlpNCalc hlpNCalc = new RALVIDOR.Flowster.Administrator.HelpWindows.hlpNCalc();
			hlpNCalc.Show();
		}
		/// <summary>
		/// Returns the text between each pair of start and end delimiters. Both are regex-escaped
		/// and the lazy (.*?) stops at the nearest end, so for "%a% or %b%" with "%" as both
		/// delimiters the result is "a" then "b"; "%%" yields an empty string. The sequence is lazy
		/// and matches when enumerated.
		/// </summary>
		private System.Collections.Generic.IEnumerable<string> GetSubStrings(string input, string start, string end)
		{
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(start) + "(.*?)" + System.Text.RegularExpressions.Regex.Escape(end));
			System.Text.RegularExpressions.MatchCollection matches = r.Matches(input);
			foreach (System.Text.RegularExpressions.Match match in matches)
			{
				yield return match.Groups[1].Value;
			}
			yield break;
		}
		/// <summary>
		/// Lets the user try the visibility expression: each %name% placeholder is replaced by a
		/// value typed in at the prompt, then NCalc evaluates the result and the user is told
		/// whether it produced a boolean.
		/// </summary>
		private void btnTestNCalc_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				string expression = this.txtVisiblityExpression.Text;
				// The list is materialized so the placeholders are found in the original text,
				// before any replacement.
				System.Collections.Generic.List<string> expCounter = System.Linq.Enumerable.ToList<string>(this.GetSubStrings(this.txtVisiblityExpression.Text, "%", "%"));
				if (expCounter.Count > 0)
				{
					using (System.Collections.Generic.List<string>.Enumerator enumerator = expCounter.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string exp = enumerator.Current;
							// One prompt per occurrence. Replace substitutes every occurrence of
							// the placeholder, so when a name appears twice the second prompt
							// finds nothing left to replace. A cancelled InputBox returns an empty
							// string, which removes the placeholder.
							string testValue = Microsoft.VisualBasic.Interaction.InputBox("Please specify runtime value for " + exp, "Input test value", "", -1, -1);
							expression = expression.Replace("%" + exp + "%", testValue);
						}
					}
				}
				// Parse or evaluation errors, and a null result hitting ToString, land in the
				// catch below and show the generic error message.
				string evaluated = new NCalc.Expression(expression).Evaluate().ToString();
				// A boolean result prints as "True" or "False"; lowercasing makes the comparison
				// case-insensitive. Any other result, such as a number, is reported as not
				// boolean.
				if (evaluated.ToLower().Equals("true") || evaluated.ToLower().Equals("false"))
				{
					System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Phrase["Syntax is correct. Expression evaluated with (it may differ at runtime if parameters are used depending on their value): "] + evaluated);
				}
				else
				{
					System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Phrase["Expression does not evaluate to a boolean."]);
				}
			}
			catch
			{
				System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Phrase["An error has ocurred. Please check your expression."]);
			}
		}
		/// <summary>
		/// Keyboard-interactive authentication excludes certificates: the certificate button and
		/// the "from content" option are disabled, the option is unchecked, and _hasCertificate is
		/// cleared.
		/// </summary>
		private void chkKeyboardInteractive_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.btnConnectionCertificate.IsEnabled = false;
			this.chkFromContent.IsEnabled = false;
			this.chkFromContent.IsChecked = new bool?(false);
			this.isTxtKeyboardInteractive = true;
			this._hasCertificate = false;
		}
		/// <summary>
		/// Unchecking only re-enables the controls; it does not restore _hasCertificate or re-check
		/// chkFromContent, so a certificate has to be chosen again.
		/// </summary>
		private void chkKeyboardInteractive_UnChecked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.btnConnectionCertificate.IsEnabled = true;
			this.isTxtKeyboardInteractive = false;
			this.chkFromContent.IsEnabled = true;
		}
		/// <summary>
		/// Same rule for the second connection, except that both _hasCertificate1 and
		/// _hasCertificate2 are cleared.
		/// </summary>
		private void chkKeyboardInteractiveCB_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.isCBKeyboardInteractive = true;
			this._hasCertificate1 = false;
			this._hasCertificate2 = false;
			this.btnConnectionCertificate1.IsEnabled = false;
			this.chkFromContent1.IsEnabled = false;
			this.chkFromContent1.IsChecked = new bool?(false);
		}
		private void chkKeyboardInteractiveCB_UnChecked(object sender, System.Windows.RoutedEventArgs e)
		{
			this.isCBKeyboardInteractive = false;
			this.btnConnectionCertificate1.IsEnabled = true;
			this.chkFromContent1.IsEnabled = true;
		}
		/// <summary>
		/// Adjusts controls to the chosen tab index. Preselection is hidden and unchecked first, so
		/// it shows only for indexes 1 and 11 and never keeps a value from an earlier choice.
		/// </summary>
		private void CmbTabs_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			this.chkPreselection.Visibility = System.Windows.Visibility.Hidden;
			this.chkPreselection.IsChecked = new bool?(false);
			// The regex panel is hidden only for indexes 7, 9 and 12; every other index, including
			// -1 with no selection, shows it.
			if (this.CmbTabs.SelectedIndex != 7 && this.CmbTabs.SelectedIndex != 9 && this.CmbTabs.SelectedIndex != 12)
			{
				this.StpRegex.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				this.StpRegex.Visibility = System.Windows.Visibility.Hidden;
			}
			// The output panel is enabled for indexes 0 to 2 and disabled for 3 to 15. Any other
			// index, including -1, leaves it as it was.
			switch (this.CmbTabs.SelectedIndex)
			{
			case 0:
				this.stpOutput.IsEnabled = true;
				return;
			case 1:
				this.stpOutput.IsEnabled = true;
				this.chkPreselection.Visibility = System.Windows.Visibility.Visible;
				return;
			case 2:
				this.stpOutput.IsEnabled = true;
				return;
			case 3:
				this.stpOutput.IsEnabled = false;
				return;
			case 4:
				this.stpOutput.IsEnabled = false;
				return;
			case 5:
				this.stpOutput.IsEnabled = false;
				return;
			case 6:
				this.stpOutput.IsEnabled = false;
				return;
			case 7:
				this.stpOutput.IsEnabled = false;
				return;
			case 8:
				this.stpOutput.IsEnabled = false;
				return;
			case 9:
				this.stpOutput.IsEnabled = false;
				return;
			case 10:
				this.stpOutput.IsEnabled = false;
				return;
			case 11:
				this.stpOutput.IsEnabled = false;
				this.chkPreselection.Visibility = System.Windows.Visibility.Visible;
				return;
			case 12:
				this.stpOutput.IsEnabled = false;
				return;
			case 13:
				this.stpOutput.IsEnabled = false;
				return;
			case 14:
				this.stpOutput.IsEnabled = false;
				return;
			case 15:
				this.stpOutput.IsEnabled = false;
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// Each entry in txtLDAPADUS is queried in turn with the same filter and property, and all
		/// results are added to one preview list in that order.
		/// </summary>
		private void btnPreviewADUS_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.lstPreviewADUS.Items.Clear();
			foreach (object current in this.txtLDAPADUS.Items)
			{
				foreach (string item in RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.PreviewADValues(current.ToString(), this.ADUS_txtADFilter.Text, this.cmbADUSprop.Text))
				{
					this.lstPreviewADUS.Items.Add(item);
				}
			}
		}
		/// <summary>
		/// Shows the source panel, script editor and preview panel for the chosen type and hides
		/// the rest. Index 0 is AD, 1 text, 2 PS, 3 SSH, 4 DB and 5 WMI; the text source has no
		/// preview panel, and any other index changes nothing.
		/// </summary>
		private void cmbADUStype_selectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// SelectionChanged can fire while the XAML is still loading, before the named panels
			// are assigned; returning here avoids setting Visibility on a null field.
			if (this.stpADSource == null)
			{
				return;
			}
			if (this.cmbADUStype.SelectedIndex == 0)
			{
				this.stpADSource.Visibility = System.Windows.Visibility.Visible;
				this.stpTextSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewAD.Visibility = System.Windows.Visibility.Visible;
				this.stpPsSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScript.Visibility = System.Windows.Visibility.Hidden;
				this.stpSSHSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpDBSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptWMI.Visibility = System.Windows.Visibility.Hidden;
				this.stpWMISource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewPS.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewDB.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewWMI.Visibility = System.Windows.Visibility.Hidden;
				return;
			}
			if (this.cmbADUStype.SelectedIndex == 1)
			{
				this.stpADSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpTextSource.Visibility = System.Windows.Visibility.Visible;
				this.stpPreviewAD.Visibility = System.Windows.Visibility.Hidden;
				this.stpPsSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScript.Visibility = System.Windows.Visibility.Hidden;
				this.stpSSHSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpDBSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptWMI.Visibility = System.Windows.Visibility.Hidden;
				this.stpWMISource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewPS.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewDB.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewWMI.Visibility = System.Windows.Visibility.Hidden;
				return;
			}
			if (this.cmbADUStype.SelectedIndex == 2)
			{
				this.stpADSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpTextSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewAD.Visibility = System.Windows.Visibility.Hidden;
				this.stpPsSource.Visibility = System.Windows.Visibility.Visible;
				this.DynamicSizeADUS_txtScript.Visibility = System.Windows.Visibility.Visible;
				this.stpSSHSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpDBSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptWMI.Visibility = System.Windows.Visibility.Hidden;
				this.stpWMISource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewPS.Visibility = System.Windows.Visibility.Visible;
				this.stpPreviewSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewDB.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewWMI.Visibility = System.Windows.Visibility.Hidden;
				return;
			}
			if (this.cmbADUStype.SelectedIndex == 3)
			{
				this.stpADSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpTextSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewAD.Visibility = System.Windows.Visibility.Hidden;
				this.stpPsSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScript.Visibility = System.Windows.Visibility.Hidden;
				this.stpSSHSource.Visibility = System.Windows.Visibility.Visible;
				this.DynamicSizeADUS_txtScriptSSH.Visibility = System.Windows.Visibility.Visible;
				this.stpDBSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptWMI.Visibility = System.Windows.Visibility.Hidden;
				this.stpWMISource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewPS.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewSSH.Visibility = System.Windows.Visibility.Visible;
				this.stpPreviewDB.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewWMI.Visibility = System.Windows.Visibility.Hidden;
				return;
			}
			if (this.cmbADUStype.SelectedIndex == 4)
			{
				this.stpADSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpTextSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewAD.Visibility = System.Windows.Visibility.Hidden;
				this.stpPsSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScript.Visibility = System.Windows.Visibility.Hidden;
				this.stpSSHSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpDBSource.Visibility = System.Windows.Visibility.Visible;
				this.DynamicSizeADUS_txtScriptWMI.Visibility = System.Windows.Visibility.Hidden;
				this.stpWMISource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewPS.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewDB.Visibility = System.Windows.Visibility.Visible;
				this.stpPreviewWMI.Visibility = System.Windows.Visibility.Hidden;
				return;
			}
			if (this.cmbADUStype.SelectedIndex == 5)
			{
				this.stpADSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpTextSource.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewAD.Visibility = System.Windows.Visibility.Hidden;
				this.stpPsSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScript.Visibility = System.Windows.Visibility.Hidden;
				this.stpSSHSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpDBSource.Visibility = System.Windows.Visibility.Hidden;
				this.DynamicSizeADUS_txtScriptWMI.Visibility = System.Windows.Visibility.Visible;
				this.stpWMISource.Visibility = System.Windows.Visibility.Visible;
				this.stpPreviewPS.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewSSH.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewDB.Visibility = System.Windows.Visibility.Hidden;
				this.stpPreviewWMI.Visibility = System.Windows.Visibility.Visible;
			}
		}
		/// <summary>
		/// Adds the typed value to the static list unless it is the exact empty string or already
		/// present.
		/// </summary>
		private void btnAddUser_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (!(this.txtAddUser.Text != ""))
			{
				System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Phrase["You cannot add an empty value."]);
				return;
			}
			// Items.Contains uses string equality, so the check is case-sensitive: "Admin" and
			// "admin" are both accepted. The text box is cleared only after a successful add.
			if (!this.lbxStaticUsers.Items.Contains(this.txtAddUser.Text))
			{
				this.lbxStaticUsers.Items.Add(this.txtAddUser.Text);
				this.txtAddUser.Text = "";
				return;
			}
			System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Phrase["Value already exists."]);
		}
		private void btnRemoveSelectedADUS_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// The selection is copied to an array first, because removing an item from Items also
			// changes SelectedItems, which would break enumeration over it directly.
			foreach (object item in System.Linq.Enumerable.ToArray<object>(System.Linq.Enumerable.Cast<object>(this.lbxStaticUsers.SelectedItems)))
			{
				this.lbxStaticUsers.Items.Remove(item);
			}
		}
		private void btnPreviewPS_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.lstPreviewPS.Items.Clear();
			// Every input goes through getTestValues before the call. The password is
			// TripleDES-encrypted with a key from
			// ServiceInterface.GetString(GlobalData.Instance.lsb) before it is sent.
			foreach (string current in RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.RunPSScriptToList(this.getTestValues(this.ADUS_txtScript.Text), this.getTestValues(this.ADUS_txtPSMachine.Text), this.getTestValues(this.ADUS_txtPSUser.Text), Encrypt.TripleDES(this.getTestValues(this.ADUS_txtPSPass.Password), RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetString(RALVIDOR.Flowster.Administrator.Classes.GlobalData.Instance.lsb))))
			{
				this.lstPreviewPS.Items.Add(current);
			}
		}
		private void btnPreviewSSH_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.lstPreviewSSH.Items.Clear();
			try
			{
				// Preview needs _sshClientConnected to be true; otherwise the user is asked to
				// test the connection first and nothing is run.
				if (this._sshClientConnected)
				{
					string test_sshcmd = this.getTestValues(this.ADUS_txtScriptSSH.Text);
					// The command's raw output is split into entries by GetListResults before it
					// is listed. Any exception from the run or the split shows the localized error
					// in the catch.
					string test_result = this.TestSSHCmd(test_sshcmd);
					using (System.Collections.Generic.List<string>.Enumerator enumerator = this.GetListResults(test_result).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string result = enumerator.Current;
							this.lstPreviewSSH.Items.Add(result);
						}
						return;
					}
				}
				System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Phrase["Please test connection first."]);
			}
			catch
			{
				System.Windows.MessageBox.Show(RALVIDOR.Flowster.Administrator.Classes.LMC.Word["MG83", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters], RALVIDOR.Flowster.Administrator.Classes.LMC.Word["error", RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}
		/// <summary>
		/// Builds the connection string used for the preview. When it contains "PWD=", the password
		/// part is decrypted before the query runs.
		/// </summary>
		private void btnPreviewDB_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.lstPreviewDB.Items.Clear();
			string connectionDB = "";
			if (this.getTestValues(this.ADUS_txtSQLConnection.Text).Contains("PWD="))
			{
				connectionDB = this.getTestValues(this.ADUS_txtSQLConnection.Text);
				// Everything after the last "PWD=" counts as the password, so it must be the last
				// key in the string. Example: "Server=s;PWD=xyz" splits into "Server=s;PWD=" and
				// "xyz". A string ending in "PWD=" is used unchanged.
				int pwdEncrIndexCnt = connectionDB.LastIndexOf("PWD=");
				if (pwdEncrIndexCnt + 4 < connectionDB.Length)
				{
					string encryptedPwd = connectionDB.Substring(pwdEncrIndexCnt + 4);
					connectionDB = connectionDB.Remove(pwdEncrIndexCnt + 4);
					// If decryption throws, the text is kept as it was, so a password that was
					// never encrypted still reaches the service.
					try
					{
						if (!string.IsNullOrWhiteSpace(encryptedPwd))
						{
							encryptedPwd = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.DecryptString(encryptedPwd);
						}
					}
					catch
					{
					}
					connectionDB += encryptedPwd;
				}
				string dbCmd = this.getTestValues(this.ADUS_txtSQLCmd.Text);
				System.Collections.Generic.List<string> res1 = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.PreviewDBValues(connectionDB, dbCmd);
				// With no rows returned the preview list stays empty and no message is shown.
				if (res1.Count > 0)
				{
					using (System.Collections.Generic.List<string>.Enumerator enumerator = res1.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string result = enumerator.Current;
							this.lstPreviewDB.Items.Add(result);
						}
						return;
					}
				}
			}
			else
			{
				// Without "PWD=" the connection string goes through getTestValues and on to the
				// service with no password handling.
				string dbCmd = this.getTestValues(this.ADUS_txtSQLCmd.Text);
				System.Collections.Generic.List<string> res = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.PreviewDBValues(this.getTestValues(this.ADUS_txtSQLConnection.Text), dbCmd);
				if (res.Count > 0)
				{
					using (System.Collections.Generic.List<string>.Enumerator enumerator = res.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string result = enumerator.Current;
							this.lstPreviewDB.Items.Add(result);
						}
					}
				}
			}
		}
		private void btnPreviewWMI_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.lstPreviewWMI.Items.Clear();
			// User, password, machine and query each go through getTestValues; the password is
			// read from the PasswordBox as typed and passed in that form.
			foreach (string current in RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.EvaluateWMIQueryToList(this.getTestValues(this.ADUS_txtWMIUser.Text), this.getTestValues(this.ADUS_txtWMIPass.Password), this.getTestValues(this.ADUS_txtWMIMachine.Text), this.getTestValues(this.ADUS_txtScriptWMI.Text)))
			{
				this.lstPreviewWMI.Items.Add(current);
			}
		}
		private void ADUS_txtADFilter_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
		}
		/// <summary>
		/// Makes this box the target of the insert-dependency buttons and enables them. Marking the
		/// event handled stops it from bubbling to parent handlers.
		/// </summary>
		private void ADUS_txtPSUser_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			this.txtSelectedTextBox = this.ADUS_txtPSUser;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void ADUS_txtPSMachine_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			this.txtSelectedTextBox = this.ADUS_txtPSMachine;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void ADUS_txtScript_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			// For script editors the single-line and password targets are cleared and
			// txtSelectedEditor is set, so inserted dependencies go to the editor.
			this.txtSelectedTextBox = null;
			this.pwdSelectedTextBox = null;
			this.txtSelectedEditor = this.ADUS_txtScript;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void ADUS_txtSSHUser_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			// Single-line focus handlers set only txtSelectedTextBox and do not clear
			// txtSelectedEditor.
			this.txtSelectedTextBox = this.ADUS_txtSSHUser;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void ADUS_txtSSHMachine_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			this.txtSelectedTextBox = this.ADUS_txtSSHMachine;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void ADUS_txtScriptSSH_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			this.txtSelectedTextBox = null;
			this.pwdSelectedTextBox = null;
			this.txtSelectedEditor = this.ADUS_txtScriptSSH;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void gridCB_txtCustomDispName_Focused(object sender, System.Windows.RoutedEventArgs e)
		{
		}
		private void gridCB_txtCustomValue_Focused(object sender, System.Windows.RoutedEventArgs e)
		{
			// Makes the custom value box the insertion target for dependencies.
			this.txtSelectedTextBox = this.gridCB_txtCustomValue;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void gridCB_lbxCustom_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
		}
		private void gridCB_btnAddCustomValue_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// The typed custom value is passed to FillGridResults together with gridResults and
			// gridColumnsStatic.
			FillGridResults(this.gridResults, this.gridColumnsStatic, this.gridCB_txtCustomValue.Text);
		}
		private void gridCB_btnEditCustomValue_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		}
		private void gridCB_btnRemoveCustomValue_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		}
		/// <summary>
		/// Opens the connection dialog with the stored string, decrypting the password after the
		/// last "PWD=" first. On OK it stores the dialog's string with that password encrypted
		/// again.
		/// </summary>
		private void gridCB_btnSetSQLCn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			dlgDatabaseConnection dlgDatabaseConnection;
			string connectionString = "";
			if (this.getTestValues(this.gridCB_txtSQLConnection.Text).Contains("PWD="))
			{
				connectionString = this.getTestValues(this.gridCB_txtSQLConnection.Text);
				int pwdEncrIndexCnt = connectionString.LastIndexOf("PWD=");
				if (pwdEncrIndexCnt + 4 < connectionString.Length)
				{
					// Same split as in the DB preview: the text after the last "PWD=" is decrypted
					// if it is not blank, and kept unchanged if decryption throws.
					string encryptedPwd = connectionString.Substring(pwdEncrIndexCnt + 4);
					connectionString = connectionString.Remove(pwdEncrIndexCnt + 4);
					if (!string.IsNullOrWhiteSpace(encryptedPwd))
					{
						try
						{
							encryptedPwd = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.DecryptString(encryptedPwd);
						}
						catch
						{
						}
					}
					connectionString += encryptedPwd;
				}
				dlgDatabaseConnection = new RALVIDOR.Flowster.Administrator.Dialogs.dlgDatabaseConnection(connectionString);
			}
			else
			{
				// A string without "PWD=" goes to the dialog exactly as typed, without
				// getTestValues.
				dlgDatabaseConnection = new RALVIDOR.Flowster.Administrator.Dialogs.dlgDatabaseConnection(this.gridCB_txtSQLConnection.Text);
			}
			bool? result = dlgDatabaseConnection.ShowDialog();
			// ShowDialog returns a nullable bool; only an explicit true (OK) updates the box,
			// while false or null leaves it unchanged.
			bool flag = result.GetValueOrDefault() == true;
			if (result.HasValue & flag)
			{
				string connectionStringEncrypted = "";
				if (dlgDatabaseConnection.sCnString.Contains("PWD="))
				{
					connectionStringEncrypted = dlgDatabaseConnection.sCnString;
					int pwdIndexCnt = connectionStringEncrypted.LastIndexOf("PWD=");
					if (pwdIndexCnt + 4 < connectionStringEncrypted.Length)
					{
						// The password the dialog returns is encrypted only when it is not blank;
						// a trailing "PWD=" with nothing after it is stored as is.
						string strPwd = connectionStringEncrypted.Substring(pwdIndexCnt + 4);
						connectionStringEncrypted = connectionStringEncrypted.Remove(pwdIndexCnt + 4);
						if (!string.IsNullOrWhiteSpace(strPwd))
						{
							strPwd = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.EncryptString(strPwd);
						}
						connectionStringEncrypted += strPwd;
					}
					this.gridCB_txtSQLConnection.Text = connectionStringEncrypted;
					return;
				}
				// A string without "PWD=" from the dialog is stored unchanged.
				this.gridCB_txtSQLConnection.Text = dlgDatabaseConnection.sCnString;
			}
		}
		private void gridCB_txtSQLConnection_GotFocused(object sender, System.Windows.RoutedEventArgs e)
		{
			// Makes the SQL connection box the insertion target for dependencies and enables the
			// insert buttons.
			this.txtSelectedTextBox = this.gridCB_txtSQLConnection;
			this.EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
	}
}
