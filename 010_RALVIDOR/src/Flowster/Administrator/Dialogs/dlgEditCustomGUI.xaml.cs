/*
 * Hosts an embedded web page that edits custom parameter layouts, one layout per workflow
 * parameter group. The page reports actions by navigating to URLs containing "action=save" or
 * "action=close", which the Navigating handler intercepts. On save, the page's layout script
 * output is stored in groupGUI under the selected group, and the start-task width text is checked.
 * On close, all stored layouts are joined into GUIContent and the dialog returns true. Changing
 * the group combo rebuilds the page for that group's parameters, from its saved layout when one
 * exists.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Navigation;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditCustomGUI.xaml
    /// </summary>
    public partial class dlgEditCustomGUI : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// After a save, this holds the current group's layout with dummy nodes removed; after
        /// close, it holds every group's layout wrapped in group elements, which GUIContent returns
        /// to the caller.
        /// </summary>
        private string _guiContent;
        /// <summary>
        /// Raw layout text from the page script, kept before dummy nodes are removed.
        /// </summary>
        private string _browserContent;
        public List<WorkflowParameter_DTO> wf_parameters = new List<WorkflowParameter_DTO>();
        public List<WorkflowParameterGroup> wf_param_groups = new List<WorkflowParameterGroup>();
        /// <summary>
        /// Saved layouts keyed by parameter group ID, with -1 for parameters without a group; the
        /// save handler and the combo handler both map that case to -1, so they share the same
        /// entry.
        /// </summary>
        public Dictionary<int, string> groupGUI = new Dictionary<int, string>();

        /// <summary>
        /// null selects parameters whose group ID is null, which the combo handler uses for the
        /// group with ID -1.
        /// </summary>
        public int? selectedGroup = null;
        /// <summary>
        /// Stays false until the first SelectionChanged call, which only sets it and loads nothing.
        /// </summary>
        private bool setIndex = false;

        public string StartTaskWidth = "";

        public delegate void ComboGroupHandler(int groupId);

        /// <summary>
        /// Both browser handlers are attached here, before Window_Loaded starts the first
        /// navigation, so no save or close URL is missed.
        /// </summary>
        public dlgEditCustomGUI(string startTaskWidth = "")
        {
            InitializeComponent();
            StartTaskWidth = startTaskWidth;
            webBrowserCustomGUI.Navigating += new NavigatingCancelEventHandler(WebBrowserCustomGUI_Navigating);
            webBrowserCustomGUI.LoadCompleted += new LoadCompletedEventHandler(WebBrowserCustomGUI_Navigated);
            txtStartTask.Text = StartTaskWidth;
            lblStartTaskWIdth.Content = LMC.Word["start_task_width", Classes.LMC.TranslateTypes.UpperFirstLetters] + "(%)";
            TranslateDialog();

        }

        /// <summary>
        /// Attached to LoadCompleted. The Navigating handler never sets e.Cancel, so a save URL
        /// still loads and reaches this handler, which checks the width again and then redraws the
        /// page.
        /// </summary>
        private void WebBrowserCustomGUI_Navigated(object sender, NavigationEventArgs e)
        {
            if (e.Uri.AbsoluteUri.Contains("action=save"))
            {
                StartTaskWidth = txtStartTask.Text;
                int startWidth = 80;
                try
                {
                    startWidth = Convert.ToInt32(StartTaskWidth);
                    // Accepts 40 to 100 inclusive: "39" or "101" shows the error and resets the
                    // box to "80". Empty or non-numeric text makes Convert.ToInt32 throw and goes
                    // to the catch instead.
                    if (startWidth > 100 || startWidth < 40)
                    {
                        MessageBox.Show(LMC.Phrase["Please enter a valid number between 40 and 100"], LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                        txtStartTask.Text = "80";
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(LMC.Phrase["Please enter a valid number"], LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    txtStartTask.Text = "80";
                    return;
                }
                // Regenerates the page from the just-saved layout, passing every workflow
                // parameter, and Refresh reloads it.
                Classes.CustomGUIHelper.RebuildContentGUI(_guiContent, wf_parameters);
                webBrowserCustomGUI.Refresh();
            }
        }

        public string GUIContent
        {
            get
            {
                return _guiContent;
            }
        }

        private void WebBrowserCustomGUI_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (e.Uri.AbsoluteUri.Contains("action=save"))
            {
                // Calls the page's downloadLayoutSrc script function, which must exist in the
                // loaded page, and casts its result to a string.
                var content = (string)((WebBrowser)sender).InvokeScript("downloadLayoutSrc");
                _guiContent = CustomGUIHelper.RemoveDummyNode(content, wf_parameters);
                _browserContent = content;

                // Maps "no group" to key -1, the same key the combo handler uses for group ID -1.
                int groupId = selectedGroup == null ? -1 : (int)selectedGroup;
                if (!groupGUI.ContainsKey(groupId))
                {
                    groupGUI.Add(groupId, _guiContent);
                }
                else
                {
                    groupGUI[groupId] = _guiContent;
                }
                // The layout is already stored at this point, so an invalid width only blocks the
                // confirmation message, not the save.
                StartTaskWidth = txtStartTask.Text;
                int startWidth = 80;
                try
                {
                    startWidth = Convert.ToInt32(StartTaskWidth);
                    if(startWidth > 100 || startWidth < 40)
                    {
                        MessageBox.Show(LMC.Phrase["Please enter a valid number between 40 and 100"], LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                        txtStartTask.Text = "80";
                        return;
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(LMC.Phrase["Please enter a valid number"], LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    txtStartTask.Text = "80";
                    return;
                }
                MessageBox.Show(LMC.Phrase["Parameters configuration changed"], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (e.Uri.AbsoluteUri.Contains("action=close"))
            {
                // Wraps each stored layout in a group element, for example keys -1 and 3 give
                // <group id="-1">…</group><group id="3">…</group>.
                string content = "";
                foreach(var kvp in groupGUI)
                {
                    content += "<group id=\"" + kvp.Key + "\">";
                    content += kvp.Value;
                    content += "</group>";
                }

                _guiContent = content;
                // Setting DialogResult closes the modal dialog, and the caller then reads
                // GUIContent.
                DialogResult = true;
            }

        }

        public void TranslateDialog()
        {
            this.editCustomTitle.Title = LMC.Word["edit_custom_gui", Classes.LMC.TranslateTypes.UpperFirstLetters];
            pGroupsLabel.Content = LMC.Word["parameters_group", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }
        /// <summary>
        /// Reaches the private COM browser object of the WPF WebBrowser through reflection and sets
        /// its Silent property, which suppresses script error dialogs when hide is true.
        /// </summary>
        public void HideScriptErrors(WebBrowser wb, bool hide)
        {
            var fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fiComWebBrowser == null)
                return;
            var objComWebBrowser = fiComWebBrowser.GetValue(wb);
            if (objComWebBrowser == null)
            {
                // The COM object does not exist until the control is loaded, so the call is
                // retried from the Loaded event.
                wb.Loaded += (o, s) => HideScriptErrors(wb, hide); //In case we are to early
                return;
            }
            objComWebBrowser.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, objComWebBrowser, new object[] { hide });
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);
            TranslateDialog();
            bool checkIndex = false;
            // Fills the combo with group names in list order; comboGroups_SelectionChanged later
            // maps the selected name back to its group.
            foreach(var wfg in wf_param_groups)
            {
                ComboBoxItem item = new ComboBoxItem();
                if (!checkIndex)
                {
                    item.IsSelected = true;
                    checkIndex = true;
                }
                item.Content = wfg.Name;
                item.Tag = wfg.ID;
                comboGroups.Items.Add(wfg.Name);
            }

            // Builds a local file URI from the helper's page path.
            Uri uri = new System.Uri(@"file:///" + CustomGUIHelper.CustomGUIPath);
            // Reapplies the Silent setting after every navigation, so reloaded pages also suppress
            // script errors.
            webBrowserCustomGUI.Navigated += delegate (object a, NavigationEventArgs b) {
                HideScriptErrors(this.webBrowserCustomGUI, true);
            };

            webBrowserCustomGUI.Navigate(uri);

            // When groups exist, this fires SelectionChanged while setIndex is still false, so
            // that first call only sets the flag.
            comboGroups.SelectedIndex = 0;
        }

        private void browser_Navigated(object sender, NavigationEventArgs e)
        {

        }

        /// <summary>
        /// Opens the link with the shell's default handler, and Handled stops the dialog itself
        /// from navigating.
        /// </summary>
        void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void comboGroups_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (setIndex)
            {
                var item = (ComboBox)sender;
                var val = item.SelectedValue;

                // Matches the group by its displayed name; if two groups share a name, the first
                // one wins.
                var group = wf_param_groups.FirstOrDefault(a => a.Name == (string)val);

                if (group != null)
                {
                    if (group.ID == -1)
                    {
                        selectedGroup = null;
                    }
                    else
                    {
                        selectedGroup = group.ID;
                    }

                    var parameters = wf_parameters.Where(a => a.ID_WF_Parameter_Group == selectedGroup);
                    // A group with no saved layout gets a freshly built page, and one with a saved
                    // layout is rebuilt from it. Both use only that group's parameters.
                    if (!groupGUI.ContainsKey(group.ID))
                    {
                        Classes.CustomGUIHelper.BuildParametersGUI(parameters.ToList());
                    }
                    else
                    {
                        Classes.CustomGUIHelper.RebuildContentGUI(groupGUI[group.ID], parameters.ToList());
                    }
                    webBrowserCustomGUI.Refresh();
                }
            }
            setIndex = true;
        }
    }
}
