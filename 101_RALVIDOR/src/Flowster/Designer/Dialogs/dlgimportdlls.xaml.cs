/*
 * Shows the assemblies registered in the global assembly cache so the user can pick some, filter
 * them by name and hand the picks back to the caller. The constructor sets IsLoading and starts a
 * BackgroundWorker, which queues the list building and the localized captions onto the UI
 * dispatcher, waits for them and then clears IsLoading. Key-ups in the filter box arm a timer
 * whose tick reapplies the view filter. Add stores the selected items and closes with DialogResult
 * true, after which GetAssemblies returns them; Cancel closes with false.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using MahApps.Metro.Controls;
using System;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using static RALVIDOR.Flowster.Designer.Classes.Fusion;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgImportDLLs.xaml
    /// </summary>
    public partial class dlgImportDLLs : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Debounce timer for the filter box; null when no search is pending, and disposed and
        /// reset to null by its own tick.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        // Store assemblies selected by user here

        private List<AssemblyName> selectedAssemblies;

        WorkflowDesigner workflowDesigner;
        public dlgImportDLLs(WorkflowDesigner workflowDesigner)
        {
            this.workflowDesigner = workflowDesigner;
            InitializeComponent();
            // Bindings resolve against the dialog's own properties, such as IsLoading.
            DataContext = this;
            IsLoading = true;
            var bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;
            bw.RunWorkerAsync();
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The delegate touches controls, so it runs on the UI thread; the worker thread
                // only waits for it to finish.
                this.invokeDispatcher(new Action(() =>
                {
                    RefreshAssembliesList(workflowDesigner);
                    this.Title = LMC.Phrase["import_dependencies"];
                    lblSearch.Content = LMC.Phrase["search"];
                    btn_Refresh.Content = LMC.Phrase["refresh"];
                    btn_Add.Content = LMC.Phrase["add"];
                    btn_Cancel.Content = LMC.Phrase["cancel"];
                    fullNameCol.Header = LMC.Phrase["fullname"];
                }));
            }
            catch { }
            // Reached even when the work threw, because the catch above ignores every exception;
            // this set happens on the worker thread.
            IsLoading = false;
        }
        void invokeDispatcher(Delegate a)
        {
            // ApplicationIdle queues the delegate behind pending input and rendering, and Wait
            // blocks the calling thread until the delegate has run.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, a).Wait();
        }
        /// <summary>
        /// Find all assemblies exist in GAC. Using its underlying unmanged API.
        /// Because core Assembly API doesn't have it either for previous or later version
        /// </summary>
        private void RefreshAssembliesList(WorkflowDesigner workflowDesigner)
        {
            try
            {
                List<string> inAssemblyName = new List<string>();
                IAssemblyEnum assemblyEnum;
                IAssemblyName nextAssemblyName;
                int iRet;


                iRet = Fusion.CreateAssemblyEnum(out assemblyEnum, IntPtr.Zero, null, ASM_CACHE_FLAGS.ASM_CACHE_GAC, IntPtr.Zero);
                // A nonzero return from GetNextAssembly means there are no more entries, which
                // ends the loop.
                while (assemblyEnum.GetNextAssembly(IntPtr.Zero, out nextAssemblyName, 0) == 0)
                {
                    uint iSize = 0;
                    // First call passes no buffer and only reports the needed length in iSize; the
                    // second call fills a builder of that capacity.
                    nextAssemblyName.GetDisplayName(null, ref iSize, 0);
                    StringBuilder stringBuilder = new StringBuilder((int)iSize);
                    nextAssemblyName.GetDisplayName(stringBuilder, ref iSize, 0);

                    inAssemblyName.Add(stringBuilder.ToString());
                }
                // Drops exact duplicate display names, parses each name into an AssemblyName and
                // excludes satellite assemblies whose simple name ends in ".resources" in any
                // case.
                List<AssemblyName> asslist = inAssemblyName.Distinct().Select(n => new AssemblyName(n)).Where(a => !a.Name.EndsWith(".resources", StringComparison.InvariantCultureIgnoreCase)).ToList();
                // A new ItemsSource gets a new default view, so a filter set on the old view no
                // longer applies.
                AssembliesTree.ItemsSource = asslist;

            }
            catch { }
        }

        private void txt_Filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            ICollectionView collectionView;
            collectionView = CollectionViewSource.GetDefaultView(this.AssembliesTree.ItemsSource);
            // Clearing the filter and then setting it again makes the view re-evaluate every item
            // against the current text.
            collectionView.Filter = null;
            collectionView.Filter = FilterAssemblies;
        }
        private bool FilterAssemblies(Object obj)
        {
            AssemblyName userObj = (obj as AssemblyName);
            string searchText = txt_Filter.Text;
            // Empty or whitespace-only text shows every assembly.
            if (searchText.Trim().Length == 0)
            {
                return true;
            }
            // Case-insensitive substring match on the simple name only, so "xml" matches
            // System.Xml but text from the version or culture matches nothing.
            if (userObj.Name.ToLower().Contains(searchText.ToLower()))
            {
                return true;
            }
            return false;
        }

        private void txt_Filter_KeyUp(object sender, KeyEventArgs e)
        {
            // Each key-up while a search is pending extends the wait once: 500 becomes 1250, and
            // since 1250 is not below 750, later keys leave it unchanged.
            if (this.timer != null)
            {
                if (this.timer.Interval < 750)
                {
                    this.timer.Interval += 750;
                }
                return;
            }
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Tick += new EventHandler(this.SearchTextBoxTimer_Tick);
            this.timer.Interval = 500;
            this.timer.Start();
        }

        private void SearchTextBoxTimer_Tick(object sender, EventArgs e)
        {
            // Both arguments are null; the handler reads neither of them.
            txt_Filter_TextChanged(null, null);
            this.timer.Stop();
            this.timer.Dispose();
            // With the timer gone, the next key-up starts a fresh 500 ms wait.
            this.timer = null;
        }

        private void btn_Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Runs synchronously on the UI thread; the Clear that follows raises TextChanged,
            // which applies an empty filter to the new view.
            RefreshAssembliesList(workflowDesigner);
            txt_Filter.Clear();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            // Takes every item selected at the moment of the click.
            selectedAssemblies = AssembliesTree.SelectedItems.Cast<AssemblyName>().ToList();
            this.DialogResult = true;
            Close();
        }

        // Return a list of selected assemblies to main dialog which implement this type feature
        internal List<AssemblyName> GetAssemblies()
        {
            return this.selectedAssemblies;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps an unsubscribe between the null check and the call from leaving
            // a null handler.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _IsLoading = false;
        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                _IsLoading = value;
                // Raised on every assignment, even when the value does not change.
                OnPropertyChanged("IsLoading");
            }
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
        }
    }
}
