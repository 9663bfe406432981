/*
 * Handles the editing, parameter, profile, script and flag actions of the workflow administration
 * page. Most handlers first read either the node selected in W_treeWorkflows or the
 * m_SelectedWorkflow field. They then open a dialog, persist the outcome through ServiceInterface
 * and rebind the affected view from fresh service data. Parameter lists are reloaded with
 * GetParametersFromDB after every change rather than patched in place, and the edit handler ends
 * by reselecting the edited node through SelectWorkflowOrFirst.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.Reports;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RALVIDOR.Flowster.Administrator.Pages
{
	/// <summary>
	/// Interaction logic for pgWorkflows.xaml
	/// </summary>
	public partial class pgWorkflows : Page
	{
		public ObservableCollection<WorkflowCategoryViewModel> items { get; set; }

		/// <summary>
		/// Picks a dialog by the runtime type of the selected tree node: timestamp, version,
		/// display name or category. Any other node type does nothing. Each branch finishes by
		/// reselecting the edited object by its ID against the current top-level categories of the
		/// tree.
		/// </summary>
		public void W_btnEditWorkflow_Click(object sender, RoutedEventArgs e)
		{
			if (W_treeWorkflows.SelectedItem == null)
			{
				return;
			}

			// if it is a timestamp, open edit dialog
			if (W_treeWorkflows.SelectedItem is Classes.WorkflowTimestampViewModel)
			{
				Classes.WorkflowTimestampViewModel selectedTimestamp = W_treeWorkflows.SelectedItem as Classes.WorkflowTimestampViewModel;
				// Reloads Source from the service before the dialog opens, so the dialog edits the
				// stored source and not the copy cached in the tree node.
				selectedTimestamp.Base.Source = Classes.ServiceInterface.GetWorkflowTimestamp(selectedTimestamp.Base.ID_Timestamp).Source;

				String hasCheckoutMessage = (W_treeWorkflows.SelectedItem as Classes.WorkflowTimestampViewModel).CheckoutString;
				// A non-empty checkout string means the timestamp is checked out; the warning is
				// shown and the dialog is never opened.
				if (!String.IsNullOrEmpty(hasCheckoutMessage))
				{
                    MessageBox.Show(hasCheckoutMessage +
                        Environment.NewLine + Classes.LMC.Word["MG279", Classes.LMC.TranslateTypes.UpperFirstLetters]//Please take care of communication with checkout user, you can lock workflows to prevent others to use it until you finished with your changes.
                         , Classes.LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}

                // The tree is passed by reference so the dialog can work on the same tree control.
                dlgUploadEditWorkflow dlg = new dlgUploadEditWorkflow(selectedTimestamp, ref W_treeWorkflows);
                // The change is only saved when the dialog returns true; cancelling still falls
                // through to the reselection below.
                if (dlg.ShowDialog().Value)
                {
                    //Hier ggfs. die Limitierung prüfen
                    if (!Classes.ServiceInterface.CheckWorkflowLimit() && selectedTimestamp.Base.IsSnippet && !dlg.selectedWorkflow.Base.Parent.Parent.Parent.IsSnippetCategory)//we have a snippet kind of thing - increment usage
                    {
                        // Saving is refused only when all three hold: the workflow limit check
                        // fails, the timestamp is a snippet, and the category three Parent levels
                        // above the edited workflow is not a snippet category. The message fills
                        // in the licence's MaxWorkflows.
                        MessageBox.Show(String.Format(Classes.LMC.Word["MG282", Classes.LMC.TranslateTypes.UpperFirstLetters] //workflow limit of {0} workflows reached
                            , Classes.GlobalData.Instance.License.MaxWorkflows)
                            , Classes.LMC.Word["warning", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning); 
                        // Returning here also skips the reselection at the end of the branch, so
                        // nothing is saved and the selection is left as it is.
                        return;
                    }
                    else
                    {
                        // The tree node is refreshed only when the service reports success,
                        // because the display name or scripts may have changed.
                        if (Classes.ServiceInterface.EditWorkflowTimestamp(dlg.selectedWorkflow.Base))//WorkflowDisplayName changed, need to update Treeview; also necessary in case of scripts
                        {

                            Classes.WorkflowHelper.UpdateTreeViewWorkflow(dlg.selectedWorkflow.Base.ID_Timestamp, ref W_treeWorkflows);
                        }
                    }
                }

				///Select workflow or first after editing one
				SelectWorkflowOrFirst(dlg.selectedWorkflow.Base.ID_Timestamp, dlg.selectedWorkflow, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
			}

			// if it is a version, allow editing the version
			else if (W_treeWorkflows.SelectedItem is Classes.WorkflowVersionViewModel)
			{
				// A direct cast is safe here because the type test above has already matched.
				Classes.WorkflowVersionViewModel version = (Classes.WorkflowVersionViewModel)W_treeWorkflows.SelectedItem;

				// edit version
				dlgEditVersion d = new dlgEditVersion(version.Base);
				// The dialog result is not checked, so the name held in d.versionToEdit is copied
				// back whether or not the user confirmed.
				d.ShowDialog();

				// update the version name and the name of all the parent timestamps
				version.Base.VersionName = d.versionToEdit.VersionName;
				// Each timestamp keeps its own Parent version object, so the new name is written
				// into each of them to keep the child nodes consistent with the version node.
				foreach (Classes.WorkflowTimestampViewModel timestamp in version.WorkflowTimestampsViewModel)
				{
					timestamp.Base.Parent.VersionName = d.versionToEdit.VersionName;
				}


				///Select workflow or first after editing one
				SelectWorkflowOrFirst(version.Base.ID_WorkflowVersion, version, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
			}

			// if it is a displayname, allow editing the displayname
			else if (W_treeWorkflows.SelectedItem is Classes.WorkflowDisplayNameViewModel)
			{
				// Works on the underlying WorkflowDisplayName object, so the assignment below
				// changes the object the tree node shows.
				WorkflowDisplayName dispName = ((Classes.WorkflowDisplayNameViewModel)W_treeWorkflows.SelectedItem).Base;

				// edit workflow displayname
				dlgEditDisplayName d = new dlgEditDisplayName(dispName);

				// As with versions, the dialog result is ignored and the edited display name is
				// always copied back.
				d.ShowDialog();

				// update the display name
				dispName.DisplayName = d.dispToEdit.DisplayName;

				///Select workflow or first after editing one
				SelectWorkflowOrFirst(dispName.ID_WorkflowDisplayName, dispName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
			}

			// if it is a category, allow editing the category name
			else if (W_treeWorkflows.SelectedItem is Classes.WorkflowCategoryViewModel)
			{
				// The category object is passed to the dialog by reference. Whatever the dialog
				// leaves in cat is what the reselection below uses for its ID.
				WorkflowCategory cat = ((Classes.WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem).Base;

				// edit category
				dlgCategory d = new dlgCategory(ref cat);
				// No copy-back follows, so any change the dialog makes must be applied to cat
				// itself.
				d.ShowDialog();

				///Select workflow or first after editing one
				SelectWorkflowOrFirst(cat.ID_Category, cat, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
			}
		}

		/// <summary>
		/// Works on m_SelectedWorkflow rather than the tree selection; nothing happens when no
		/// workflow is selected.
		/// </summary>
		private void btnEditParam_Click(object sender, RoutedEventArgs e)
		{
			if (m_SelectedWorkflow != null)
			{
				// These parameters feed the dialog only; the list view is rebound just after a
				// confirmed edit.
				List<WorkflowParameter_DTO> parameters = Classes.ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);

				// The dialog gets a freshly fetched timestamp rather than m_SelectedWorkflow
				// itself.
				dlgEditParameters dlg = new dlgEditParameters(Classes.ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp), parameters);

				if (dlg.ShowDialog() == true)
				{
					// Reloads from the database instead of reusing the dialog's list, then shows
					// it ordered by OrderIndex.
					parameters = Classes.ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);
					W_lstParams.ItemsSource = parameters.OrderBy(x => x.OrderIndex);
				}

				// find the workflow with the same timestamp in the tree view
				WorkflowTimestamp wmf = Classes.WorkflowHelper.SearchWorkflow(m_SelectedWorkflow.ID_Timestamp, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
				// The tree holds its own WorkflowTimestamp for this ID, so the navigation flag is
				// written both to m_SelectedWorkflow and to the tree copy. This happens even when
				// the dialog was cancelled, using the radio button's last state.
				if (wmf != null)
				{
					m_SelectedWorkflow.TriggerDependencyOnNext = dlg.rb_navi.IsChecked.Value;
					wmf.TriggerDependencyOnNext = dlg.rb_navi.IsChecked.Value;
				}
			}
		}

		private void btnSaveProfile_Click(object sender, RoutedEventArgs e)
		{
			if (m_SelectedWorkflow != null)
			{
				// Refreshes Source from the service so the saved profile is built from the stored
				// workflow source.
				m_SelectedWorkflow.Source = Classes.ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp).Source;
				dlgSaveProfile dlg = new dlgSaveProfile(m_SelectedWorkflow);
				dlg.ShowDialog();
			}
		}

		private void btnLoadProfile_Click(object sender, RoutedEventArgs e)
		{
			if (m_SelectedWorkflow != null)
			{
				// Same Source refresh as for saving, so the profile is applied against the current
				// stored source.
				m_SelectedWorkflow.Source = Classes.ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp).Source;
				dlgLoadProfile dlg = new dlgLoadProfile(m_SelectedWorkflow);
				dlg.ShowDialog();

				//Reload parameters
				List<WorkflowParameter_DTO> parameters = Classes.ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);
				W_lstParams.ItemsSource = parameters;
			}
		}

		/// <summary>
		/// Generate Report
		/// </summary>
		/// <param name="sender"> object sender</param>
		/// <param name="e">RoutedEventArgs</param>
		void ui_menuTimestampGenerateReport_Click(object sender, RoutedEventArgs e)
		{
			// Passes m_SelectedWorkflow as it stands; no null check is made here.
			ReportTimestampHost report = new ReportTimestampHost(m_SelectedWorkflow);
			report.ShowDialog();
		}

		/// <summary>
		/// Generate support documentation
		/// </summary>
		/// <param name="sender"> object sender</param>
		/// <param name="e">RoutedEventArgs</param>
		void ui_menuTimestampGenerateSupportDocumentation_Click(object sender, RoutedEventArgs e)
		{
			// Also reads m_SelectedWorkflow directly, with no check for a missing selection.
			dlgSupportDocumentation dlg = new dlgSupportDocumentation(m_SelectedWorkflow);
			dlg.ShowDialog();
		}

		/// <summary>
		/// toggles autostart
		/// </summary>
		/// <param name="sender"> object sender</param>
		/// <param name="e">RoutedEventArgs</param>
		private void btnToogleAutostart_Click(object sender, RoutedEventArgs e)
		{
			// Only timestamp nodes carry an autostart flag; any other selection is ignored.
			if (W_treeWorkflows.SelectedItem == null)
			{
				return;
			}

			// if it is a timestamp, chang its autostart property
			if (W_treeWorkflows.SelectedItem is Classes.WorkflowTimestampViewModel)
			{
				WorkflowTimestamp timestamp = (W_treeWorkflows.SelectedItem as Classes.WorkflowTimestampViewModel).Base;
				// Sends the negated flag to the service. The local flag is flipped only when the
				// service reports success, so the view and the store stay in step when the call
				// fails.
				if (Classes.ServiceInterface.ChangeAutostartWorkflowTimestamp(timestamp, !timestamp.IsAutostart))
				{
					(W_treeWorkflows.SelectedItem as Classes.WorkflowTimestampViewModel).Base.IsAutostart = !timestamp.IsAutostart;

				}
			}
		}

		private void btnAddVirtualParam_Click(object sender, RoutedEventArgs e)
		{
			// Opens the dialog for the current workflow's timestamp ID; the new parameter is only
			// inserted when the dialog returns true.
			dlgAddVirtualParameter dlg = new dlgAddVirtualParameter(m_SelectedWorkflow.ID_Timestamp);
			dlg.ShowDialog();
			if (dlg.DialogResult == true)
			{
				ServiceInterface.InsertVirtualParameter(dlg.parameter);
				List<WorkflowParameter_DTO> parameters = Classes.ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);
				// Rebinding from the database ensures the new parameter appears in its OrderIndex
				// position.
				W_lstParams.ItemsSource = parameters.OrderBy(x => x.OrderIndex);
			}
		}

		private void btnEditVirtualParam_Click(object sender, RoutedEventArgs e)
		{
			// An exact type check is used, so only plain WorkflowParameter_DTO items qualify,
			// never derived types.
			if (W_lstParams.SelectedItem != null && W_lstParams.SelectedItem.GetType() == typeof(WorkflowParameter_DTO))
			{
				WorkflowParameter_DTO parameter = (WorkflowParameter_DTO)W_lstParams.SelectedItem;
				// Only virtual parameters can be edited here; a non-virtual selection does
				// nothing.
				if (parameter.IsVirtual)
				{
					// The second argument opens the same dialog used for adding, this time on an
					// existing parameter.
					dlgAddVirtualParameter dlg = new dlgAddVirtualParameter(parameter, true);
					dlg.ShowDialog();
					if (dlg.DialogResult == true)
					{
						ServiceInterface.EditVirtualParameter(dlg.parameter);
						List<WorkflowParameter_DTO> parameters = Classes.ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);
						W_lstParams.ItemsSource = parameters.OrderBy(x => x.OrderIndex);
					}
				}
			}
		}

		private void btnDeleteVirtualParam_Click(object sender, RoutedEventArgs e)
		{
			// Asks once for the whole selection before anything is deleted.
			if (MessageBox.Show(Classes.LMC.Phrase["Are you sure you want to delete the selected virtual parameters?"], Classes.LMC.Word["confirmation", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				foreach (Object item in W_lstParams.SelectedItems)
				{
					// Non-virtual or unexpected items in the selection are skipped without a
					// message, so a mixed selection deletes only the virtual ones.
					if (item != null && item.GetType() == typeof(WorkflowParameter_DTO) && ((WorkflowParameter_DTO)item).IsVirtual)
					{
						ServiceInterface.DeleteVirtualParameter((WorkflowParameter_DTO)item);
					}
				}
				List<WorkflowParameter_DTO> parameters = Classes.ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);
				W_lstParams.ItemsSource = parameters.OrderBy(x => x.OrderIndex);
				// Both buttons are disabled because the rebind above clears the list selection.
				btnEditVirtualParameter.IsEnabled = false;
				btnDeleteVirtualParameter.IsEnabled = false;
			}
		}

		private void W_lstParams_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Buttons are only updated for an action workflow with a parameter selected. In every
			// other case their previous enabled state is left unchanged.
			if (W_lstParams.SelectedItem != null && W_lstParams.SelectedItem.GetType() == typeof(WorkflowParameter_DTO) && m_SelectedWorkflow.Type == "action")
			{
				if (((WorkflowParameter_DTO)W_lstParams.SelectedItem).IsVirtual)
				{
					btnEditVirtualParameter.IsEnabled = true;
					btnDeleteVirtualParameter.IsEnabled = true;
				}
				else
				{
					btnEditVirtualParameter.IsEnabled = false;
					btnDeleteVirtualParameter.IsEnabled = false;
				}
			}
		}

		/// <summary>
		/// Event that triggers when List of paramaters is loaded
		/// </summary>
		/// <param name="sender"> Object</param>
		/// <param name="e"> RoutedEventArgs</param>
		private void W_lstParams_Loaded(object sender, RoutedEventArgs e)
		{
			// An empty list or an approval workflow disables all three buttons. An action workflow
			// enables only Add, since Edit and Delete depend on the selected parameter.
			if (W_lstParams.Items.Count == 0 || m_SelectedWorkflow.Type == "approval")
			{
				btnAddVirtualParameter.IsEnabled = false;
				btnEditVirtualParameter.IsEnabled = false;
				btnDeleteVirtualParameter.IsEnabled = false;
			}
			else if (m_SelectedWorkflow.Type == "action")
			{
				btnAddVirtualParameter.IsEnabled = true;
			}
		}

		private void Page_Initialized(object sender, EventArgs e)
		{

		}

		private void StackPanel_ContextMenuClosing(object sender, ContextMenuEventArgs e)
		{
			// Records that the context menu has closed; the opening handler below resets the flag.
			contextMenuClosed = true;
		}

		private void StackPanel_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			contextMenuClosed = false;
		}

		private void btnToogleExclusiveMode_Click(object sender, RoutedEventArgs e)
		{
			// Assumes the selected node is a timestamp; the cast is not checked first.
			WorkflowTimestamp selectedItem = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;
			// The checkbox is toggled first and its new state is sent. A null state stays null
			// after negation and is sent as false.
			uiChkIsExclusiveMode.IsChecked = !uiChkIsExclusiveMode.IsChecked;
			ServiceInterface.ToggleExclusiveMode(uiChkIsExclusiveMode.IsChecked ?? false, selectedItem.ID_Timestamp);
		}

		private void btn_copy_Click(object sender, RoutedEventArgs e)
		{
			// Copies whatever text the ID box currently shows.
			Clipboard.SetText(W_txtID.Text);
		}

		private void btn_copyWFID_Click(object sender, RoutedEventArgs e)
		{
			Clipboard.SetText(W_txtWorkflowID.Text);
		}

		public void SaveTree()
		{
			// Passes the current top-level categories of the tree to saveExpandedWorkflows.
			saveExpandedWorkflows(W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList(), true);
		}

		/// <summary>
		/// Callback Assign User Rights
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">RoutedEventArgs e</param>
		public void ui_MenuItemAssignRightsTimestamp_Click(object sender, RoutedEventArgs e)
		{
			if (W_treeWorkflows.SelectedItem != null)
			{
				// Rights can only be assigned to category nodes; this is an exact type match, so
				// derived types are excluded.
				if (W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
				{
					dlgEditRightWF dialog = new dlgEditRightWF((WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem);
					dialog.ShowDialog();
				}
			}
		}

		private void btn_AddScript_Click(object sender, RoutedEventArgs e)
		{
			if (W_treeWorkflows.SelectedItem != null)
			{
				if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
				{
					WorkflowTimestamp selectedTS = ((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base;
					// A single script is mapped only when it is the active version; otherwise the
					// user is told to activate it on the Scripts page.
					if (treeScripts.SelectedItem is CScript)
					{
						if((treeScripts.SelectedItem as CScript).IsActive)
                        { 
						    Classes.ServiceInterface.AddScriptTimestampMapping(((CScript)treeScripts.SelectedItem).ID, selectedTS.ID_Timestamp);
                        }
						else
						{
							MessageBox.Show(Classes.LMC.Phrase["This is not the current active version. If you want to add this specific version please make it active on the Scripts Page."]);
						}
					}
					else if (treeScripts.SelectedItem is CScriptFolder)
					{
						CScriptFolder folder = (CScriptFolder)treeScripts.SelectedItem;

						// Selecting a folder maps every active script in it and in all nested
						// folders.
						AddAllScripts(selectedTS.ID_Timestamp, folder);
					}
					// The list is rebound from the service in both cases, so it shows the stored
					// mappings.
					lstSelectedScripts.ItemsSource = Classes.ServiceInterface.GetAllScriptsForTimestamp(selectedTS.ID_Timestamp);
				}
			}
		}

		/// <summary>
		/// Walks the folder depth-first, mapping the folder's own scripts before descending into
		/// each subfolder. Inactive scripts are skipped without notice. For example, a folder
		/// holding one active and one inactive script, plus a subfolder with one active script,
		/// adds two mappings.
		/// </summary>
		private static void AddAllScripts(int timestampID, CScriptFolder scriptFold)
		{
			foreach (CScript script in scriptFold.Scripts)
			{
				if(script.IsActive)
				{ 
				    Classes.ServiceInterface.AddScriptTimestampMapping(script.ID, timestampID);
                }
			}

			foreach (CScriptFolder subFold in scriptFold.SubFolders)
			{
				AddAllScripts(timestampID, subFold);
			}
		}

		private void btn_DeleteScript_Click(object sender, RoutedEventArgs e)
		{
			if (W_treeWorkflows.SelectedItem != null)
			{
				if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
				{
					WorkflowTimestamp selectedTS = ((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base;
					// Every selected script is unmapped from the timestamp. The list is only
					// rebound after the loop, so the selection is not changed while it is being
					// read.
					foreach (CScript script in lstSelectedScripts.SelectedItems)
					{
						Classes.ServiceInterface.DeleteScriptTimestampMapping(script.ID, selectedTS.ID_Timestamp);
					}
					lstSelectedScripts.ItemsSource = Classes.ServiceInterface.GetAllScriptsForTimestamp(selectedTS.ID_Timestamp);
				}
			}
		}

		/// <summary>
		/// Compare workflows menu callback
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">RoutedEventArgs e</param>
		public void ui_menuWorkflowCompare_Click(object sender, RoutedEventArgs e)
		{
			// Assumes the selected node is a timestamp, as the cast below is not checked.
			Dialogs.dlgCompareWorkflow dlg = new Administrator.Dialogs.dlgCompareWorkflow();
			WorkflowTimestamp selWf = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;
			// Offers every timestamp whose Type is not "deleted" as a comparison partner.
			dlg.WFTimestamps = Classes.ServiceInterface.GetWorkflowTimestamps(false).Where(a => a.Type!="deleted").ToList();
			dlg.WfTimestamp = selWf;
			// The display name is two Parent levels above the timestamp: timestamp to version to
			// display name.
			dlg.WfDisplayName = selWf.Parent.Parent.DisplayName;
			dlg.ShowDialog();
		}

		/// <summary>
		/// to get all parameters from profile
		/// </summary>
		/// <param name="profile">profile element you want the parameters from</param>
		/// <returns>list of parameters</returns>
		private List<WorkflowParameter_DTO> GetParametersList(WorkflowProfile profile)
		{
			// Supports two stored profile formats. It first tries a dictionary with the list under
			// the "Parameters" key.
			try
			{
				Dictionary<String, Object> serializedTable = (Classes.ServiceInterface.Deserialize(
					Classes.ServiceInterface.GetProfileById(profile.ID).SerializedXML,
					typeof(Dictionary<String, Object>)) as Dictionary<String, Object>);

				if (serializedTable != null)
					return (List<WorkflowParameter_DTO>)serializedTable["Parameters"];
				// When the XML does not deserialize to that dictionary, the profile is fetched
				// again and read with the older DeserializeProfile format.
				return Classes.ServiceInterface.DeserializeProfile(Classes.ServiceInterface.GetProfileById(profile.ID).SerializedXML);
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}
	}


}
