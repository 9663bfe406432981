/*
 * Shows two timestamped versions of a workflow side by side, either as a property table or as two
 * rehosted workflow designers. The caller fills WFTimestamps, WfTimestamp and WfDisplayName before
 * the window loads. On load, the primary timestamp's fields are listed in the left grid. Picking
 * another timestamp in the combo builds a matching list for the right grid and clears the Changed
 * flag on rows whose values match. Switching to the designer view decrypts each version's XAML
 * source when it is encrypted, writes it to a temporary file and loads it into a CustomWfDesigner,
 * whose view and property inspector are placed into the window's borders; temporary files are
 * removed on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>
    ///     Interaction logic for dlgCompareWorkflow.xaml
    /// </summary>
    public partial class dlgCompareWorkflow : MetroWindow
    {

        #region Members

        /// <summary>
        /// Both services are supplied by the constructor; they fetch a timestamp's source and its
        /// parameters.
        /// </summary>
        readonly WfManagementService _wfManagementService;
        readonly ParametersService _parametersService;

        /// <summary>
        /// The primary version, which every other timestamp is compared against.
        /// </summary>
        private WorkflowTimestampDto _wfTimestamp;
        /// <summary>
        /// Must hold WfTimestamp as well as every timestamp offered in the combo, because GetProps
        /// and comboTimestampSelected look timestamps up only in this list.
        /// </summary>
        public List<WorkflowTimestampDto> WFTimestamps = new List<WorkflowTimestampDto>();
        public List<Models.WorkflowTimestampViewModel> WFTimestampViewModels { get; set; }

        private string _wfDisplayName;
        /// <summary>
        /// Set by LoadPrimaryWf so the left designer is built only once per window.
        /// </summary>
        bool isWfLoaded = false;
        /// <summary>
        /// desFlow hosts the primary version on the left; desFlow2 hosts the selected version on
        /// the right and is recreated on each reload.
        /// </summary>
        CustomWfDesigner desFlow;
        CustomWfDesigner desFlow2;
        /// <summary>
        /// Combo text that was last loaded into desFlow2, so rb_propDesigner_Checked can skip a
        /// reload when the selection is unchanged.
        /// </summary>
        private string prevTimestampSelected;

        #region Extensions

        public string WfDisplayName
        {
            get => _wfDisplayName;
            set => _wfDisplayName = value;
        }
        public WorkflowTimestampDto WfTimestamp
        {
            get => _wfTimestamp;
            set => _wfTimestamp = value;
        }

        #endregion

        #endregion

        #region Set/Get

        public dlgCompareWorkflow(WfManagementService wfManagementService, ParametersService parametersService)
        {
            _wfManagementService = wfManagementService;
            _parametersService = parametersService;
            InitializeComponent();
        }

        /// <summary>
        /// Index 0 of the combo is a prompt, so index 0 means nothing is selected. Every other item
        /// reads "timestamp » display name", newest first, and comboTimestampSelected recovers the
        /// timestamp by cutting at the last " » ".
        /// </summary>
        private async void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
            this.toggle_paramsView.OffLabel = Models.LMC.Phrase["Show_Properties_View"];
            this.toggle_paramsView.OnLabel = Models.LMC.Phrase["Hide_Properties_View"];

            var items = new List<string>();
            items.Add(Models.LMC.Phrase["Select_workflow_Timestamp"]);
            items.AddRange(WFTimestamps.OrderByDescending(a => a.Timestamp).Select(a => a.Timestamp + " » " + a.Parent.Parent.DisplayName).ToList());
            comboTimestamps.ItemsSource = items;
            lblWorkflow.Text = WfTimestamp.Timestamp + " » " + WfDisplayName;

            // The left grid's rows are later compared by position with the rows for the selected
            // timestamp.
            gridWorkflow1.ItemsSource = await GetProps(WfTimestamp.Id);
            rb_propView.IsChecked = true;
        }

        /// <summary>
        /// Builds one row per chosen public property of the timestamp DTO, found by reflection and
        /// sorted by name, then adds the two parameter rows at the end. Because every call uses the
        /// same type and the same ordering, row i refers to the same field in any two lists.
        /// </summary>
        private async Task<List<CompareWorkflow>> GetProps(int timestampId)
        {
            // Property names are matched against this list in lower case.
            string[] props = new string[] { "parent", "filename", "type", "description", "source", "isdefault", "comment", "isexclusivemode", "isreadonly", "icon", "isscheduledisabled", "isautostart" };
            var wfFound = WFTimestamps.FirstOrDefault(a => a.Id == timestampId);
            var parameters = await _parametersService.GetParametersFromDB(wfFound.Id, true, -1, false);
            // Each entry is formatted as name:"default" and the entries are sorted before joining,
            // so the same parameter set always gives the same string. For example, B with default
            // 2 and A with default 1 become A:"1",B:"2".
            var paramsNameList = "" + string.Join(",", parameters.Where(a => a.IsVirtual == false).Select(a => a.Name + ":\"" + a.DefaultValue + "\"").OrderBy(a => a).ToArray()) + "";
            var paramsVirtualNameList = "" + string.Join(",", parameters.Where(a => a.IsVirtual == true).Select(a => a.Name + ":\"" + a.DefaultValue + "\"").OrderBy(a => a).ToArray()) + "";

            if (wfFound != null)
            {
                // Values are trimmed and have newlines replaced by spaces so they fit on one grid
                // row. The icon and parent rows start empty and are filled in by the loop below.
                var wfsList = wfFound.GetType().GetProperties().Select(a => new CompareWorkflow() { Field = a.Name, Value = a.Name == null ? "" : a.Name.ToLower() == "icon" ? "" : a.Name.ToLower() == "parent" ? "" : a.GetValue(wfFound) != null ? a.GetValue(wfFound).ToString().Trim().Replace(Environment.NewLine, " ") : "", Changed = true }).Where(a => props.Contains(a.Field != null ? a.Field.ToLower() : "")).OrderBy(h => h.Field).ToList();

                foreach (var wfs in wfsList)
                {
                    if (wfs.Field.ToLower() == "icon")
                    {
                        // The icon bytes are shown as the hash code of their ASCII text instead of
                        // image data; equal bytes give equal text within the running process.
                        wfs.Value = Encoding.ASCII.GetString(WFTimestamps.FirstOrDefault(a => a.Id == wfFound.Id).Icon).GetHashCode() + "(hashcode)";
                    }
                    if (wfs.Field.ToLower() == "source")
                    {
                        // The source is fetched through the service, and only its hash code is
                        // shown.
                        var wf = await _wfManagementService.GetWorkflowTimestamp(wfFound.Id);
                        wfs.Value = wf.Source.GetHashCode() + "(hashcode)";
                    }
                    if (wfs.Field.ToLower() == "parent")
                    {
                        wfs.Value = WFTimestamps.FirstOrDefault(a => a.Id == wfFound.Id).Parent.Parent.DisplayName;
                        // The field is renamed after its value is set; comboTimestampSelected
                        // matches rows by these new names, "display name" and "isactive".
                        wfs.Field = "Display Name";
                    }
                    if (wfs.Field.ToLower() == "isdefault")
                    {
                        wfs.Field = "IsActive";
                    }
                }
                // Appended after the sorted fields, so these two rows sit at the same positions in
                // every list.
                wfsList.Add(new CompareWorkflow() { Field = "Parameters", Value = paramsNameList, Changed = true });
                wfsList.Add(new CompareWorkflow() { Field = "Virtual Parameters", Value = paramsVirtualNameList, Changed = true });

                return wfsList; //display properties and values of wfs 
            }
            return null;
        }

        /// <summary>
        /// Also invoked directly with null arguments from rb_propDesigner_Checked; the arguments
        /// are never read.
        /// </summary>
        private async void comboTimestampSelected(object sender, SelectionChangedEventArgs e)
        {
            if (comboTimestamps.SelectedIndex != 0)
            {
                if (comboTimestamps.SelectedItem.ToString() != "" && comboTimestamps.SelectedItem.ToString().Contains(" » "))
                {
                    string timestampSelected = comboTimestamps.SelectedItem.ToString().Substring(0, comboTimestamps.SelectedItem.ToString().LastIndexOf(" » "));
                    // First throws InvalidOperationException when no timestamp's text equals the
                    // extracted part.
                    WorkflowTimestampDto wfTimestamp = WFTimestamps.First(a => a.Timestamp.ToString() == timestampSelected);

                    List<CompareWorkflow> wfs = await GetProps(wfTimestamp.Id);
                    List<CompareWorkflow> wf1 = (List<CompareWorkflow>)gridWorkflow1.ItemsSource;
                    // Walks by index over the left list and reads wfs at the same index, which
                    // relies on both lists having the same rows in the same order. Changed starts
                    // as true and is cleared only when the trimmed values hash equally.
                    for (int i = 0; i < wf1.Count; i++)
                    {
                        if (wfs[i].Value.Trim().GetHashCode() == wf1[i].Value.Trim().GetHashCode())
                        {
                            if (wf1[i].Field == "Comment" || wf1[i].Field.ToLower() == "filename" || wf1[i].Field.ToLower() == "type" || wf1[i].Field.ToLower() == "description" || wf1[i].Field.ToLower() == "source" || wf1[i].Field.ToLower() == "isactive" || wf1[i].Field.ToLower() == "isexclusivemode" || wf1[i].Field.ToLower() == "isreadonly" || wf1[i].Field.ToLower() == "display name" || wf1[i].Field.ToLower() == "icon" || wf1[i].Field.ToLower() == "parameters" || wf1[i].Field.ToLower() == "isscheduledisabled" || wf1[i].Field.ToLower() == "virtual parameters" || wf1[i].Field.ToLower() == "isautostart")
                            {
                                wfs[i].Changed = false;
                                // Both sides lose the Changed mark, so a matching field is
                                // unmarked in both grids.
                                wf1[i].Changed = false;
                                continue;
                            }
                        }
                    }

                    gridWorkflow2.ItemsSource = wfs;
                    // The left list is assigned again so its grid reflects the flags cleared
                    // above.
                    gridWorkflow1.ItemsSource = wf1;
                    gridWorkflow1.UpdateLayout();
                    // Index 1 is the designer page, which rb_propDesigner_Checked selects; only
                    // then is the selected version loaded into a designer.
                    if (Compare2.SelectedIndex == 1)
                    {
                        // The right-hand version uses Temp2.xaml, separate from the primary's
                        // Temp.xaml. Unlike the primary, it stays on disk until the window closes.
                        string tempTask = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Temp2.xaml");
                        var docDecrypt = await DecryptDocument(wfTimestamp.Id);
                        if (File.Exists(tempTask))
                        {
                            File.Delete(tempTask);
                        }

                        File.WriteAllText(tempTask, docDecrypt);
                        // A fresh designer is created for every reload; its view replaces the
                        // previous one in the borders below.
                        desFlow2 = null;
                        desFlow2 = new CustomWfDesigner();
                        desFlow2.Load(tempTask);
                        desFlow2.WfDesigner.PropertyInspectorView.GotFocus += PropertyInspectorView_GotFocus2;
                        // For any selected activity deriving from RALVIDORActivityBase, ShowQB is
                        // switched off in this view.
                        desFlow2.WfDesigner.Context.Items.Subscribe<System.Activities.Presentation.View.Selection>((selection) =>
                        {
                            var obj = (System.Activities.Presentation.View.Selection)selection;
                            if (obj.PrimarySelection.GetCurrentValue() is Common.ActivityLibrary.Classes.RALVIDORActivityBase activity)
                            {
                                activity.ShowQB = false;
                            }
                        });
                        // Each border's child is cleared before the new control is assigned.
                        var myControl2 = desFlow2.WfDesigner.PropertyInspectorView;
                        border_props2.Child = null;
                        border_props2.Child = myControl2;
                        Wf2DesignerBorder.Child = null;
                        Wf2DesignerBorder.Child = desFlow2.WfDesigner.View;
                        // Recorded so that switching back to the designer view does not reload the
                        // same timestamp.
                        prevTimestampSelected = comboTimestamps.SelectedItem as string;
                    }
                }
            }
            else
            {
                // Choosing the prompt item clears the right grid.
                gridWorkflow2.ItemsSource = null;
            }

        }

        /// <summary>
        /// Clears any row selection as soon as it is made in the left grid.
        /// </summary>
        private void selChanged1(object sender, SelectionChangedEventArgs e)
        {
            gridWorkflow1.UnselectAll();
        }

        /// <summary>
        /// Same as selChanged1, for the right grid.
        /// </summary>
        private void selChanged2(object sender, SelectionChangedEventArgs e)
        {
            gridWorkflow2.UnselectAll();
        }

        /// <summary>
        /// Returns the account name of every access rule on the file, both explicit and inherited,
        /// translated to NTAccount form.
        /// </summary>
        private String[] AllowedAccounts(string filePath)
        {
            List<string> accountList = new List<string>();
            FileInfo fInfo = new FileInfo(filePath);
            AuthorizationRuleCollection rules = fInfo.GetAccessControl().GetAccessRules(true, true, typeof(NTAccount));
            foreach (FileSystemAccessRule rl in rules)
            {
                accountList.Add(rl.IdentityReference.Value);
            }
            return accountList.ToArray();
        }

        #region Decrypt Document Routines

        /// <summary>
        /// Loads the stored source with whitespace preserved. If an EncryptedData element is
        /// present, the document is decrypted in place by the helper. A UTF-8 XML declaration is
        /// then prepended to the resulting markup.
        /// </summary>
        private async Task<string> DecryptDocument(int wfId)
        {
            var wf = await _wfManagementService.GetWorkflowTimestamp(wfId);
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;

            var original = wf.Source;
            xmlDoc.LoadXml(original);

            // GetElementsByTagName returns null at index 0 when no such element exists, so
            // unencrypted sources skip decryption.
            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {//document is encrypted - decrypt it
                RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
            }
            string docDecrypt = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xmlDoc.InnerXml;
            return docDecrypt;
        }

        #endregion

        /// <summary>
        /// Shows the description of the focused property of the primary designer under its
        /// inspector.
        /// </summary>
        private void PropertyInspectorView_GotFocus(object sender, RoutedEventArgs e)
        {
            ui_ParameterDescriptionBox.Text = GetDisplayName(desFlow);
        }
        /// <summary>
        /// Same as PropertyInspectorView_GotFocus, for the right-hand designer.
        /// </summary>
        private void PropertyInspectorView_GotFocus2(object sender, RoutedEventArgs e)
        {
            ui_ParameterDescriptionBox2.Text = GetDisplayName(desFlow2);
        }
        /// <summary>
        /// Returns the description of the property selected in the property inspector
        /// </summary>
        private string GetDisplayName(CustomWfDesigner cwd)
        {
            // The first TextBlock's text is later used as the type name of the inspected object. A
            // TextBlock drawn in white (#FFFFFFFF) is taken as the label of the selected property.
            List<TextBlock> tbs = WpfHelpers.GetChildrenOfType<TextBlock>(cwd.WfDesigner.PropertyInspectorView);
            List<string> tbsLst = new List<string>();

            foreach (var tb in tbs)
            {
                if (tb is TextBlock)
                {
                    string textBoxText = ((System.Windows.Controls.TextBlock)(tb)).Text;
                    tbsLst.Add(textBoxText);
                    if (((System.Windows.Controls.TextBlock)(tb)).Foreground != null)
                    {
                        if (((System.Windows.Controls.TextBlock)(tb)).Foreground.ToString().Equals("#FFFFFFFF"))
                        {
                            var className = ((System.Windows.Controls.TextBlock)(tbs.First())).Text;
                            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                            foreach (var assembly in assemblies)
                            {
                                // Looks the type name up case-insensitively in every loaded
                                // assembly, without throwing when it is missing.
                                var type = assembly.GetType(className, false, true);

                                if (type != null)
                                {
                                    PropertyInfo[] propertiesType = type.GetProperties();
                                    foreach (var pt in propertiesType)
                                    {
                                        RALVIDOR.Flowster.Designer.Classes.DisplayNameHelper displayNameHelper = new RALVIDOR.Flowster.Designer.Classes.DisplayNameHelper();
                                        if (displayNameHelper.GetDisplayName(pt).Equals(textBoxText))
                                        {//property is matching the field that user is interested            
                                            // Removes one occurrence of the label. If another
                                            // collected TextBlock still has the same text, the
                                            // label is ambiguous and no description is returned
                                            // for it.
                                            tbsLst.Remove(textBoxText);
                                            if (!tbsLst.Contains(textBoxText))
                                            {
                                                foreach (var attributeInfo in pt.GetCustomAttributes(true))
                                                {
                                                    if (attributeInfo is DescriptionAttribute)
                                                    {
                                                        return (attributeInfo as DescriptionAttribute).Description;
                                                    }
                                                }
                                                // A matching property without a DescriptionAttribute
                                                // ends the search in this type; other assemblies are
                                                // still checked. string.Empty is returned when
                                                // nothing matches.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Switches both panes to the designer page and unchecks the property-view button.
        /// </summary>
        private async void rb_propDesigner_Checked(object sender, RoutedEventArgs e)
        {
            Compare1.SelectedIndex = 1;
            Compare2.SelectedIndex = 1;
            rb_propView.IsChecked = false;
            if (!isWfLoaded)
            {
                // The primary designer is built only on the first switch.
                await LoadPrimaryWf();
            }
            // Reloads the right-hand designer only if the combo changed since the last load.
            if (prevTimestampSelected != comboTimestamps.SelectedItem as string)
            {
                comboTimestampSelected(null, null);
            }
        }

        /// <summary>
        /// Decrypts the primary source, writes it to Temp.xaml and loads it into desFlow. It then
        /// hooks selection handling and focus handling and mounts the inspector and designer view.
        /// The file is deleted once loading has finished.
        /// </summary>
        private async Task LoadPrimaryWf()
        {
            string tempTask = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Temp.xaml");

            var docDecrypt = await DecryptDocument(WfTimestamp.Id);
            if (File.Exists(tempTask))
            {
                File.Delete(tempTask);
            }
            File.WriteAllText(tempTask, docDecrypt);

            desFlow = new CustomWfDesigner();
            desFlow.Load(tempTask);
            // For any selected activity deriving from RALVIDORActivityBase, ShowQB is switched off
            // in this view.
            desFlow.WfDesigner.Context.Items.Subscribe<System.Activities.Presentation.View.Selection>((selection) =>
            {
                var obj = (System.Activities.Presentation.View.Selection)selection;
                if (obj.PrimarySelection.GetCurrentValue() is Common.ActivityLibrary.Classes.RALVIDORActivityBase activity)
                {
                    activity.ShowQB = false;
                }
            });
            desFlow.WfDesigner.PropertyInspectorView.GotFocus += PropertyInspectorView_GotFocus;
            var myControl = desFlow.WfDesigner.PropertyInspectorView;
            border_props.Child = null;
            border_props.Child = myControl;
            WfDesignerBorder.Child = null;
            WfDesignerBorder.Child = desFlow.WfDesigner.View;
            File.Delete(tempTask);  //delete the temporary files
            isWfLoaded = true;
        }

        /// <summary>
        /// Removes both temporary files. Any deletion error is swallowed so that closing still
        /// proceeds.
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            string tempTask = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Temp.xaml");
            string tempTask2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Temp2.xaml");
            try
            {
                if (File.Exists(tempTask))
                {
                    File.Delete(tempTask);
                }
                if (File.Exists(tempTask2))
                {
                    File.Delete(tempTask2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches both panes back to the property-table page.
        /// </summary>
        private void rb_propView_Checked(object sender, RoutedEventArgs e)
        {
            Compare1.SelectedIndex = 0;
            Compare2.SelectedIndex = 0;
            rb_propDesigner.IsChecked = false;
        }

        /// <summary>
        /// Reattaches the property inspectors, but only for designers that have already been
        /// created.
        /// </summary>
        private void toggle_paramsView_Checked(object sender, RoutedEventArgs e)
        {
            if (desFlow != null)
            {
                var myControl = desFlow.WfDesigner.PropertyInspectorView;
                border_props.Child = null;
                border_props.Child = myControl;
            }
            if (desFlow2 != null)
            {
                var myControl2 = desFlow2.WfDesigner.PropertyInspectorView;
                border_props2.Child = null;
                border_props2.Child = myControl2;
            }
        }

        /// <summary>
        /// Hides both property inspectors by detaching them from their borders.
        /// </summary>
        private void toggle_paramsView_Unchecked(object sender, RoutedEventArgs e)
        {
            border_props.Child = null;
            border_props2.Child = null;
        }

        /// <summary>
        /// On the first drag only, the fixed Width of grid_Parent is cleared so the splitter can
        /// resize it; later drags leave it alone.
        /// </summary>
        private void GridSplitter_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (!firstTime)
            {
                firstTime = true;
                this.grid_Parent.ClearValue(Grid.WidthProperty);
            }
        }

        /// <summary>
        /// Same as GridSplitter_DragStarted, for grid_Parent2.
        /// </summary>
        private void GridSplitter_DragStarted_1(object sender, DragStartedEventArgs e)
        {
            if (!firstTime2)
            {
                firstTime2 = true;
                this.grid_Parent2.ClearValue(Grid.WidthProperty);
            }
        }

        /// <summary>
        /// Set on the first splitter drag for each side, so the width is cleared only once per
        /// window.
        /// </summary>
        private bool firstTime = false;
        private bool firstTime2 = false;

        #endregion

    }
}
