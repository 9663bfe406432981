using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Common.Communication;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.CustomControls;
using RALVIDOR.Flowster.Designer.Dialogs;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;

namespace RALVIDOR.Flowster.Designer
{
    /// <summary>
    /// The Designer's main window: a command bar, the activity toolbox and the server's workflow tree
    /// on the left, and one tab per open workflow (GridWorkingArea: the rehosted WorkflowDesigner).
    /// Files are opened, created and saved through WorkflowRuntime; workflows checked out of the tree
    /// arrive through OpenCheckedOutTask and go back to the REST API on check-in; a run is local
    /// (WorkflowApplication) or on an execution agent (WorkflowExecutionAgent, through the REST API).
    /// </summary>
    public class MainWindow : MetroWindow
    {
        /// <summary>The settings dialog's values, kept for the session.</summary>
        public static bool CustomALStandalone { get; set; }
        public static string CustomActivityLibraryPath { get; set; }
        public static string WorkflowsSnippetsPath { get; set; }
        public static string PSDefaultApp { get; set; }
        public static string SSHDefaultApp { get; set; }
        public static string CMDDefaultApp { get; set; }
        public static string OtherApp { get; set; }

        private readonly ScriptsService _scriptsService;
        private readonly GlobalVariablesService _globalVariablesService;
        private readonly WfManagementService _wfManagementService;
        private readonly ParametersService _parametersService;
        private readonly bool _isAdmin;

        public TabControl ui_tabcontrolWorkflows = new TabControl();
        public TextBlock tb_loadingGVTree = new TextBlock { Text = "Loading global variables...", Visibility = Visibility.Collapsed, Margin = new Thickness(8, 0, 8, 0) };
        public TextBlock ui_controllerErrorLabel = new TextBlock { Foreground = Brushes.Red, Visibility = Visibility.Collapsed, Margin = new Thickness(8, 0, 8, 0) };
        public Button uiRibbonBtnHomeCheckOut;
        private readonly ProgressRing loadingRing = new ProgressRing { Width = 20, Height = 20 };
        private readonly TextBlock banner = new TextBlock { Visibility = Visibility.Collapsed, Margin = new Thickness(8, 0, 8, 0), FontWeight = FontWeights.Bold };
        private readonly ComboBox agents = new ComboBox { MinWidth = 160, DisplayMemberPath = "Endpoint", Margin = new Thickness(4, 0, 4, 0) };
        private readonly WorkflowsToolbox workflowsToolbox;

        public MainWindow(ScriptsService scriptsService, GlobalVariablesService globalVariablesService, WfManagementService wfManagementService, ParametersService parametersService, bool isAdmin)
        {
            _scriptsService = scriptsService;
            _globalVariablesService = globalVariablesService;
            _wfManagementService = wfManagementService;
            _parametersService = parametersService;
            _isAdmin = isAdmin;

            // App's licence timer rewrites everything from this text on.
            Title = App.GetBaseTitle();
            Width = 1280;
            Height = 800;
            WindowState = WindowState.Maximized;

            var commands = new WrapPanel();
            commands.Children.Add(CommandButton("New", (s, e) => NewWorkflow()));
            commands.Children.Add(CommandButton("Open", (s, e) => OpenWorkflow()));
            commands.Children.Add(CommandButton("Save", (s, e) => Current?.workflowRuntime.SaveWorkflow("Workflow successfully saved in file: " + Current.workflowRuntime.FileName)));
            commands.Children.Add(CommandButton("Save as", (s, e) => Current?.workflowRuntime.SaveAsWorkflow("Workflow successfully saved.")));
            commands.Children.Add(CommandButton("Close", async (s, e) => await CloseWorkflow(Current)));
            // Shown by the workflow tree while a timestamp is selected.
            uiRibbonBtnHomeCheckOut = CommandButton("Check out", (s, e) =>
            {
                if (workflowsToolbox.W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
                    workflowsToolbox.ui_menuCheckoutClick(s, e);
            });
            uiRibbonBtnHomeCheckOut.Visibility = Visibility.Collapsed;
            commands.Children.Add(uiRibbonBtnHomeCheckOut);
            commands.Children.Add(CommandButton("Check in", async (s, e) => await CheckIn(Current)));
            commands.Children.Add(CommandButton("Validate", (s, e) => Validate(Current)));
            commands.Children.Add(CommandButton("Run", async (s, e) => await Run(Current)));
            commands.Children.Add(agents);
            commands.Children.Add(CommandButton("Run on agent", async (s, e) => await RunOnAgent(Current)));
            commands.Children.Add(CommandButton("Stop", async (s, e) => await Stop(Current)));
            commands.Children.Add(CommandButton("Resume", async (s, e) => await Resume(Current, true)));
            commands.Children.Add(CommandButton("Deny", async (s, e) => await Resume(Current, false)));
            commands.Children.Add(CommandButton("Settings", (s, e) => ShowSettings()));
            commands.Children.Add(loadingRing);
            commands.Children.Add(tb_loadingGVTree);
            commands.Children.Add(ui_controllerErrorLabel);
            commands.Children.Add(banner);

            workflowsToolbox = new WorkflowsToolbox();
            var left = new TabControl { Width = 320 };
            left.Items.Add(new TabItem { Header = "Activities", Content = new ActivityToolbox() });
            left.Items.Add(new TabItem { Header = "Workflows", Content = workflowsToolbox });

            var layout = new DockPanel();
            DockPanel.SetDock(commands, Dock.Top);
            DockPanel.SetDock(left, Dock.Left);
            layout.Children.Add(commands);
            layout.Children.Add(left);
            layout.Children.Add(ui_tabcontrolWorkflows);
            Content = layout;

            IsLoading = true;
            Loaded += async (s, e) => agents.ItemsSource = await _wfManagementService.GetRuntimes();
            Closing += MainWindow_Closing;
        }

        /// <summary>The busy ring, shown while the toolbox or a tree loads.</summary>
        public bool IsLoading
        {
            get { return loadingRing.IsActive; }
            set { loadingRing.IsActive = value; }
        }

        /// <summary>True when the Designer edits plain files without a server; the App signs in first,
        /// so it is false here.</summary>
        public bool IsStandalone { get; set; }

        /// <summary>The open workflows, one per tab.</summary>
        public List<GridWorkingArea> localWorkflows
        {
            get { return ui_tabcontrolWorkflows.Items.OfType<GridWorkingArea>().ToList(); }
        }

        private GridWorkingArea Current
        {
            get { return ui_tabcontrolWorkflows.SelectedItem as GridWorkingArea; }
        }

        /// <summary>The basic edition's banner: shown in the command bar, the workflow tree stays
        /// empty.</summary>
        public Task StartBanner()
        {
            banner.Text = "FLOWSTER STUDIO - Designer Basic";
            banner.Visibility = Visibility.Visible;
            IsLoading = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens a workflow checked out of the tree (DesignerCommunication.CheckoutWorkflow) in a new
        /// tab: the runtime writes its source to a temporary file and loads it for Edit and ReadOnly;
        /// check-in sends it back under the checkout id.
        /// </summary>
        public Task OpenCheckedOutTask(WorkflowDetails details, bool isNewWorkflow, CommandLineArguments type, int checkoutID)
        {
            var area = new GridWorkingArea(NewRuntime());
            area.workflowRuntime.StandAlone = false;
            area.workflowRuntime.CheckoutId = checkoutID;
            area.workflowRuntime.FinishedCheckin += (s, e) =>
            {
                // Sender true: the check-in ran, the tab's temporary file is gone.
                if ((bool)s)
                    Dispatcher.Invoke(() => ui_tabcontrolWorkflows.Items.Remove(area));
            };
            area.workflowRuntime.SetCheckOut(details, isNewWorkflow, type);
            AddTab(area);
            return Task.CompletedTask;
        }

        private WorkflowRuntime NewRuntime()
        {
            return new WorkflowRuntime(_scriptsService, _globalVariablesService, _wfManagementService);
        }

        private void AddTab(GridWorkingArea area)
        {
            ui_tabcontrolWorkflows.Items.Add(area);
            ui_tabcontrolWorkflows.SelectedItem = area;
        }

        private void NewWorkflow()
        {
            var area = new GridWorkingArea(NewRuntime());
            if (area.workflowRuntime.NewWorkflow())
                AddTab(area);
        }

        private void OpenWorkflow()
        {
            var area = new GridWorkingArea(NewRuntime());
            if (area.workflowRuntime.OpenWorkflow())
                AddTab(area);
        }

        private async Task CloseWorkflow(GridWorkingArea area)
        {
            if (area == null)
                return;
            bool cancelled = await area.workflowRuntime.CloseWorkflow();
            if (!cancelled)
                ui_tabcontrolWorkflows.Items.Remove(area);
        }

        /// <summary>Check-in of a checked-out workflow: the runtime expands the root for the
        /// screenshot, then checks in (FinishedCheckin closes the tab).</summary>
        private async Task CheckIn(GridWorkingArea area)
        {
            if (area == null || area.workflowRuntime.details == null || area.workflowRuntime.ReadOnly)
                return;
            await area.workflowRuntime.FocusAndExpandRootForScreenshot();
        }

        private void Validate(GridWorkingArea area)
        {
            if (area == null)
                return;
            area.workflowRuntime.SaveWorkflow(string.Empty);
            string errors = area.workflowRuntime.TestWorkflow();
            MessageBox.Show(string.IsNullOrEmpty(errors) ? (area.workflowRuntime.WorkflowIsValid ? "The workflow is valid." : "The workflow has warnings.") : errors,
                "Validation", MessageBoxButton.OK, string.IsNullOrEmpty(errors) ? MessageBoxImage.Information : MessageBoxImage.Warning);
        }

        private async Task Run(GridWorkingArea area)
        {
            if (area != null && !area.workflowRuntime.IsRunning)
                await area.workflowRuntime.RunWorkflow();
        }

        /// <summary>Runs the workflow on the execution agent chosen in the command bar: the REST API
        /// queues it, and its tracking is polled into the tab.</summary>
        private async Task RunOnAgent(GridWorkingArea area)
        {
            var agent = agents.SelectedItem as RuntimeBindingDto;
            if (area == null || area.workflowRuntime.IsRunning)
                return;
            if (agent == null)
            {
                MessageBox.Show("Choose an execution agent first.", "Run on agent", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            area.workflowRuntime.SaveWorkflow(string.Empty);
            area.workflowRuntime.Agent = new WorkflowExecutionAgent(_wfManagementService, area.workflowRuntime) { SelectedAgent = agent };
            await area.workflowRuntime.Agent.RunWorkflow();
        }

        private async Task Stop(GridWorkingArea area)
        {
            if (area == null)
                return;
            if (area.workflowRuntime.Agent != null)
                await area.workflowRuntime.Agent.Stop();
            else
                await area.workflowRuntime.StopWorkflow();
        }

        /// <summary>A run waiting at an approval bookmark: resumed (approved) or denied, locally or on
        /// its agent.</summary>
        private async Task Resume(GridWorkingArea area, bool approve)
        {
            if (area == null || !area.workflowRuntime.IsIdle)
                return;
            var agent = area.workflowRuntime.Agent;
            if (approve)
                await (agent != null ? agent.ResumeIdleWorkflow() : area.workflowRuntime.ResumeIdleWorkflow());
            else if (area.workflowRuntime.IsIdleWfDeniable)
                await (agent != null ? agent.DenyIdleWorkflow() : area.workflowRuntime.DenyIdleWorkflow());
        }

        private void ShowSettings()
        {
            var dialog = new SettingsDlg { Owner = this };
            if (dialog.ShowDialog() == true)
            {
                WorkflowsSnippetsPath = dialog.workflowsSnippetsPath;
                PSDefaultApp = dialog.PSDefaultApp;
                SSHDefaultApp = dialog.SSHDefaultApp;
                CMDDefaultApp = dialog.CMDDefaultApp;
                OtherApp = dialog.OtherApp;
            }
        }

        /// <summary>Each open workflow is closed (saved or checked in as its user answers); a cancel
        /// keeps the window open.</summary>
        private async void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!localWorkflows.Any())
                return;
            e.Cancel = true;
            foreach (var area in localWorkflows)
            {
                if (await area.workflowRuntime.CloseWorkflow())
                    return;
                ui_tabcontrolWorkflows.Items.Remove(area);
            }
            Closing -= MainWindow_Closing;
            Close();
        }

        private static Button CommandButton(string text, RoutedEventHandler click)
        {
            var button = new Button { Content = text, Margin = new Thickness(2), Padding = new Thickness(8, 2, 8, 2) };
            button.Click += click;
            return button;
        }
    }
}
