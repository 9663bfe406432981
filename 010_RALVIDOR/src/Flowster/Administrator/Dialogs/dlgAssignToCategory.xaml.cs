/*
 * Moves a workflow timestamp to a category picked from a combo box, saves it through the service
 * and updates the shared tree view. A snippet cannot be moved into a non-snippet category when the
 * workflow limit check fails. If snippet status changes, every timestamp with the same display
 * name is updated to match. The default flag is then cleared, either on the moved timestamp or on
 * the other defaults of its version, before the final save and the move in the tree.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
	/// <summary>
	/// Interaction logic for dlgAssignToCategory.xaml
	/// </summary>
	public partial class dlgAssignToCategory : MetroWindow
	{
		private WorkflowTimestampViewModel wfTimestamp { get; set; }
		/// <summary>
		/// The tree passed in by the caller, which the helpers refresh and rearrange as timestamps
		/// change.
		/// </summary>
		private TreeView wfTree;
		public dlgAssignToCategory(WorkflowTimestampViewModel timestamp, ref TreeView wfTree)
		{
			this.wfTree = wfTree;
			wfTimestamp = timestamp;
			InitializeComponent();
			label1.Content = "Assign Workflow '" + wfTimestamp.Base.Parent.Parent.DisplayName + "' to:";
			// Preselecting the first entry means OK normally has a category to work with.
			cmbCategories.ItemsSource = ServiceInterface.GetCategoriesList(false, false);
			if(cmbCategories.Items.Count > 0)
				cmbCategories.SelectedIndex = 0;

			//Translate
			label1.Content = LMC.Word["assign_task_to", LMC.TranslateTypes.UpperFirstLetters] + ":";
			btnAssignTXT.Text = LMC.Word["assign", LMC.TranslateTypes.UpperFirstLetters];
			btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			cmbCategories.Focus();
		}

		private void btnAssign_Click(object sender, RoutedEventArgs e)
		{
			// This only warns when categories exist but none is selected.
			if (cmbCategories.Items.Count > 0 && cmbCategories.SelectedIndex < 0)
			{
				MessageBox.Show(LMC.Word["MG33", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			// The limit check blocks only one case: turning a snippet into a regular workflow by
			// moving it into a non-snippet category while CheckWorkflowLimit returns false.
			WorkflowCategory category = (WorkflowCategory)cmbCategories.SelectedItem;
			// Check if the allowed workflow limit will not be exceeded
			if (!ServiceInterface.CheckWorkflowLimit() && !category.IsSnippetCategory && wfTimestamp.Base.IsSnippet)
			{
				MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], Classes.GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			// The old category ID is saved before reassignment because MoveWfInTreeViewWorkflow
			// needs it to find the node it moves from.
			int oldCat = wfTimestamp.Base.Parent.Parent.Parent.ID_Category;
			wfTimestamp.Base.Parent.Parent.Parent = category;
			// When the snippet flag differs from the target category, each timestamp sharing this
			// display name gets the new flag, is saved and has its tree node refreshed.
			if (wfTimestamp.Base.IsSnippet != category.IsSnippetCategory)
			{
				var ID_WfDisplayname = wfTimestamp.Base.Parent.Parent.ID_WorkflowDisplayName;

				if (((WorkflowCategory)cmbCategories.SelectedItem).IsSnippetCategory)
					wfTimestamp.Base.IsSnippet = true;
				else
					wfTimestamp.Base.IsSnippet = false;

				foreach (var ts in ServiceInterface.GetWorkflowTimestamps(false).Where(wfts => wfts.Parent.Parent.ID_WorkflowDisplayName == ID_WfDisplayname))
				{
					ts.IsSnippet = wfTimestamp.Base.IsSnippet;
					ServiceInterface.EditWorkflowTimestamp(ts);
					WorkflowHelper.UpdateTreeViewWorkflow(ts.ID_Timestamp, ref wfTree);
				}
			}
			// A default timestamp simply loses its flag. Otherwise SetInactiveWorkflow clears the
			// flag on the defaults of the same version.
			if (wfTimestamp.Base.IsDefault)
				wfTimestamp.Base.IsDefault = false;
			else
				SetInactiveWorkflow();

			// A single save stores the category, snippet and default changes on this timestamp.
			// The tree move comes afterwards.
			ServiceInterface.EditWorkflowTimestamp(wfTimestamp.Base);
			WorkflowHelper.MoveWfInTreeViewWorkflow(oldCat, wfTimestamp.Base.ID_Timestamp, ref wfTree);
			DialogResult = true;
			this.Close();
		}

		/// <summary>
		/// Clears IsDefault on each default timestamp in the same workflow version as wfTimestamp,
		/// saving each one and refreshing its tree node.
		/// </summary>
		private void SetInactiveWorkflow()
		{
			int wfVersion = wfTimestamp.Base.Parent.ID_WorkflowVersion;
			foreach (var ts in ServiceInterface.GetWorkflowTimestamps(false).Where(wfts => wfts.IsDefault && wfts.Parent.ID_WorkflowVersion == wfVersion))
			{
				ts.IsDefault = false;
				ServiceInterface.EditWorkflowTimestamp(ts);
				WorkflowHelper.UpdateTreeViewWorkflow(ts.ID_Timestamp, ref wfTree);
			}
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			// DialogResult is not set here, so ShowDialog returns false.
			Close();
		}

		private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
		{
			AdministratorThemeManager.ApplyTheme(this);
		}
	}
}
