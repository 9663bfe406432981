/*
 * Handles one part of the parameter editor window: focus tracking for dependency insertion, SSH
 * query tests, date interval toggles, parameter groups, search debouncing, dependency checkboxes
 * and combos, and the blur overlay shown while another window is open. The focus handlers set
 * txtSelectedTextBox, pwdSelectedTextBox and txtSelectedEditor, which tell the insert-dependency
 * buttons where text should go. Switching groups saves the selected parameter first. If that save
 * fails, the previous group is reselected, and the bHandleParamGroupIndexChange flag makes the
 * handler ignore the re-entry this causes. Group deletion first calls the service, then moves the
 * deleted group's parameters to the ungrouped set with new order indexes.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using Microsoft.Win32;
using System;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
	/// <summary>
	/// Interaction logic for dlgEditParameters.xaml
	/// </summary>
	public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
	{
		/// <summary>
		/// Clears both text-box targets and records the editor instead, so the insert-dependency
		/// buttons act on this editor alone. Marking the event handled stops the routed GotFocus
		/// from bubbling to parent elements.
		/// </summary>
		private void CB_txtSSHQuery_GotFocus(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = null;
			pwdSelectedTextBox = null;
			txtSelectedEditor = CB_txtSSHQuery;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		/// <summary>
		/// Turns a semicolon-separated result into list items. For example, "a;b;" gives "a", "b"
		/// and a trailing empty string, while "abc" gives the single item "abc".
		/// </summary>
		private List<string> GetListResults(string result)
		{
			var list = new List<string>();
			if (result.Contains(";"))
			{
				list = result.Split(';').ToList();
			}
			else
			{
				list.Add(result);
			}
			return list;
		}
		/// <summary>
		/// Does nothing unless the SSH client is connected. The test button is disabled while the
		/// command runs, and any exception leads to the translated error message.
		/// </summary>
		private void CB_ExecuteSSHQuery(object sender, RoutedEventArgs e)
		{
			try
			{
				if (_sshClientConnected)
				{
					CB_btnTestSSHQuery.IsEnabled = false;
					string result = TestSSHCmd(getTestValues(CB_txtSSHQuery.Text));
					CB_lbxSSH.ItemsSource = GetListResults(result);
					CB_btnTestSSHQuery.IsEnabled = true;
				}
			}
			catch
			{
				MessageBox.Show(LMC.Word["MG83", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}
		/// <summary>
		/// Each handler of this kind records the text box that inserted dependency text should go
		/// into and enables the insert buttons.
		/// </summary>
		private void atbTxtSQLConnection_GotFocus(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = ATB_txtSQLConnection;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void CB_txtSQLConnection_GotFocused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = CB_txtSQLConnection;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void ATB_txtADLDAP_GotFocused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = ATB_txtADLDAP;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void CB_txtADLDAP_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = CB_txtADLDAP;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		/// <summary>
		/// Like the custom value and port handlers, this records the target but does not call
		/// EnableInsertDependecyButtons.
		/// </summary>
		private void CB_txtCustomDispName_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = CB_txtCustomDispName;
			e.Handled = true;
		}
		private void CB_txtCustomValue_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = CB_txtCustomValue;
			e.Handled = true;
		}
		private void VMP_txtPort_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = VMP_txtPort;
			e.Handled = true;
		}
		private void DP_txtDefaultDate_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = DP_txtDefaultDate;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void VMP_txtPortXD_GotFocus(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = VMP_txtPortXD;
			e.Handled = true;
		}
		private void txtCPCI_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = txtCPCI;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void txtCPDropBoxAccessToken_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = txtCPDropBoxAccessToken;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void txtCPCID_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = txtCPCID;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void txtCPCSE_Focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = txtCPCSE;
			EnableInsertDependecyButtons(true);
			e.Handled = true;
		}
		private void vmwareHP_focused(object sender, RoutedEventArgs e)
		{
			txtSelectedTextBox = VMwareHP_txtPort;
			e.Handled = true;
		}
		/// <summary>
		/// The as-cast yields null when the item is not a string, and then the text box is set to
		/// null.
		/// </summary>
		private void VMwareHP_cmbDatacenters_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (VMwareHP_cmbDatacenters.SelectedItem != null)
			{
				txt_SelectedDatacenter.Text = VMwareHP_cmbDatacenters.SelectedItem as string;
			}
		}
		private void btnReset_Click(object sender, RoutedEventArgs e)
		{
			cmbDomains.SelectedValue = "";
			TB_chkadauto.IsChecked = false;
			TB_chkadval.IsChecked = false;
		}
		/// <summary>
		/// Enables both interval boxes and unticks chkToday, so the today option is cleared
		/// whenever the interval is switched on.
		/// </summary>
		private void CheckMinMax_Checked(object sender, RoutedEventArgs e)
		{
			if (CheckMinMax.IsChecked.Value)
			{
				chckMinInterval.IsEnabled = true;
				chckMaxInterval.IsEnabled = true;
				chkToday.IsChecked = false;
			}
			else
			{
				chckMinInterval.IsEnabled = false;
				chckMaxInterval.IsEnabled = false;
			}
		}
		/// <summary>
		/// Pushes each keystroke into the bound source instead of waiting for the TextBox binding's
		/// default LostFocus update.
		/// </summary>
		private void chckMinInterval_TextChanged(object sender, TextChangedEventArgs e)
		{
			chckMinInterval.GetBindingExpression(TextBox.TextProperty).UpdateSource();
		}
		private void chckMaxInterval_TextChanged(object sender, TextChangedEventArgs e)
		{
			chckMaxInterval.GetBindingExpression(TextBox.TextProperty).UpdateSource();
		}
		/// <summary>
		/// Also empties both boxes, and their TextChanged handlers push the empty text to the bound
		/// source.
		/// </summary>
		private void CheckMinMax_Unchecked(object sender, RoutedEventArgs e)
		{
			if (CheckMinMax.IsChecked.Value)
			{
				chckMinInterval.IsEnabled = true;
				chckMaxInterval.IsEnabled = true;
			}
			else
			{
				chckMinInterval.IsEnabled = false;
				chckMaxInterval.IsEnabled = false;
				chckMinInterval.Text = "";
				chckMaxInterval.Text = "";
			}
		}
		/// <summary>
		/// Blurs this window and disables it while the modal group dialog is open. Selecting the
		/// new group afterwards raises lv_ParamsGrp_SelectionChanged.
		/// </summary>
		private void btn_AddParameterGroup_Click(object sender, RoutedEventArgs e)
		{
			window_Deactivated(null, null);
			dlgParamGroup paramGroupDialog = new dlgParamGroup(timestampID);
			IsEnabled = false;
			if (paramGroupDialog.ShowDialog() == true)
			{
				ParamGroups.Add(paramGroupDialog.paramGroupResult);
				lv_ParamsGrp.Items.Refresh();
				lv_ParamsGrp.SelectedItem = paramGroupDialog.paramGroupResult;
			}
			IsEnabled = true;
		}
		/// <summary>
		/// Index 0 is refused for editing. After the dialog, the list is refreshed only if it
		/// returned true and the same group object is still in ParamGroups.
		/// </summary>
		private void btn_EditParameterGroup_Click(object sender, RoutedEventArgs e)
		{
			if (lv_ParamsGrp.SelectedIndex == 0)
			{
				MessageBox.Show(LMC.Word["ParamGroupEditError", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			if (lv_ParamsGrp.SelectedItem != null)
			{
				WorkflowParameterGroup selectedParamGroup = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;
				dlgParamGroup paramGroupDialog = new dlgParamGroup(timestampID, selectedParamGroup);
				window_Deactivated(null, null);
				if (paramGroupDialog.ShowDialog() == true && ParamGroups.Where(x => x == selectedParamGroup).FirstOrDefault() != null)
				{
					lv_ParamsGrp.Items.Refresh();
				}
			}
			else
			{
				MessageBox.Show(LMC.Word["ParamGroupEditWarning", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}
		/// <summary>
		/// The service deletes the group first, and local state changes only if that call returns
		/// true.
		/// </summary>
		private void btn_DeleteParameterGroup_Click(object sender, RoutedEventArgs e)
		{
			if (lv_ParamsGrp.SelectedIndex == 0)
			{
				MessageBox.Show(LMC.Word["ParamGroupDeleteError", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			if (lv_ParamsGrp.SelectedItem != null)
			{
				WorkflowParameterGroup selectedParamGroup = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;
				if (ServiceInterface.DeleteParameterGroup(selectedParamGroup.ID))
				{
					ParamGroups.Remove(selectedParamGroup);
					// The next free index is one past the highest OrderIndex among parameters that
					// have any group, including the one being deleted, or 1 if none do. For
					// example, with a maximum of 7, the three orphaned parameters get 8, 9 and 10.
					int num = this.wf_parameters.Any((WorkflowParameter_DTO x) => x.ID_WF_Parameter_Group.HasValue) ? (this.wf_parameters.Where((WorkflowParameter_DTO x) => x.ID_WF_Parameter_Group.HasValue).Max((WorkflowParameter_DTO x) => x.OrderIndex) + 1) : 1;
					foreach (WorkflowParameter_DTO current in this.wf_parameters.Where((WorkflowParameter_DTO x) => x.ID_WF_Parameter_Group == selectedParamGroup.ID))
					{
						current.OrderIndex = num;
						current.ID_WF_Parameter_Group = null;
						num++;
					}
					lv_ParamsGrp.Items.Refresh();
					// Called directly to rebuild the parameter list for whatever is now selected.
					lv_ParamsGrp_SelectionChanged(null, null);
				}
			}
			else
			{
				MessageBox.Show(LMC.Word["ParamGroupDeleteWarning", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}
		/// <summary>
		/// The dependency options are enabled only when more than one group entry exists, and this
		/// check runs even on a suppressed re-entry.
		/// </summary>
		private void lv_ParamsGrp_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (lv_ParamsGrp.Items.Count > 1)
			{
				sp_dependencyOptions.IsEnabled = true;
			}
			else
			{
				sp_dependencyOptions.IsEnabled = false;
			}
			// When the flag is false, this call comes from the revert below. The flag is reset and
			// nothing else happens.
			if (!bHandleParamGroupIndexChange)
			{
				bHandleParamGroupIndexChange = true;
				return;
			}
			saveOnSelectionChanged();
			// An ID of -1 means no parameter is selected. If saving fails, the old group is
			// reselected, which re-enters this handler and is swallowed by the flag.
			if (selectedParameter.ID != -1)
			{
				save = SaveSelectedParameter(false);
				if (!save)
				{
					bHandleParamGroupIndexChange = false;
					lv_ParamsGrp.SelectedItem = selectedParameterGroup;
					return;
				}
			}
			WorkflowParameterGroup selectedItem = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;
			if (selectedItem != null)
			{
				selectedParameterGroup = selectedItem;
				// A group with ID -1 lists the parameters that have no group. Its group buttons
				// are disabled because there is nothing to edit, delete or assign.
				if (selectedItem.ID == -1)
				{
					WFParametersRetrieved = (from x in wf_parameters.OrderBy((WorkflowParameter_DTO x) => x.OrderIndex)
					where !x.ID_WF_Parameter_Group.HasValue
					select x).ToList();
					btn_AssignParameters.IsEnabled = false;
					btn_EditParameterGroup.IsEnabled = false;
					btn_DeleteParameterGroup.IsEnabled = false;
				}
				else
				{
					WFParametersRetrieved = (from x in wf_parameters.OrderBy((WorkflowParameter_DTO x) => x.OrderIndex)
					where x.ID_WF_Parameter_Group == selectedItem.ID
					select x).ToList();
					btn_AssignParameters.IsEnabled = true;
					btn_EditParameterGroup.IsEnabled = true;
					btn_DeleteParameterGroup.IsEnabled = true;
				}
				lvParamList.ItemsSource = WFParametersRetrieved;
				OnPropertyChanged("WFParametersRetrieved");
				return;
			}
			// With nothing selected, the first entry is selected instead, which re-enters this
			// handler.
			lv_ParamsGrp.SelectedIndex = 0;
		}

		/// <summary>
		/// The first keyup starts a 500 ms timer. One later keyup raises it to 1250, and further
		/// keyups leave it there because it is already at least 750.
		/// </summary>
		private void txtFilterGV_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (SearchTextBoxTimer != null)
			{
				if (SearchTextBoxTimer.Interval >= 750)
				{
					return;
				}
				SearchTextBoxTimer.Interval += 750;
				return;
			}
			else
			{
				SearchTextBoxTimer = new System.Windows.Forms.Timer();
				SearchTextBoxTimer.Tick += new EventHandler(SearchTextBoxTimer_Tick);
				SearchTextBoxTimer.Interval = 500;
				SearchTextBoxTimer.Start();
			}
		}
		/// <summary>
		/// Runs in this order: refresh the list, save, refresh the dependency values and combo,
		/// then rerun the script change handler. A parameter with dependencies then has its PS
		/// read-only and hidden flags cleared.
		/// </summary>
		private void DependenciesCheckSave()
		{
			lvParamList.Items.Refresh();
			btnSave();
			refreshDependecyValues();
			RefreshDependencyCombo();
			saveOnSelectionChanged();
			ATB_txtScript_TextChanged(null, null);
			if (selectedParameter.DependsOn.Count != 0)
			{
				ATB_chkPSReadOnly.IsChecked = false;
				ATB_chkPSHidden.IsChecked = false;
			}
		}
		/// <summary>
		/// Adds the row's parameter to DependsOn, keyed by ID. If it is already present, or the
		/// row's data cannot be read, the method returns without saving. When the box is not
		/// checked, nothing is added but the save sequence still runs.
		/// </summary>
		private void CheckBoxDependencies_Checked(object sender, RoutedEventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			if (checkBox.IsChecked == true)
			{
				try
				{
					WorkflowParameter_DTO wf_parameter_dependency = checkBox.DataContext as WorkflowParameter_DTO;
					if (!this.selectedParameter.DependsOn.ContainsKey(wf_parameter_dependency.ID))
					{
						this.selectedParameter.DependsOn.Add(wf_parameter_dependency.ID, wf_parameter_dependency.Name);
					}
					else
					{
						return;
					}
				}
				catch
				{
					return;
				}
			}
			DependenciesCheckSave();
		}
		private void ApplyEffect()
		{
			BlurEffect effect = new BlurEffect();
			effect.Radius = 4.0;
			UI_OverlayDisable.Visibility = Visibility.Visible;
			Effect = effect;
		}

		private void ClearEffect()
		{
			UI_OverlayDisable.Visibility = Visibility.Collapsed;
			Effect = null;
		}

		private void window_Activated(object sender, EventArgs e)
		{
			ClearEffect();
		}

		/// <summary>
		/// Blurs only when more than one MetroWindow is open. Losing focus to another application
		/// with only this window open leaves it unblurred, and activation always clears the blur.
		/// </summary>
		private void window_Deactivated(object sender, EventArgs e)
		{
			if (Application.Current.Windows.OfType<MahApps.Metro.Controls.MetroWindow>().Count() > 1)
			{
				ApplyEffect();
			}
		}
		/// <summary>
		/// Mirrors the selected parameter's DependsOn on each row's checkbox. The parameter's own
		/// row is disabled so it cannot depend on itself.
		/// </summary>
		private void CheckboxDep_loaded(object sender, RoutedEventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			if (lvParamList.SelectedItem != null)
			{
				try
				{
					WorkflowParameter_DTO validParam = (WorkflowParameter_DTO)lvParamList.SelectedItem;
					WorkflowParameter_DTO dependency = (WorkflowParameter_DTO)checkBox.DataContext;
					if (validParam.DependsOn.ContainsKey(dependency.ID))
					{
						checkBox.IsChecked = true;
					}
					else
					{
						checkBox.IsChecked = false;
					}
					if (validParam.ID == dependency.ID)
					{
						checkBox.IsEnabled = false;
					}
					else
					{
						checkBox.IsEnabled = true;
					}
					return;
				}
				catch
				{
					return;
				}
			}
			// Reached for each checkbox that loads while no parameter is selected.
			MessageBox.Show((string)new Translate("Please select an item from the arguments list"), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}
		/// <summary>
		/// The combo's text serves as the parameter name. The templated list box is filled with
		/// every other parameter name in OrderIndex order.
		/// </summary>
		private void comboDep_Loaded(object sender, RoutedEventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			string txtCbox = comboBox.Text;
			ListBox lsb = (ListBox)comboBox.Template.FindName("lstBox", comboBox);
			lsb.Name = txtCbox;
			var results = (from x in wf_parameters.OrderBy((WorkflowParameter_DTO x) => x.OrderIndex)
			where x.Name != txtCbox
			select x.Name + " ").ToList();
			lsb.ItemsSource = results;
			WorkflowParameter_DTO dep = wf_parameters.FirstOrDefault((WorkflowParameter_DTO a) => a.Name == txtCbox);
			if (dep != null)
			{
				foreach (string validDep in dep.DependsOn.Select((KeyValuePair<int, string> a) => a.Value + " ").ToList())
				{
					lsb.SelectedItems.Add(validDep);
				}
			}
			// The handler is attached after preselection, so filling SelectedItems does not
			// trigger it.
			lsb.SelectionChanged += new SelectionChangedEventHandler(ListBoxDep_SelectionChanged);
		}
		/// <summary>
		/// Returns the key of the first dependency whose name exactly matches argName.Name. With no
		/// match, it falls back to argName's own ID, so {3:"Host"} and "Host" give 3.
		/// </summary>
		private int FindDepIdByName(WorkflowParameter_DTO argName, Dictionary<int, string> deps)
		{
			foreach (KeyValuePair<int, string> item in deps)
			{
				if (item.Value.Equals(argName.Name))
				{
					return item.Key;
				}
			}
			return argName.ID;
		}
	}
}
