/*
 * Compares one workflow version (a WorkflowTimestamp) with another one chosen in a combo box,
 * either as property grids or as two workflow designers side by side. For the grids, GetProps
 * reads a fixed set of properties by reflection, replaces the icon and source with hash codes and
 * adds sorted parameter strings. comboTimestampSelected then compares both lists row by row and
 * clears the Changed flag where the values match. For the designers, DecryptDocument restores the
 * stored XAML, which is written to a temp file under CommonApplicationData and loaded into a
 * CustomWfDesigner. Callers must fill WFTimestamps, WfTimestamp and WfDisplayName before the
 * window loads, because MetroWindow_Loaded reads all three.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaktionslogik für dlgCompareWorkflow.xaml
    /// </summary>
    public partial class dlgCompareWorkflow : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Pool of versions offered in the combo box and searched by GetProps. It must contain
        /// WfTimestamp, because the left grid is built by looking up that version's ID in this
        /// list.
        /// </summary>
        public List<WorkflowTimestamp> WFTimestamps = new List<WorkflowTimestamp>();
        private WorkflowTimestamp _wfTimestamp;
        private string _wfDisplayName;

        public dlgCompareWorkflow()
        {
            InitializeComponent();
            this.Title = LMC.Word["compare_workflows", LMC.TranslateTypes.UpperFirstLetters];
            // Item 0 is the placeholder entry, which comboTimestampSelected treats as "no
            // comparison".
            comboTimestamps.SelectedIndex = 0;
        }

        public string WfDisplayName
        {
            get { return _wfDisplayName; }
            set { _wfDisplayName = value; }
        }

        public List<WorkflowTimestampViewModel> WFTimestampViewModels { get; set; }

        public WorkflowTimestamp WfTimestamp
        {
            get { return _wfTimestamp; }
            set { _wfTimestamp = value; }
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // The Off label reads "show properties" and the On label "hide properties", matching
            // toggle_paramsView_Checked, which attaches the property inspectors.
            toggle_paramsView.OffLabel = LMC.Phrase["Eigenschaften anzeigen"];
            toggle_paramsView.OnLabel = LMC.Phrase["Eigenschaften ausblenden"];

            List<String> tmpList = new List<String>();
            tmpList.Add(LMC.Phrase["Select workflow Timestamp"]);
            // Entries are built as "<timestamp> » <display name>", newest first.
            // comboTimestampSelected cuts at the last " » " to recover the timestamp text.
            tmpList.AddRange(WFTimestamps.OrderByDescending(a => a.Timestamp).Select(a => a.Timestamp.ToString() + " » " + a.Parent.Parent.DisplayName).ToList());
            comboTimestamps.ItemsSource = tmpList;

            lblWorkflow.Text = WfTimestamp.Timestamp.ToString() + " » " + WfDisplayName;

            // The left grid always shows the base version. Its rows are later compared by index
            // with each selected version.
            gridWorkflow1.ItemsSource = GetProps(WfTimestamp.ID_Timestamp);
            // Runs before either designer is created in LoadPrimaryWf or comboTimestampSelected.
            CustomWfDesigner.LoadActivityLibraryRepository();
            // Raises rb_propView_Checked, so the dialog opens in property view.
            rb_propView.IsChecked = true;
        }

        private List<CompareWorkflow> GetProps(int timestampId)
        {
            // Lower-case names of the properties kept as rows. Any other public property of
            // WorkflowTimestamp is dropped.
            string[] props = { "parent", "filename", "type", "description", "source", "isdefault", "comment", "isexclusivemode", "isreadonly", "icon", "isscheduledisabled", "isautostart" };
            WorkflowTimestamp wfFound = WFTimestamps.FirstOrDefault(a => a.ID_Timestamp == timestampId);
            List<WorkflowParameter_DTO> parameters = ServiceInterface.GetParametersFromDB(wfFound.ID_Timestamp);
            // Non-virtual parameters are joined as Name:"Value" and sorted, so the database order
            // does not matter. For example, B=2 and A=1 give A:"1",B:"2".
            string parameterValues = string.Join(",", (from a in parameters
                                                       where (a.IsVirtual == false)
                                                       select a.Name + ":\"" + a.Value + "\"").Select(a => a).ToArray().OrderBy(a => a));

            string virtualParameterValues = string.Join(",", (from a in parameters
                                                              where (a.IsVirtual == true)
                                                              select a.Name + ":\"" + a.Value + "\"").Select(a => a).ToArray().OrderBy(a => a));

            if (wfFound != null)
            {
                // Rows are sorted by their original property names, so renaming Parent and
                // IsDefault further down keeps their positions. Two versions therefore always
                // produce rows in the same order, which the index-based comparison relies on.
                List<CompareWorkflow> outputList = wfFound.GetType().GetProperties()
                    .Select(a => new CompareWorkflow()
                    {
                        Field = a.Name,
                        Value =
                        a.Name != null && (a.Name.ToLower() == "icon" || a.Name.ToLower() == "parent")
                            ? ""
                            : a.GetValue(wfFound) != null
                                ? a.GetValue(wfFound).ToString().Trim().Replace(Environment.NewLine, " ")
                                : "",
                        Changed = true
                    })
                    .Where(a => props.Contains(a.Field != null ? a.Field.ToLower() : ""))
                    .OrderBy(h => h.Field)
                    .ToList();

                foreach (CompareWorkflow compWF in outputList)
                {
                    if (compWF.Field.ToLower() == "icon")
                    {
                        // The icon bytes are read as ASCII text and hashed, so only the hash codes
                        // of two icons are compared, not the images.
                        compWF.Value = Encoding.ASCII.GetString(WFTimestamps.FirstOrDefault(a => a.ID_Timestamp == wfFound.ID_Timestamp).Icon).GetHashCode() + "(hashcode)";
                    }

                    if (compWF.Field.ToLower() == "source")
                    {
                        // The source is hashed after trimming and flattening its newlines, which
                        // keeps the grid cell short.
                        compWF.Value = compWF.Value.GetHashCode() + "(hashcode)";
                    }

                    if (compWF.Field.ToLower() == "parent")
                    {
                        // The blank Parent value becomes the grandparent's display name, shown
                        // under the label "Display Name".
                        compWF.Value = WFTimestamps.FirstOrDefault(a => a.ID_Timestamp == wfFound.ID_Timestamp).Parent.Parent.DisplayName;
                        compWF.Field = "Display Name";
                    }

                    if (compWF.Field.ToLower() == "isdefault")
                    {
                        compWF.Field = "IsActive";
                    }
                }

                // Both parameter rows are appended after sorting, so they are always the last two
                // rows.
                outputList.Add(new CompareWorkflow() { Field = "Parameters", Value = parameterValues, Changed = true });
                outputList.Add(new CompareWorkflow() { Field = "Virtual Parameters", Value = virtualParameterValues, Changed = true });
                return outputList;
            }

            return null;
        }

        private void comboTimestampSelected(object sender, SelectionChangedEventArgs e)
        {
            // Selecting the placeholder clears the right grid.
            if (comboTimestamps.SelectedIndex != 0)
            {
                if (comboTimestamps.SelectedItem.ToString() != "" && comboTimestamps.SelectedItem.ToString().Contains(" » "))
                {
                    string timestampSelected = comboTimestamps.SelectedItem.ToString().Substring(0, comboTimestamps.SelectedItem.ToString().LastIndexOf(" » "));
                    // Matching uses the timestamp text, so when several versions share that text,
                    // the first one in WFTimestamps is used.
                    WorkflowTimestamp wfFound = WFTimestamps.First(a => a.Timestamp.ToString() == timestampSelected);
                    List<CompareWorkflow> outputList = GetProps(wfFound.ID_Timestamp);

                    List<CompareWorkflow> currList = (List<CompareWorkflow>)gridWorkflow1.ItemsSource;

                    // Rows are paired by position, which works because GetProps yields the same
                    // fields in the same order for every version.
                    for (int i = 0; i < currList.Count; i++)
                    {
                        // Values are trimmed and compared by hash code. Only fields named in the
                        // next condition can have their flags cleared. "Comment" is matched by
                        // exact case, the others in lower case.
                        if (outputList[i].Value.Trim().GetHashCode() == currList[i].Value.Trim().GetHashCode())
                        {
                            if (currList[i].Field == "Comment" || currList[i].Field.ToLower() == "filename" || currList[i].Field.ToLower() == "type" || currList[i].Field.ToLower() == "description" || currList[i].Field.ToLower() == "source" || currList[i].Field.ToLower() == "isactive" || currList[i].Field.ToLower() == "isexclusivemode" || currList[i].Field.ToLower() == "isreadonly" || currList[i].Field.ToLower() == "display name" || currList[i].Field.ToLower() == "icon" || currList[i].Field.ToLower() == "parameters" || currList[i].Field.ToLower() == "isscheduledisabled" || currList[i].Field.ToLower() == "virtual parameters" || currList[i].Field.ToLower() == "isautostart")
                            {
                                outputList[i].Changed = false;
                                currList[i].Changed = false;
                            }
                        }
                    }

                    // Both lists are reassigned and the layout updated, so the grids redraw with
                    // the flags cleared above.
                    gridWorkflow2.ItemsSource = outputList;
                    gridWorkflow1.ItemsSource = currList;
                    gridWorkflow1.UpdateLayout();

                    // The second designer is loaded only while Compare2 shows designer view (index
                    // 1). In property view only the grids are refreshed.
                    if (Compare2.SelectedIndex == 1)
                    {
                        string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "Temp2.xaml");
                        // This file is not deleted after loading, unlike Temp.xaml in
                        // LoadPrimaryWf. MetroWindow_Closing removes it.
                        string docString = DecryptDocument(wfFound.ID_Timestamp);

                        if (File.Exists(filePath))
                            File.Delete(filePath);

                        File.WriteAllText(filePath, docString);

                        desFlow2 = null;
                        desFlow2 = new CustomWfDesigner();
                        desFlow2.Load(filePath);
                        // When the inspector gets focus, the description box under the right
                        // designer is filled.
                        desFlow2.WfDesigner.PropertyInspectorView.GotFocus += PropertyInspectorView_GotFocus2;
                        // Each newly selected RALVIDORActivityBase gets ShowQB cleared. Other
                        // activity types are left as they are.
                        desFlow2.WfDesigner.Context.Items.Subscribe<System.Activities.Presentation.View.Selection>((selection) =>
                        {
                            // The Activity component of the Primary Selection.
                            RALVIDORActivityBase primarySelection = selection.PrimarySelection.GetCurrentValue() as RALVIDORActivityBase;
                            if (primarySelection != null)
                                primarySelection.ShowQB = false;
                        });

                        // The previous child is removed first, then the new inspector and designer
                        // view are hosted.
                        UIElement pi2 = desFlow2.WfDesigner.PropertyInspectorView;
                        border_props2.Child = null;
                        border_props2.Child = pi2;

                        Wf2DesignerBorder.Child = null;
                        Wf2DesignerBorder.Child = desFlow2.WfDesigner.View;

                        // Records which version the right designer shows, so
                        // rb_propDesigner_Checked reloads it only when the selection has changed.
                        prevTimestampSelected = comboTimestamps.SelectedItem.ToString();
                    }
                }
            }
            else
                gridWorkflow2.ItemsSource = null;
        }

        /// <summary>
        /// Clears the selection of gridWorkflow1 whenever this event fires, so no row stays
        /// highlighted.
        /// </summary>
        private void selChanged1(object sender, SelectionChangedEventArgs e)
        {
            gridWorkflow1.UnselectAll();
        }

        /// <summary>
        /// Same as selChanged1, for gridWorkflow2.
        /// </summary>
        private void selChanged2(object sender, SelectionChangedEventArgs e)
        {
            gridWorkflow2.UnselectAll();
        }

        /// <summary>
        /// Lists the NT account name of every access rule on the file, explicit and inherited. An
        /// account with several rules appears once per rule.
        /// </summary>
        private string[] AllowedAccounts(string filePath)
        {
            List<string> result = new List<string>();

            FileInfo fileInfo = new FileInfo(filePath);
            foreach (FileSystemAccessRule rule in fileInfo.GetAccessControl().GetAccessRules(true, true, typeof(NTAccount)))
            {
                result.Add(rule.IdentityReference.Value);
            }

            return result.ToArray();
        }

        private string DecryptDocument(int wfId)
        {
            // The version is fetched from the service here, not taken from WFTimestamps, and its
            // Source is loaded with whitespace preserved.
            WorkflowTimestamp ts = ServiceInterface.GetWorkflowTimestamp(wfId);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            System.Xml.Linq.XElement xEl = ts.Source;
            xmlDoc.LoadXml(xEl.ToString());

            // Only documents containing an EncryptedData element are decrypted. The decryption
            // happens in place in xmlDoc.
            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, ServiceInterface.GetString(GlobalData.Instance.msb));
            }

            // XElement.ToString emits no XML declaration, so one is prepended. Its utf-8 matches
            // the encoding File.WriteAllText uses by default.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xmlDoc.InnerXml;
        }

        private void PropertyInspectorView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Shows the description of the property focused in the left inspector.
            ui_ParameterDescriptionBox.Text = GetDisplayName(desFlow);
        }

        private void PropertyInspectorView_GotFocus2(object sender, RoutedEventArgs e)
        {
            ui_ParameterDescriptionBox2.Text = GetDisplayName(desFlow2);
        }

        /// <summary>
        /// Finds the description of the property shown in the inspector. The first text block is
        /// taken as a type name, looked up case-insensitively in every loaded assembly. A white
        /// text block is matched against that type's display names. For example, with texts
        /// ["Ns.Act", "Timeout"] and "Timeout" white, the DescriptionAttribute of the property of
        /// Ns.Act displayed as "Timeout" is returned. The result is empty when nothing matches.
        /// </summary>
        private string GetDisplayName(CustomWfDesigner cwd)
        {
            // get the text blocks of the property inspector
            List<System.Windows.Controls.TextBlock> textBlocksSelected = WpfHelpers.GetChildrenOfType<System.Windows.Controls.TextBlock>(cwd.WfDesigner.PropertyInspectorView);

            // iterate through each textblock
            List<string> tmpNameList = new List<string>();
            foreach (System.Windows.Controls.TextBlock tbs in textBlocksSelected)
            {
                var privi = tbs.Text;
                tmpNameList.Add(privi);

                // if the text block is white, it is the name of a property
                if (tbs.Foreground != null && tbs.Foreground.ToString().Equals("#FFFFFFFF"))
                {
                    var controlToGrab = textBlocksSelected.First().Text;

                    // search through every loaded assembly for the type named controlToGrab
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        Type myType = assembly.GetType(controlToGrab, false, true);
                        if (myType != null)
                        {
                            // go through every property of the found type
                            foreach (PropertyInfo p in myType.GetProperties())
                            {
                                DisplayNameHelper dnh = new DisplayNameHelper();
                                if (dnh.GetDisplayName(p).Equals(privi))
                                {
                                    // Removing the entry and then checking again means the
                                    // description is used only if this text did not appear among
                                    // the earlier text blocks.
                                    tmpNameList.Remove(privi);
                                    if (!tmpNameList.Contains(privi))
                                    {
                                        foreach (var attr in p.GetCustomAttributes(true))
                                        {
                                            if (attr is DescriptionAttribute)
                                            {
                                                return (attr as DescriptionAttribute).Description;
                                            }
                                        }
                                        // Leaves only the property loop, so the same type name is
                                        // still searched in the remaining assemblies.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        private void rb_propDesigner_Checked(object sender, RoutedEventArgs e)
        {
            // Index 1 of Compare1 and Compare2 is designer view.
            Compare1.SelectedIndex = 1;
            Compare2.SelectedIndex = 1;
            rb_propView.IsChecked = false;

            // The base version is loaded into the left designer only once per dialog.
            if (!isWfLoaded)
                LoadPrimaryWf();

            // The handler reads neither argument, so it is called with nulls to load the right
            // designer for the current selection.
            if (prevTimestampSelected != comboTimestamps.SelectedItem as string)
                comboTimestampSelected(null, null);
        }

        /// <summary>
        /// isWfLoaded guards LoadPrimaryWf. desFlow and desFlow2 are the left and right designers.
        /// prevTimestampSelected holds the combo text last loaded into the right designer.
        /// </summary>
        bool isWfLoaded; CustomWfDesigner desFlow, desFlow2; string prevTimestampSelected;
        private void LoadPrimaryWf()
        {
            string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "Temp.xaml");
            string docString = DecryptDocument(WfTimestamp.ID_Timestamp);


            if (File.Exists(filePath))
                File.Delete(filePath);

            // The designer loads from a file path, so the decrypted XAML is written out first and
            // deleted once Load has read it.
            File.WriteAllText(filePath, docString);

            desFlow = new CustomWfDesigner();
            desFlow.Load(filePath);

            // Each newly selected RALVIDORActivityBase gets ShowQB cleared, as in the right
            // designer.
            desFlow.WfDesigner.Context.Items.Subscribe<System.Activities.Presentation.View.Selection>((selection) =>
            {
                // The Activity component of the Primary Selection.
                RALVIDORActivityBase primarySelection = selection.PrimarySelection.GetCurrentValue() as RALVIDORActivityBase;
                if (primarySelection != null)
                    primarySelection.ShowQB = false;
            });

            desFlow.WfDesigner.PropertyInspectorView.GotFocus += PropertyInspectorView_GotFocus;
            UIElement pi = desFlow.WfDesigner.PropertyInspectorView;
            border_props.Child = null;
            border_props.Child = pi;

            WfDesignerBorder.Child = null;
            WfDesignerBorder.Child = desFlow.WfDesigner.View;
            File.Delete(filePath);
            isWfLoaded = true;
        }

        /// <summary>
        /// Deletes both temp files. Any exception is swallowed so that closing is never blocked.
        /// </summary>
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "Temp.xaml");
            string filePath2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "Temp2.xaml");

            try
            {
                if (File.Exists(filePath))
                    File.Delete(filePath);

                if (File.Exists(filePath2))
                    File.Delete(filePath2);
            }
            catch { }
        }

        private void rb_propView_Checked(object sender, RoutedEventArgs e)
        {
            // Index 0 switches both panes back to property view. The designers stay loaded.
            Compare1.SelectedIndex = 0;
            Compare2.SelectedIndex = 0;
            rb_propDesigner.IsChecked = false;
        }

        /// <summary>
        /// Re-hosts the inspectors of whichever designers exist. A designer not created yet is
        /// skipped.
        /// </summary>
        private void toggle_paramsView_Checked(object sender, RoutedEventArgs e)
        {
            if (desFlow != null)
            {
                UIElement pi = desFlow.WfDesigner.PropertyInspectorView;
                border_props.Child = null;
                border_props.Child = pi;
            }

            if (desFlow2 != null)
            {
                UIElement pi2 = desFlow2.WfDesigner.PropertyInspectorView;
                border_props2.Child = null;
                border_props2.Child = pi2;
            }
        }

        private void toggle_paramsView_Unchecked(object sender, RoutedEventArgs e)
        {
            // Detaches both inspectors. The designers keep them, so checking the toggle again
            // restores them.
            border_props.Child = null;
            border_props2.Child = null;
        }
    }
}
