/*
 * Edits a script in an AvalonEdit editor with syntax highlighting loaded from an embedded .xshd
 * resource chosen by LanguageName. The caller fills EditorContent, variables, dependencies and
 * LanguageName before the window loads. The user can insert global variables as %#name#% or
 * dependency values as %value% at the caret. Run Script copies the text into EditorContent and
 * raises RunScript, whose handler shows results through CallComboTestControl, CallTextTestControl
 * or CallGridControl. Save copies the text and closes the dialog with DialogResult true.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgExternalEditor.xaml
    /// </summary>
    public partial class dlgExternalEditor : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Kind of result the script yields. It is passed unchanged to RunScript handlers together
        /// with the language.
        /// </summary>
        public enum Results
        {
            Single,
            Multiple,
            Grid,
            ADUS,
            Preselection
        }

        /// <summary>
        /// Initial script text on input; holds the edited text after Save or Run Script.
        /// </summary>
        public string EditorContent;
        /// <summary>
        /// Global variables shown in the first tab, also used as the source for the name filter.
        /// </summary>
        public List<CVariable> variables;
        /// <summary>
        /// Dependency values shown in the second tab; null leaves that list unbound.
        /// </summary>
        public List<DependencyValue> dependencies;
        public string WindowTitle;
        public Results ResultType;
        /// <summary>
        /// Must match the name of an embedded Resources/Editor .xshd file, for example "SQL" for
        /// SQL.xshd.
        /// </summary>
        public string LanguageName;

        public event TestScriptHandler RunScript;

        /// <summary>
        /// Handlers get the language, the result type, the dependency list view with its test
        /// values, and this dialog so they can call the Call*Control methods.
        /// </summary>
        public delegate void TestScriptHandler(string langType, Results type, ListView depList, dlgExternalEditor dlg);

        /// <summary>
        /// Write-only: shows the text result box and fills it.
        /// </summary>
        public string EditTextContent
        {
            set
            {
                this.txtResult.Visibility = Visibility.Visible;
                this.txtResult.Text = value;
            }
        }

        /// <summary>
        /// Rebuilds the result grid from the given grid: its columns are copied, and its item
        /// objects are added directly to the new grid.
        /// </summary>
        public DataGrid EditGridContent
        {
            set
            {
                this.txtGrid.Visibility = Visibility.Visible;
                this.txtGrid.Columns.Clear();
                this.txtGrid.Items.Clear();
                foreach (DataGridColumn datagridcol in value.Columns)
                {
                    DataGridTextColumn col = new DataGridTextColumn() { Header = datagridcol.Header };

                    // Binds each new text column to a property named by the header, for example a
                    // header "Name" binds to item.Name.
                    col.Binding = new System.Windows.Data.Binding((string)datagridcol.Header);
                    this.txtGrid.Columns.Add(col);
                }
                foreach (var item in value.Items)
                {
                    this.txtGrid.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Shows the combo result and binds the list directly as its items.
        /// </summary>
        public List<string> EditComboContent
        {
            set
            {
                this.comboResult.Visibility = Visibility.Visible;
                this.comboResult.ItemsSource = value;
            }
        }

        /// <summary>
        /// Loads highlighting rules from the embedded resource for the given language and applies
        /// them to the editor.
        /// </summary>
        public void SetLanguage(TextEditor editor, string language)
        {
            Assembly assm = Assembly.GetExecutingAssembly();
            string resourceName = "RALVIDOR.Flowster.Administrator.Resources.Editor." + language + ".xshd";
            // An unknown language gives a null stream, which the StreamReader constructor rejects.
            using (Stream s = assm.GetManifestResourceStream(resourceName))
            using (StreamReader r = new StreamReader(s))
            {

                XmlTextReader tr = new XmlTextReader(r);
                editor.SyntaxHighlighting = HighlightingLoader.Load(tr, HighlightingManager.Instance);
                tr.Close();

            }
        }

        public dlgExternalEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the caller-set fields into the controls, so they must be assigned before the
        /// window is shown.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (dependencies != null)
            {
                this.lbx_DepList.ItemsSource = dependencies;
            }
            if (variables != null)
            {
                this.lbx_GVList.ItemsSource = variables;
            }
            this.editorQuery.Text = EditorContent;
            this.editorQuery.ShowLineNumbers = true;
            SetLanguage(editorQuery, LanguageName);
            Classes.AdministratorThemeManager.ApplyTheme(this);
            this.Title = WindowTitle;
            this.gridData.SizeChanged += GridData_SizeChanged;

            this.Title = LMC.Phrase["External Editor"];
            this.tabItemGV.Header = LMC.Phrase["Global Variables"];
            this.tabItemDependencies.Header = LMC.Phrase["Parameter Dependencies"];
            this.gridDep.Header = LMC.Phrase["Dependency"];
            this.gridVal.Header = LMC.Phrase["Test Value"];
            this.insertGVBtn.Content = LMC.Phrase["INSERT GLOBAL VARIABLE"];
            this.insertDepBtn.Content = LMC.Phrase["INSERT DEPENDENCY"];
            this.saveEditor.Content = LMC.Phrase["Save"];
            this.testScript.Content = LMC.Phrase["Run Script"];
        }

        private void GridData_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void rb_propView_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void toggle_paramsView_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void toggle_paramsView_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void lbx_DepList_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Tab 0 lists global variables and the other tab lists dependencies, so only the matching
        /// insert button is shown.
        /// </summary>
        private void tabControlVariables_selectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControlVariables.SelectedIndex == 0)
            {
                insertGVBtn.Visibility = Visibility.Visible;
                insertDepBtn.Visibility = Visibility.Collapsed;
            }
            else
            {
                insertDepBtn.Visibility = Visibility.Visible;
                insertGVBtn.Visibility = Visibility.Collapsed;
            }
        }

        private void lbx_GVList_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        private void txtFilterGV_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void txtFilterGV_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        private void txtFilterGV_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Splits the text at the caret and inserts the value between percent signs. For example,
        /// "SELECT x" with the caret before x and value Country gives "SELECT %Country%x". Any
        /// selected text is kept, not replaced.
        /// </summary>
        private void dependency_Click(object sender, RoutedEventArgs e)
        {
            if (lbx_DepList.SelectedIndex >= 0 && lbx_DepList.SelectedItem is DependencyValue)
            {
                string t1 = editorQuery.Text.Substring(0, editorQuery.SelectionStart);
                string t2 = editorQuery.Text.Substring(editorQuery.SelectionStart, editorQuery.Text.Length - editorQuery.SelectionStart);

                DependencyValue depVal = (lbx_DepList.SelectedItem as DependencyValue);

                editorQuery.Text = t1 + "%" + depVal.Value + "%" + t2;
            }
        }

        /// <summary>
        /// Works like dependency_Click but wraps the variable name as %#name#%, so "a|b" with
        /// Amount gives "a%#Amount#%b".
        /// </summary>
        private void insertGV(object sender, RoutedEventArgs e)
        {
            if (lbx_GVList.SelectedIndex >= 0 && lbx_GVList.SelectedItem is CVariable)
            {
                string t1 = editorQuery.Text.Substring(0, editorQuery.SelectionStart);
                string t2 = editorQuery.Text.Substring(editorQuery.SelectionStart, editorQuery.Text.Length - editorQuery.SelectionStart);

                CVariable cVar = (lbx_GVList.SelectedItem as CVariable);

                editorQuery.Text = t1 + "%#" + cVar.Name.ToString() + "#%" + t2;
            }
        }

        /// <summary>
        /// Saves the text to EditorContent before closing, so the caller can read it.
        /// </summary>
        private void saveEditor_Click(object sender, RoutedEventArgs e)
        {
            this.EditorContent = editorQuery.Text;
            DialogResult = true;
        }

        /// <summary>
        /// Case-insensitive substring filter; empty text matches every variable, since Contains("")
        /// is true.
        /// </summary>
        private void txtFilterGV_TextChanged(object sender, TextChangedEventArgs e)
        {
            var filterTXT = txtFilterGV.Text.ToLower();
            this.lbx_GVList.ItemsSource = this.variables.Where(a => a.Name.ToLower().Contains(filterTXT));
        }

        private void testScriptClick(object sender, RoutedEventArgs e)
        {
            // Without a subscriber the button does nothing. Otherwise EditorContent is updated
            // first, so the handler sees the current script.
            if (RunScript != null)
            {
                this.EditorContent = editorQuery.Text;
                RunScript(LanguageName, ResultType, this.lbx_DepList, this);
            }

        }

        /// <summary>
        /// Copies the list view's items into a new string list for the combo; each item is cast to
        /// string, so each must be one.
        /// </summary>
        public void CallComboTestControl(ListView lv)
        {
            ItemCollection temp = lv.Items;
            List<string> stringList = new List<string>();
            foreach (string item in temp)
            {
                stringList.Add(item);
            }
            this.EditComboContent = stringList;
        }
        public void CallTextTestControl(TextBox txtBox)
        {
            var temp = txtBox.Text;
            this.EditTextContent = temp;
        }

        public void CallGridControl(DataGrid grid)
        {
            this.EditGridContent = grid;
        }

        /// <summary>
        /// Limits the editor row to the window height minus 200, for example 700 gives 500; any
        /// exception from the setter is ignored and the previous limit stays.
        /// </summary>
        private void windowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                rowValueEditor.MaxHeight = (e.NewSize.Height - 200);
            }
            catch
            {

            }
        }
    }
}
