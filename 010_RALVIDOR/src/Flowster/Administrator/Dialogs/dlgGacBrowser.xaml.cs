/*
 * Lists the DLLs found under the Windows assembly folder as AssemblyModel rows, sortable by
 * clicking column headers. Loaded binds the list to an ObservableCollection and calls refreshGAC,
 * which starts two threads: one scans the files in parallel, and each readGacItem adds its row
 * through the dispatcher of the UI thread captured in the constructor; the other watches the row
 * count and hides the loading indicator once it stops growing. Closing the window aborts the
 * monitor thread.
 */
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgGacBrowser.xaml
    /// </summary>
    public partial class dlgGacBrowser : MetroWindow
    {
        /// <summary>
        /// Wraps anonymous methods for Dispatcher.Invoke, which needs a delegate type.
        /// </summary>
        private delegate void MethodInvoker();

        /// <summary>
        /// Captured in the constructor so worker threads can find its dispatcher; the bound
        /// collection must only be changed on that thread.
        /// </summary>
        private Thread _uiThread;
        private ObservableCollection<AssemblyModel> _gacAssembliesSource = new ObservableCollection<AssemblyModel>();

        /// <summary>
        /// Together with _lastDirection, remembers the last sort so a second click on the same
        /// header reverses it.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        public dlgGacBrowser()
        {
            try
            {
                InitializeComponent();

                _uiThread = Thread.CurrentThread;
                btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
                colVersion.Header = LMC.Word["version", LMC.TranslateTypes.UpperFirstLetters];
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "dlgGacBrowser.ctor()");
            }
        }

        #region Events

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);

            try
            {
                uiLvwAssemblies.ItemsSource = _gacAssembliesSource;

                refreshGAC();
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "dlgGacBrowser.Window_Loaded()");
            }
        }

        private void ui_listviewAssembliesHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);

            // Ignore clicks on the scroller bar header padding, because they will be null
            if (column != null && column.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // A new column always starts ascending; clicking the same column again toggles,
                // for example ascending then descending then ascending.
                if (column != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }

                //get name of the property corresponding to the column that was clicked
                string sortBy = column.Column.Header as string;

                Sort(sortBy, direction);

                if (direction == ListSortDirection.Ascending)
                {
                    column.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    column.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                // Removes the arrow from the previously sorted column so only one header shows an
                // arrow.
                if (_lastHeaderClicked != null && _lastHeaderClicked != column)
                {
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                _lastHeaderClicked = column;
                _lastDirection = direction;
            }
        }
         
        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            TerminateThreads();
        }
        #endregion

        /// <summary>
        /// Works on the default view of the items source; clearing first leaves a single sort key.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(uiLvwAssemblies.ItemsSource);

            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        public void refreshGAC()
        {
            // Cleared on the calling thread before the workers start, so no stale rows mix with
            // the new scan.
            _gacAssembliesSource.Clear();

            _loaderAnimationHideThread = new Thread(uiListviewAssembliesCountMonitor);
            _loaderAnimationHideThread.Start();

            Thread thr2 = new Thread(getGACInfo);
            thr2.Start();
        }

        public void getGACInfo()
        {
            // Searches %SystemRoot%\assembly and all its subfolders, skipping any path containing
            // "NativeImages"; because files are read in parallel, rows arrive in no fixed order.
            Parallel.ForEach(Directory.GetFiles(Environment.GetEnvironmentVariable("SystemRoot") + @"\assembly\", "*.dll", SearchOption.AllDirectories), currentFile =>
            {
                if (!currentFile.Contains("NativeImages"))
                {
                    readGacItem(currentFile);

                }
            });
        }

        Thread _loaderAnimationHideThread = null;
        /// <summary>
        /// Counting starts only after the first row arrives; any change in the count resets the
        /// counter, and after 100 consecutive unchanged checks, each followed by a 2 ms sleep, the
        /// loading indicator is hidden on the UI thread.
        /// </summary>
        private void uiListviewAssembliesCountMonitor()
        {
            int i = 0;
            int count = 0;

            while (i < 100)
            {
                if (_gacAssembliesSource.Count != 0)
                {
                    if (_gacAssembliesSource.Count == count)
                    {
                        i++;
                        Thread.Sleep(2);
                    }
                    else
                    {
                        count = _gacAssembliesSource.Count;

                        i = 0;
                    }
                }
            }

            System.Windows.Threading.Dispatcher.FromThread(_uiThread).Invoke(new MethodInvoker(delegate
            {
                ui_loading.IsActive = false;
            }));
        }

        public void readGacItem(String file)
        {
            try
            {
                // GetAssemblyName throws for files that are not managed assemblies; the empty
                // catch skips those files. Entries whose version string equals "-1" are skipped
                // too.
                if (!AssemblyName.GetAssemblyName(file).Version.ToString().Equals("-1"))
                {
                    AssemblyModel am = new AssemblyModel(AssemblyName.GetAssemblyName(file).FullName, file, true);
                    am.OriginalLocatin = file;

                    // Invoke blocks the worker until the UI thread has added the row, so the count
                    // the monitor reads grows one row at a time.
                    System.Windows.Threading.Dispatcher.FromThread(_uiThread).Invoke(new MethodInvoker(delegate
                    {
                        _gacAssembliesSource.Add(am);
                    }));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the count-monitor thread is aborted when the window closes.
        /// </summary>
        private void TerminateThreads()
        {
            _loaderAnimationHideThread.Abort();
        }
    }
}
