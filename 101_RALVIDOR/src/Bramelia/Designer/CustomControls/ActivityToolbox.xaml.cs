/*
 * Shows the designer's activity library as a tree, lets the user drag or double-click an activity
 * into the current workflow, shows details of the selected entry, and writes HTML or CSV
 * documentation of the loaded activities. The tree is bound to the static items list, which all
 * instances share. On first construction, a background task waits for App.Initialized and then
 * fills that list from the repository. The static Refresh rebuilds the repository and raises the
 * static refreshEvent, so each constructed instance rebinds. Documentation runs on its own thread,
 * which reads the file path that the click handler stored in documentationActivity.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Dialogs;
using RALVIDOR.Flowster.Designer.Models;
using System;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// Interaction logic for ActivityToolbox.xaml
    /// </summary>
    public partial class ActivityToolbox : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Win32 call from psapi that trims the working set of the given process handle; it is used
        /// once the tree has loaded.
        /// </summary>
        [DllImport("psapi.dll")]
        public static extern bool EmptyWorkingSet(IntPtr hProcess);

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name and does nothing when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Where the button went down, in tree coordinates; a left-button release sets it to (-1,
        /// -1), so MouseMove ignores moves until the next press.
        /// </summary>
        Point startPoint;

        /// <summary>
        /// Uses the window found at construction when it is a MainWindow; otherwise takes the first
        /// open MainWindow and caches it for later calls.
        /// </summary>
        protected MainWindow MainWindow => _mainWin ?? (_mainWin = Application.Current.Windows.OfType<MainWindow>().FirstOrDefault());
        MainWindow _mainWin = Application.Current.MainWindow as MainWindow;

        /// <summary>
        /// Binds the control to itself and subscribes to language changes and to the static refresh
        /// event, so Refresh can reach this instance.
        /// </summary>
        public ActivityToolbox()
        {
            InitializeComponent();
            DataContext = this;
            WorkflowRuntime.LanguageRefresher += WorkflowRuntime_LanguageRefresher;
            refreshEvent += ActivityToolbox_refreshEvent;

            // Runs only before the application finishes initializing. A long-running task polls
            // App.Initialized, and a continuation on the UI scheduler then loads, binds and shows
            // the tree.
            if (!App.Initialized)
            {
                // Captures the scheduler of the constructing UI thread, so the continuation that
                // touches controls runs there.
                TaskScheduler uiContext = TaskScheduler.FromCurrentSynchronizationContext();
                Task.Factory.StartNew(() =>
                {
                    // Checks App.Initialized repeatedly with no delay between checks until it
                    // becomes true.
                    do
                    {
                    } while (!App.Initialized);
                }, TaskCreationOptions.LongRunning).ContinueWith((_) =>
                {
                    items = App.repository.ActivityModelTree;
                    // Binds the tree, clears the loading state, closes the splash screen, and
                    // hides the tree's context menu when the library holds no groups.
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                    {
                        ui_treeviewActivities.ItemsSource = items;
                        MainWindow.IsLoading = false;
                        App.splasher.Close();
                        ui_contextMenuTreeView.Visibility = items.Any() ? Visibility.Visible : Visibility.Collapsed;
                    }));
                }, uiContext);
            }
        }

        /// <summary>
        /// Sets LMC's language and re-reads the four visible captions from its phrase table by
        /// fixed keys.
        /// </summary>
        private void WorkflowRuntime_LanguageRefresher(string languageType)
        {
            LMC.LanguageType = languageType;
            ui_menuitemGenerateDoc.Header = LMC.Phrase["generate_documentation"];
            ui_menuitemGenerateDocForSystemActivities.Header = LMC.Phrase["generate_documentation_for_system_activites"];
            activityLibraryPanel.Header = LMC.Phrase["activity_library"];
            searchLibraryPanel.Content = LMC.Phrase["search"];
        }

        /// <summary>
        /// Static, so one list is shared by every toolbox; the first-load continuation and Refresh
        /// replace it and then rebind.
        /// </summary>
        public static List<ActivityGroupModel> items { get; set; } = new List<ActivityGroupModel>();

        /// <summary>
        /// Goes through the application dispatcher, so it can be raised from a non-UI thread; it
        /// rebinds the tree to the current items and reassigns DataContext.
        /// </summary>
        private void ActivityToolbox_refreshEvent()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                ui_treeviewActivities.ItemsSource = items;
                this.DataContext = this;
            });
        }

        private void ui_treeviewActivities_Loaded(object sender, RoutedEventArgs e)
        {
            // Trims the process working set after the tree's first layout.
            EmptyWorkingSet(Process.GetCurrentProcess().Handle);
        }

        /// <summary>
        /// Static event so the static Refresh can notify every instance that subscribed in its
        /// constructor.
        /// </summary>
        private delegate void refreshContext();
        private static event refreshContext refreshEvent;

        /// <summary>
        /// Must be called on a thread with a synchronization context, such as the UI thread,
        /// because FromCurrentSynchronizationContext throws otherwise. DoWork queues the creation
        /// of a new Repository on that captured scheduler. On completion, items is reloaded with an
        /// empty filter and subscribers rebind.
        /// </summary>
        internal static void Refresh()
        {
            using (BackgroundWorker backgroundWorker = new BackgroundWorker())
            {
                TaskScheduler uiContext = TaskScheduler.FromCurrentSynchronizationContext();
                backgroundWorker.DoWork += (a, b) =>
                {
                    Task.Factory.StartNew(() =>
                    {
                        App.repository = new Repository(false);
                    }, CancellationToken.None, TaskCreationOptions.None, uiContext);
                };
                backgroundWorker.RunWorkerCompleted += (a, b) =>
                {
                    items = App.repository.LoadedActivityModelTree("");
                    if (refreshEvent != null) refreshEvent.Invoke();
                };
                backgroundWorker.RunWorkerAsync();
            };
        }


        /// <summary>
        /// Records where the press happened, so MouseMove can measure drag distance from it.
        /// </summary>
        private void ui_treeviewActivities_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(ui_treeviewActivities);
        }

        private void ui_treeviewActivities_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            startPoint = new Point(-1, -1);
        }

        /// <summary>
        /// Starts a drag only after a press has been recorded, the left button is still held, and
        /// the pointer has moved past the system minimum drag distance on either axis.
        /// </summary>
        private void ui_treeviewActivities_MouseMove(object sender, MouseEventArgs e)
        {
            if (startPoint.X >= 0)
            {
                var pos = e.GetPosition(null);
                var diff = startPoint - pos;
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        // Hit-tests at the recorded press point; only a text block, image or
                        // border under it can start a drag.
                        HitTestResult hitTestResult = VisualTreeHelper.HitTest(ui_treeviewActivities, startPoint);
                        if (hitTestResult != null && hitTestResult.VisualHit is FrameworkElement)
                        {
                            if (hitTestResult.VisualHit is TextBlock ||
                                hitTestResult.VisualHit is Image ||
                                hitTestResult.VisualHit is Border)
                            {
                                var item = ui_treeviewActivities.SelectedItem;
                                // Only activities can be dragged, not groups. The data holds the
                                // activity type's assembly-qualified name under the workflow
                                // designer's item-type format, which the designer canvas reads on
                                // drop.
                                if (item is ActivityModel)
                                {
                                    DataObject dragData = new DataObject();
                                    dragData.SetData(DragDropHelper.WorkflowItemTypeNameFormat, (item as ActivityModel).Activity.AssemblyQualifiedName);
                                    DragDrop.DoDragDrop((DependencyObject)e.OriginalSource, dragData, DragDropEffects.Move);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ui_menuitemGenerateDoc_Click(object sender, RoutedEventArgs e)
        {
            // Requires a top-level group whose name contains "Flowster Solutions". Each top-level
            // item is cast to GroupModel.
            if (App.repository.LoadedActivityModelTree().Where(x => (x as GroupModel).Name.Contains("Flowster Solutions")).FirstOrDefault() == null)
            {
                // The warning uses a Windows Forms message box rather than the WPF one.
                System.Windows.Forms.MessageBox.Show("The documentation is generated only for Flowster Solutions activities.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // On OK, the chosen path is stored for runThread before the thread starts, and
            // IsLoading stays true until the thread finishes.
            System.Windows.Forms.SaveFileDialog diag = new System.Windows.Forms.SaveFileDialog();
            diag.Title = "Generate HTML documentation for activities";
            diag.FileName = "ActivityLibrary";
            diag.Filter = "HTML files (*.html)|*.htm";
            if (diag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                documentationActivity = diag.FileName;
                Thread thread = new Thread(runThread);
                thread.Start();
                MainWindow.IsLoading = true;
            }
        }

        /// <summary>
        /// Same flow as the HTML handler, with no group-name check, and documents the repository's
        /// system activity types instead.
        /// </summary>
        private void ui_menuitemGenerateDocForSystemActivities_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog diag = new System.Windows.Forms.SaveFileDialog();
            diag.Title = "Generate HTML documentation for system activities";
            diag.FileName = "ActivityLibrary";
            diag.Filter = "HTML files (*.html)|*.htm";
            if (diag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                documentationActivity = diag.FileName;
                Thread thread = new Thread(runThreadForSystemActivities);
                thread.Start();
                MainWindow.IsLoading = true;
            }
        }

        /// <summary>
        /// Hands the target path from the click handlers to the thread methods; each handler sets
        /// it just before it starts its thread.
        /// </summary>
        private string documentationActivity = string.Empty;

        /// <summary>
        /// Writes the title, walks the repository's activity types, closes the generator, and then
        /// clears the loading state.
        /// </summary>
        private void runThread()
        {
            HtmlGenerator hg = new HtmlGenerator(documentationActivity);
            // append doc title
            hg.AppendDocTitle();
            hg.StartTreeSearch(new ObservableCollection<Type>(App.repository.GETactivityAssemblies()));
            hg.Close();
            MainWindow.IsLoading = false;
        }

        private void runThreadForSystemActivities()
        {
            HtmlGenerator hg = new HtmlGenerator(documentationActivity);
            // append doc title
            hg.AppendDocTitle();
            hg.StartSystemActivitiesTreeSearch(new ObservableCollection<Type>(App.repository.GETSystemActivityAssemblies()));
            hg.Close();
            MainWindow.IsLoading = false;
        }

        /// <summary>
        /// CSV variant: writes no title and finishes with CloseCsv instead of Close.
        /// </summary>
        private void runThreadCsv()
        {
            HtmlGenerator hg = new HtmlGenerator(documentationActivity);
            hg.StartActivitiesTreeSearchCsv(new ObservableCollection<Type>(App.repository.GETactivityAssemblies()));
            hg.CloseCsv();
            MainWindow.IsLoading = false;
        }

        /// <summary>
        /// A group hides the detail panel and shows its activity count. An activity shows its name,
        /// assembly, description, vendor version and, when present, a more-info link. With no
        /// selection, the panel is hidden.
        /// </summary>
        private void ui_treeviewActivities_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (ui_treeviewActivities.SelectedItem != null)
            {
                if (ui_treeviewActivities.SelectedItem is GroupModel)
                {
                    ui_stackpanelActivityInfo.Visibility = Visibility.Collapsed;
                    ui_txtActivitiesNb.Text = GetAllActivitiesCountDescription(ui_treeviewActivities.SelectedItem);
                }
                else if (ui_treeviewActivities.SelectedItem is ActivityModel)
                {
                    ui_stackpanelActivityInfo.Visibility = Visibility.Visible;
                    ui_textblockActivityName.Text = (ui_treeviewActivities.SelectedItem as ActivityModel).Name;
                    ui_textblockAssemblyName.Text = (ui_treeviewActivities.SelectedItem as ActivityModel).Activity.Assembly.FullName;
                    ui_textblockActivityDescription.Text = (ui_treeviewActivities.SelectedItem as ActivityModel).Description;
                    if (!string.IsNullOrWhiteSpace((ui_treeviewActivities.SelectedItem as ActivityModel).MoreInfo))
                    {
                        ui_textblockActivityMoreInfo.Visibility = Visibility.Visible;
                        // RelativeOrAbsolute lets MoreInfo hold either a full URI or a relative
                        // one.
                        ui_hyperlinkActivityMoreInfo.NavigateUri = new Uri((ui_treeviewActivities.SelectedItem as ActivityModel).MoreInfo, UriKind.RelativeOrAbsolute);
                    }
                    else
                    {
                        ui_textblockActivityMoreInfo.Visibility = Visibility.Collapsed;
                    }
                    ui_textblockActivityVendorVersion.Text = (ui_treeviewActivities.SelectedItem as ActivityModel).VendorVersion;
                }
            }
            else
            {
                ui_stackpanelActivityInfo.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Every text change starts a new BackgroundWorker and turns the progress ring on;
        /// ActivityToolbox_DoWork turns it off when done.
        /// </summary>
        private void ui_textboxSearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            progressRing.IsActive = true;
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += ActivityToolbox_DoWork;
            backgroundWorker.RunWorkerAsync();
            e.Handled = true;
        }

        /// <summary>
        /// Runs on a worker thread, so the search text is read on the dispatcher. Wait blocks this
        /// worker until that read has run, so the filter is never the empty default.
        /// </summary>
        private void ActivityToolbox_DoWork(object sender, DoWorkEventArgs e)
        {
            Repository r = App.repository;
            string filterText = "";
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                filterText = ui_textboxSearchBox.Text;
            })).Wait();
            // Calls the repository's tree loader with the typed filter.
            r.LoadedActivityModelTree(filterText);
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
            {
                progressRing.IsActive = false;
            }));
        }

        /// <summary>
        /// The double-click event also reaches the ancestor tree items, which are not selected, so
        /// the IsSelected check lets only the clicked item act. Any exception shows the same
        /// message, including a sender that is not a TreeViewItem or a selected tab that is not a
        /// GridWorkingArea.
        /// </summary>
        private void ui_customControlActivitiesToolbox_MouseDoubleClick(object sender_, MouseButtonEventArgs mouseEvtArgs)
        {
            try
            {
                TreeViewItem ItemSelected = sender_ as TreeViewItem;
                if (!ItemSelected.IsSelected) // If it isn't selected then stop
                    return;
                if (this.ui_treeviewActivities.SelectedItem is ActivityModel)
                {
                    ActivityModel ItemData = this.ui_treeviewActivities.SelectedItem as ActivityModel;
                    Point position = mouseEvtArgs.GetPosition((UIElement)sender_);
                    HitTestResult hitTestResult = VisualTreeHelper.HitTest(ui_treeviewActivities, position);
                    // Adds the activity to the workflow runtime of the selected designer tab.
                    if (hitTestResult != null && hitTestResult.VisualHit is FrameworkElement)
                        WpfHelpers.AddSelectedActivityToDesigner(((GridWorkingArea)MainWindow.ui_tabcontrolWorkflows.SelectedItem).workflowRuntime, ItemData);
                }
                mouseEvtArgs.Handled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot add a Flowchart or State Machine activity in the default Sequence. Please drag and drop the activity to the Workflow Designer.");
            }
        }

        /// <summary>
        /// Opens the link through the shell and marks the event handled.
        /// </summary>
        private void ui_hyperlinkActivityMoreInfo_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.ToString()));
            e.Handled = true;
        }

        /// <summary>
        /// F1 on a selected activity opens its MoreInfo target through the shell; groups, and
        /// activities with blank MoreInfo, do nothing.
        /// </summary>
        private void ui_treeviewActivities_KeyDown(object sender, KeyEventArgs e)
        {
            if (ui_treeviewActivities.SelectedItem is ActivityModel)
            {
                if (e.Key == Key.F1 && !string.IsNullOrWhiteSpace((ui_treeviewActivities.SelectedItem as ActivityModel).MoreInfo))
                {
                    Process.Start((ui_treeviewActivities.SelectedItem as ActivityModel).MoreInfo);
                }
            }
        }

        /// <summary>
        /// Example: a group whose nested groups hold three activities gives "3 activities", one
        /// gives "1 activity", and none gives an empty string.
        /// </summary>
        private string GetAllActivitiesCountDescription(object parent)
        {
            int count = 0;
            GetActivitiesCountRecursively(parent, ref count);
            if (count > 1)
            {
                return count.ToString() + " activities";
            }
            else if (count == 1)
            {
                return count.ToString() + " activity";
            }

            return "";
        }

        /// <summary>
        /// Walks groups depth-first through Children and adds one for each ActivityModel; other
        /// objects add nothing.
        /// </summary>
        private void GetActivitiesCountRecursively(object parent, ref int count)
        {
            if (parent is GroupModel)
            {
                foreach (var activityModel in (parent as GroupModel).Children)
                {
                    GetActivitiesCountRecursively(activityModel, ref count);
                }
            }
            else if (parent is ActivityModel)
            {
                ++count;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
        }

        /// <summary>
        /// CSV counterpart of the HTML handler, with the same group-name check; the dialog offers
        /// CSV and all-files filters.
        /// </summary>
        private void ui_menuitemGenerateDocCsv_Click(object sender, RoutedEventArgs e)
        {
            if (App.repository.LoadedActivityModelTree().Where(x => (x as GroupModel).Name.Contains("Flowster Solutions")).FirstOrDefault() == null)
            {
                System.Windows.Forms.MessageBox.Show("The documentation is generated only for Flowster Solutions activities.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            System.Windows.Forms.SaveFileDialog diag = new System.Windows.Forms.SaveFileDialog();
            diag.Title = "Generate CSV documentation for activities";
            diag.FileName = "ActivityLibrary";
            diag.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            if (diag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                documentationActivity = diag.FileName;
                Thread thread = new Thread(runThreadCsv);
                thread.Start();
                MainWindow.IsLoading = true;
            }
        }
    }
}
