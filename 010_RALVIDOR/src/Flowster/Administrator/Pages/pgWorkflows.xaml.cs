/*
 * Code-behind for the workflow administration page. The constructor attaches the page to the
 * shared designer instance, enables Ctrl multi-selection on the workflow tree and subscribes to
 * the main window's permission events. The Loaded handler then loads the workflows and fills the
 * script tree on a background worker. When the designer returns a workflow,
 * designer_workflowReceived runs on the UI thread. For an existing workflow it shows the
 * save-as-version dialog, adds the new timestamp to the tree, clears the old timestamp's checkout
 * and re-points approval mappings. For a new workflow it creates a tree node for it.
 */
#region

using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using static RALVIDOR.Flowster.Administrator.Classes.ServiceInterface;

#endregion

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    ///     Interaktionslogik für pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {
        #region Fields

        private WorkflowTimestamp m_SelectedWorkflow = null;
        public DesignerCommunication designer = null;
        private bool isSnippetTabVisible = false;
        private bool lockedMapping = false;
        private int LastInsertedWF;
        private bool messageShown = false;
        private System.Windows.Point _lastMouseDown;
        private object draggedItem;

        private List<int> newImportedTimestampsIds;
        private bool importingTimestamps = false;
        private List<WorkflowLog> failedLogs;
        /// <summary>
        /// Static, so one list is shared by every instance of this page.
        /// </summary>
        private static List<int> categoriesToShow;
        private string lastSelectedTab;

        #endregion

        #region Events

        public delegate void PermissionRequest();

        #endregion

        public static event PermissionRequest executeRequest;

        #region Constructors

        public pgWorkflows()
        {
            // The designer is a shared instance, so this handler is added to it each time a page
            // is constructed.
            designer = DesignerCommunication.Instance();
            designer.workflowReceived += new EventHandler<workflowReceivedEventArg>(designer_workflowReceived);

            InitializeComponent();
            AllowMultiSelection(W_treeWorkflows);

            wndMain.permissionExecuted += WndMain_permissionExecuted;
            wndMain.permissionIsActiveExecuted += WndMain_permissionIsActiveExecuted;

            DataContext = this;

            // Caps the button panel by screen height: for example, a primary screen 768 pixels
            // high gives 100, and one 1080 pixels high gives 200.
            if (SystemParameters.PrimaryScreenHeight <= 900)
            {
                WrapPanelButtons.MaxHeight = 100;
            }
            else
            {
                WrapPanelButtons.MaxHeight = 200;
            }

            // Raised last, after the wndMain permission handlers are attached and DataContext is
            // set.
            executeRequest?.Invoke();
        }

        private void WndMain_permissionIsActiveExecuted(Permission permission)
        {
            // The active toggle stays usable only while timestamp approval is active; otherwise it
            // is disabled and the method returns early.
            if (!permission.TimestampApprovalActive)
            {
                this.toggleActivePanel.IsEnabled = false;
                return;
            }

            this.toggleActivePanel.IsEnabled = true;
            return;
        }

        void WndMain_permissionExecuted(Permission permission)
        {
            m_permission = permission;
        }

        #endregion

        #region Methods

        [STAThread]
        private void designer_workflowReceived(object sender, workflowReceivedEventArg e)
        {
            // Dispatcher.Invoke moves the work onto the UI thread, because the handler may be
            // raised from another thread and it touches the tree and opens dialogs; the caller
            // blocks until the work completes.
            Dispatcher.Invoke(delegate
            {
                // The repair runs before the read on the next line, so the persistable state that
                // is read already reflects the repair.
                RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.RepairPersistableWfs(e.ID_WorkfowTimestamp);
                var isWfPersistable = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetPersistableState(e.ID_WorkfowTimestamp);

                if (!e.IsNewWorkflow)
                {
                    var timestamp = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetWorkflowTimestamp(e.ID_WorkfowTimestamp);
                    // The persistable flag is copied onto the timestamp before the timestamp is
                    // handed to the version dialog.
                    timestamp.PersistableValue = isWfPersistable;

                    // The tree is passed by ref so the dialog can work on the same W_treeWorkflows
                    // control.
                    dlgVersionSaveAs newVersion = new dlgVersionSaveAs(timestamp, ref W_treeWorkflows);
                    newVersion.ShowDialog();

                    Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                        (Action)delegate
                        {
                            newVersion.Activate();
                            newVersion.Topmost = true;  // important
                            newVersion.Topmost = false; // important
                            newVersion.Focus();
                        });

                    WorkflowVersionViewModel versionViewModel = RALVIDOR.Flowster.Administrator.Classes.WorkflowHelper.FindVersion(newVersion.workflowReceived.Parent.ID_WorkflowVersion,
                            W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                    // FindVersion gives null when no category in the tree holds that version; then
                    // no node is added, but the steps after this block still run.
                    if (versionViewModel != null)
                    {
                        // For a snippet, every sibling timestamp loses IsDefault before the new
                        // timestamp is added.
                        if (timestamp.IsSnippet)
                        {
                            foreach (var versionTimestamp in versionViewModel.WorkflowTimestampsViewModel)
                            {
                                versionTimestamp.Base.IsDefault = false;
                            }
                        }

                        versionViewModel.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(newVersion.workflowReceived));
                    }

                    // A value of -1 means there was no previous timestamp. Otherwise the old
                    // node's checkout users and checkout text are cleared so it no longer shows as
                    // checked out.
                    if (e.ID_OldWorkflowTimestamp != -1)
                    {
                        WorkflowTimestampViewModel workflowTimestampViewModel =
                            RALVIDOR.Flowster.Administrator.Classes.WorkflowHelper.FindWorkflow(e.ID_OldWorkflowTimestamp, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

                        if (workflowTimestampViewModel != null)
                        {
                            workflowTimestampViewModel.Base.CheckoutUsers.Clear();
                            workflowTimestampViewModel.CheckoutString = string.Empty;
                        }
                    }

                    // Refresh makes the tree redraw items whose underlying Base data was changed
                    // above.
                    W_treeWorkflows.Items.Refresh();

                    SelectLastWorkflow(newVersion.workflowReceived.ID_Timestamp);

                    string assignNewProfileString = ServiceInterface.LoadProfileForWorkflow(e.ID_WorkfowTimestamp).Value;

                    // A blank or whitespace profile string means there is nothing to warn about.
                    if (!string.IsNullOrWhiteSpace(assignNewProfileString))
                    {
                        CustomMessageBox wndCustomWarning = new CustomMessageBox(assignNewProfileString, LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                        wndCustomWarning.ShowDialog();
                    }

                    bool workingWith = false;

                    // For action timestamps, each version's timestamps are walked. The first
                    // timestamp that has an approval mapping is re-pointed to the new timestamp
                    // and saved, and break leaves only the inner loop. In each later version, the
                    // first timestamp without a mapping stops that version's scan.
                    if (timestamp.Type == "action")
                    {
                        foreach (WorkflowVersion version in ServiceInterface.GetWorkflowDisplayName(timestamp.Parent.Parent.ID_WorkflowDisplayName).WorkflowVersions)
                        {
                            foreach (WorkflowTimestamp timestamps in version.WorkflowTimestamps)
                            {
                                ApprovalMapping mapping = ServiceInterface.GetApprovalMapping(timestamps.ID_Timestamp);

                                if (mapping != null)
                                {
                                    mapping.Action_Timestamp = timestamp;
                                    ServiceInterface.SetApprovalMapping(mapping);
                                    workingWith = true;
                                    break;
                                }
                                else if (workingWith)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (e.ID_WorkfowTimestamp > -1)
                    {
                        ServiceInterface.AssignGVsToTimestamp(e.ID_WorkfowTimestamp);

                        RALVIDOR.Flowster.Administrator.Classes.WorkflowHelper.CreateTreeViewWorkflow(e.ID_WorkfowTimestamp, ref W_treeWorkflows);

                        if (e.SelectFirst)
                            SelectWorkflowOrFirst(e.ID_WorkfowTimestamp, null, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    }
                }

                // Runs for both existing and new workflows, after the branch-specific steps.
                ServiceInterface.AssignGVsFromDataSourceToTimestamp(e.ID_WorkfowTimestamp);
            });
        }

        private void pgWorkflows_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            InitializeWorkflows();

            ((FrameworkElement)App.mainView).SizeChanged += mainView_SizeChanged;
            // Called once with nulls to apply the sizing for the current window size without
            // waiting for a resize.
            mainView_SizeChanged(null, null);

            ObservableCollection<CScriptFolder> folderStructure = new ObservableCollection<CScriptFolder>();

            // The folder tree is built on a worker thread. RunWorkerCompleted runs back on the UI
            // thread, which is required before ItemsSource is assigned. The lambdas share the
            // captured folderStructure variable.
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.DoWork += (s, args) =>
                {
                    folderStructure = GetScriptFolderTree(true);
                };
                worker.RunWorkerCompleted += (s, args) =>
                {
                    treeScripts.ItemsSource = folderStructure;
                };
                worker.RunWorkerAsync();
            }

            // The language type is set before translateTabControl so the tab texts are translated
            // into that language.
            LMC.LanguageType = GetLanguageType();
            translateTabControl();
        }

        public void ReloadScripts()
        {
            // Unlike the Loaded handler, this builds the folder tree synchronously on the calling
            // thread.
            treeScripts.ItemsSource = GetScriptFolderTree(true);
            treeScripts.Items.Refresh();
        }

        #endregion

       /// <summary>
       /// A static method can only reach static state, so the selection cache is shared by every
       /// tree passed in, and each call resets it. If IsSelectionChangeActiveProperty is null,
       /// nothing is hooked up and the tree keeps single selection.
       /// </summary>
       public static void AllowMultiSelection(TreeView treeView)
     {
         if (IsSelectionChangeActiveProperty == null)
             return;
         // you need to cache whatever is selected to visualize the selection
         selectedItems = new List<WorkflowTimestampViewModel>();
         // now, we need to watch for changes
         treeView.SelectedItemChanged += (a, b) =>
         {
             // stop if the selected item is not a workflow timestamp
             var treeViewItem = treeView.SelectedItem as WorkflowTimestampViewModel;
             // Categories and versions are ignored here, so clicking one leaves the cached
             // selection untouched.
             if (treeViewItem == null)
                 return;
             // check whether modifier key is held down
             // cancel previous selection change notification (doesn't matter that it was a root level item)
             if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
             {
                 // With Ctrl held, the property's current value is saved and the property is set
                 // to true. Each cached item is then re-marked selected and the saved value is put
                 // back.
                 var rollback = IsSelectionChangeActiveProperty.GetValue(treeView, null);
                 IsSelectionChangeActiveProperty.SetValue(treeView, true, null);
                 // revert to old selection
                 selectedItems.ForEach(item => item.IsSelected = true);
                 IsSelectionChangeActiveProperty.SetValue(treeView, rollback, null);
             }

             else
             {
                 // revert to old selection with added level
                 selectedItems.ForEach(item => item.IsSelected = (item == treeViewItem));
                 // Without Ctrl, every cached item except the clicked one is deselected and the
                 // cache is emptied, so the clicked item becomes the only entry.
                 selectedItems.Clear();
             }

             // Toggles the clicked item. For example, Ctrl-clicking A and then B caches [A, B],
             // and Ctrl-clicking A again deselects A and leaves [B]. Without Ctrl the cache was
             // just cleared, so the item is always added.
             if (!selectedItems.Contains(treeViewItem))
             {
                 selectedItems.Add(treeViewItem);
             }
             else
             {
                 treeViewItem.IsSelected = false;
                 selectedItems.Remove(treeViewItem);
             }
         };
     }
        private string uiTbxRuntimeGroupText = "";

        private string uiLinuxTbxRuntimeGroupText = "";

        private int schedMode = -1;

        private List<WorkflowParameter_DTO> parameters = new List<WorkflowParameter_DTO>();
        private List<CScript> scripts = new List<CScript>();
        private string lastDispName = "";
        private bool contextMenuClosed = true;
    }
}
