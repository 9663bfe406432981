/*
 * Lets the user pick which activity DLLs load into the designer's toolbox, and saves the unchecked
 * ones to a file. The constructor builds one LibraryModel per DLL found in the standard activities
 * folder and, if it exists, the custom activities folder. Each model starts unchecked only if its
 * file name appears in App.UncheckedActivityLibraries. A repository tree loads in the background
 * for the tree view. Checking or unchecking a group node in that tree cascades to its subgroups
 * and to the libraries behind its activities. Apply writes the unchecked names and refreshes the
 * toolbox.
 */
namespace RALVIDOR.Flowster.Designer.Dialogs
{
    using RALVIDOR.Flowster.Designer.Models;
    using MahApps.Metro.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ActivityLibraries.xaml
    /// </summary>
    public partial class ActivityLibraries : MetroWindow, INotifyPropertyChanged
    {
        #region PropertyChanged eventhandler

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        private Classes.Repository repository;
        /// <summary>
        /// Bound list of per-DLL check states; replacing the list raises PropertyChanged, but
        /// toggling an item's IsChecked does not go through this setter.
        /// </summary>
        public List<LibraryModel> Libraries
        {
            get { return _Libraries; }
            set { _Libraries = value; OnPropertyChanged(nameof(Libraries)); }
        }

        /// <summary>
        /// Every DLL found when the dialog opened; Apply filters this set again, so only names that
        /// were present at construction are ever written.
        /// </summary>
        private IEnumerable<FileInfo> AllFiles { get; set; }

        private List<LibraryModel> _Libraries = new List<LibraryModel>();

        public ActivityLibraries()
        {
            #region LibraryOperations
            {
                var unwantedList = App.UncheckedActivityLibraries;
                var activities = Directory.GetFiles(App.ActivitiesPath, "*.dll")
                        .Select(x => new FileInfo(x));

                // Starts empty so the union below still works when the custom folder is missing.
                var custom = Array.Empty<FileInfo>();

                if (Directory.Exists(App.CustomActivitiesPath))
                {
                    custom = Directory.GetFiles(App.CustomActivitiesPath, "*.dll").Select(x => new FileInfo(x)).ToArray();
                }

                AllFiles = activities.Union(custom);

                // Comparison is by exact file name, so "Foo.dll" in the unchecked list does not
                // match "foo.dll".
                this.Libraries = AllFiles
                .Select(x => new LibraryModel { IsChecked = !unwantedList.Any(u => u == x.Name), Name = x.Name }).ToList();
            }
            #endregion
            this.InitializeComponent();

            this.apply_btn.Content = LMC.Phrase["apply"];
            this.Title = LMC.Phrase["Activity_Libraries"];

            //initialize activities library tree
            using (var loadActivityBW = new BackgroundWorker())
            {
                // Captured on the UI thread so that both the repository construction and the
                // ItemsSource assignment run on the dispatcher rather than on the worker thread.
                var uiContext = TaskScheduler.FromCurrentSynchronizationContext();
                loadActivityBW.DoWork += (a, b) =>
                {
                    Task.Factory.StartNew(() =>
                    {
                        this.repository = new Classes.Repository(true);
                    }, CancellationToken.None, TaskCreationOptions.None, uiContext)
                    .ContinueWith((_) => {
                        base.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
                        {
                            this.ui_treeviewActivities.ItemsSource = this.repository.ActivityModelTree;
                        }));
                    }, uiContext);
                };
                loadActivityBW.RunWorkerAsync();
            }

        }

        private void apply_btn_Click(object sender, RoutedEventArgs e)
        {
            // Deferred query; it reads the check states when the write below enumerates it.
            var newLines = this.Libraries.Where(x => !x.IsChecked).Select(x => x.Name);

            try
            {
                // Truncates the file first, so an Apply with every library checked leaves it
                // empty.
                File.WriteAllText(App.UncheckedLibrariesPath, "");

                // A name is written once for each DLL with that name, so a file present in both
                // folders appears twice.
                File.AppendAllLines(App.UncheckedLibrariesPath, this.AllFiles.Where(x => newLines.Contains(x.Name)).Select(x => x.Name));
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access errors show a localized message before the exception still propagates,
                // leaving the toolbox unrefreshed and the dialog open.
                MessageBox.Show(LMC.Phrase["access_denied_msg"], LMC.Phrase["access_denied"], MessageBoxButton.OK, MessageBoxImage.Error);
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Runs only after a successful write, so the toolbox reloads against the new list.
            CustomControls.ActivityToolbox.Refresh();
            this.DialogResult = true;
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.DesignerThemeManager.ApplyTheme(this);
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Only checkboxes bound to a GroupModel act here; activity-level checkboxes are
            // ignored.
            CheckBox cb = e.Source as CheckBox;
            if (cb == null) return;
            GroupModel gm = cb.DataContext as GroupModel;
            if (gm == null) return;

            CheckLibraries(gm, true);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = e.Source as CheckBox;
            if (cb == null) return;
            GroupModel gm = cb.DataContext as GroupModel;
            if (gm == null) return;

            CheckLibraries(gm, false);
        }

        private void CheckLibraries(GroupModel gm, bool checkedValue)
        {
            // Recursion sets IsChecked on every nested group, so a whole subtree follows its top
            // node.
            if (gm.Children.Any(x => x is GroupModel))
            {
                gm.Children.Where(x => x is GroupModel).ToList().ForEach(x =>
                {
                    ((GroupModel)x).IsChecked = checkedValue;
                    CheckLibraries((GroupModel)x, checkedValue);
                });
            }

            // Maps each activity to the module file name of its assembly, e.g. two activities from
            // A.dll and one from B.dll yield just "A.dll" and "B.dll" to toggle.
            Parallel.ForEach(gm.Children.Where(x => x is ActivityModel).Select(x => ((ActivityModel)x).Activity.Assembly.ManifestModule.Name).Distinct(), (x) =>
            {
                // Case-insensitive match here, unlike the exact match used when the list is built.
                var lib = this.Libraries.FirstOrDefault(lib_ => String.Compare(lib_.Name, x, true) == 0);
                if (lib != null)
                {
                    lib.IsChecked = checkedValue;
                }
            });



        }

    }
}
