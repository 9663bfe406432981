/*
 * Builds the parameter-editing dialog for one workflow timestamp. The constructor stores the
 * timestamp and its parameter list, then loads parameter groups and JavaScript variables through
 * ServiceInterface. It builds the controls from XAML and fills almost every label, header, button
 * and menu item with localized text from LMC. Group data is prepared before InitializeComponent,
 * and all control access comes after it, because named XAML elements exist only once that call has
 * run. The dialog is its own DataContext and implements INotifyPropertyChanged so bindings can
 * follow its properties. Two radio buttons and one checkbox are seeded from the timestamp's
 * dependency-trigger flags, and both JavaScript combo boxes start on a "No variable" entry.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// wf must not be null: its ID_Timestamp is read right away, and its flags, ID and Filename
        /// are used further down, so a null throws NullReferenceException before any control is set
        /// up. parameters is stored by reference, not copied, so the dialog and the caller work on
        /// the same list object. Both service calls run synchronously inside the constructor. If
        /// either throws, the exception leaves the constructor and no window is created.
        /// </summary>
        public dlgEditParameters(WorkflowTimestamp wf, List<WorkflowParameter_DTO> parameters)
        {
            // selectedTimestamp keeps the whole timestamp object, and timestampID caches only its
            // ID, which the group lookup below uses.
            selectedTimestamp = wf;
            timestampID = wf.ID_Timestamp;
            wf_parameters = parameters;

            //PARAMETER GROUPS IMPLEMENTATION
            ParamGroups.Add(new WorkflowParameterGroup()
            {
                ID = -1,
                Name = "Unassigned Parameters"
            });
            // The synthetic group is added before the service results, so it always sits at index
            // 0, ahead of every stored group. For example, if the service returns two groups for
            // this timestamp, ParamGroups holds three entries: "Unassigned Parameters" with ID -1,
            // then the two stored groups in the order the service returned them. Its name is a
            // literal, not a looked-up translation.
            ParamGroups.AddRange(RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetParameterGroups(timestampID));


            // Creates the XAML-declared controls and assigns the named control fields. Every
            // control touched below is null before this call, which is why the group list is
            // filled first and all control work follows.
            InitializeComponent();

            //disable the tab headers
            Style s = new Style();
            // The style sets Visibility to Collapsed. Applied as the tab control's
            // ItemContainerStyle, it reaches the tab items and hides their headers, while the
            // TabControl still displays the content of whichever tab is selected.
            s.Setters.Add(new Setter
            {
                Property = Control.VisibilityProperty,
                Value = Visibility.Collapsed
            });
            // With no headers to click, the user cannot pick a configuration page directly. The
            // page on show is the one the tab control's selection points to.
            tabCtrlConfig.ItemContainerStyle = s;

            // The group list view displays ParamGroups as filled above, with the "Unassigned
            // Parameters" entry first. This must come after InitializeComponent because
            // lv_ParamsGrp exists only from that point.
            lv_ParamsGrp.ItemsSource = ParamGroups;

            // With the dialog as DataContext, XAML bindings that give no explicit source resolve
            // against the dialog's own properties. A control given its own DataContext, such as
            // lvJavascriptVariables below, binds to that object instead. Before this point, the
            // dependency-trigger radios and checkbox are not yet seeded; the lines that follow set
            // exactly one radio from TriggerDependencyOnNext and the checkbox from
            // TriggerDependencyOnEmpty.
            DataContext = this;

            //on navigation radio button
            if (wf.TriggerDependencyOnNext)
                rb_navi.IsChecked = true;
            else
                rb_auto.IsChecked = true;

            //dependant parameter behaviour
            if (wf.TriggerDependencyOnEmpty)
                chkTriggerOnEmpty.IsChecked = true;
            else
                chkTriggerOnEmpty.IsChecked = false;

            //javascript variables
            List<JavascriptVariable_DTO> variables = ServiceInterface.GetJSVariablesForWorkflow(wf.ID_Timestamp);

            // The JavaScript variables are fetched with the same timestamp ID used for the groups.
            // The list view gets the raw list as its own DataContext, so its bindings read from
            // this list rather than from the dialog.
            lvJavascriptVariables.DataContext = variables;
            // A placeholder with Id and Id_Timestamp both set to -1 and the localized "No
            // variable" name goes first, giving both combo boxes a way to show that no variable is
            // chosen. For example, with three variables from the service, combolist holds four
            // entries and index 0 is the placeholder.
            List<JavascriptVariable_DTO> combolist = new List<JavascriptVariable_DTO> { new JavascriptVariable_DTO() { Id = -1, Id_Timestamp = -1, Name = LMC.Phrase["No variable"] } };
            // List.AddRange throws on a null argument, so the service must return a list, possibly
            // empty, for construction to finish.
            combolist.AddRange(variables);
            // Both combo boxes receive the same list instance as ItemsSource, so any change to
            // combolist's items would show in both of them.
            cmbJsOutputTo.ItemsSource = combolist;
            cmbJsInputFrom.ItemsSource = combolist;
            // Index 0 is the placeholder inserted above. Each combo box therefore starts on "No
            // variable" whatever the service returned, including an empty list.
            cmbJsOutputTo.SelectedIndex = 0;
            cmbJsInputFrom.SelectedIndex = 0;

            // The window title joins the localized caption and the workflow's file name with " -
            // ". The caption uses the UpperAllLetters option and the file name is taken as it
            // stands. For a file named Deploy.xml, the title is the translated caption, a dash,
            // then Deploy.xml.
            this.Title = LMC.Word["edit_parameters", LMC.TranslateTypes.UpperAllLetters] + " - " + wf.Filename;

            //login type
            typeConfiguration.Header = (LMC.Word["type_configuration", LMC.TranslateTypes.OnlyFirst]);

            // LMC.Word is indexed by a key plus a TranslateTypes option. The same key can occur
            // elsewhere with a different option, so identical keys do not guarantee identical
            // on-screen casing.
            paramNameCol.Header = LMC.Word["parameter_name", LMC.TranslateTypes.UpperFirstLetters];
            paramTypeCol.Header = LMC.Word["parameter_type", LMC.TranslateTypes.UpperFirstLetters];
            displayNameCol.Header = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters];
            userInterfaceCol.Header = LMC.Word["user_interface", LMC.TranslateTypes.UpperFirstLetters];
            requiredCol.Header = LMC.Word["required", LMC.TranslateTypes.UpperFirstLetters];
            dependsOnCol.Header = LMC.Word["depends_on", LMC.TranslateTypes.UpperFirstLetters];

            //PARAMETER TYPE
            typeCol.Header = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            // Uses the same key and option as typeCol just above, so the column header and this
            // label get the same lookup.
            txtStandardType.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];

            //STRING TYPE //
            TB_radNormal.Content = LMC.Word["normal_textbox", LMC.TranslateTypes.UpperFirstLetters];
            // String-type captions. Where a label ends in a colon, the colon is concatenated after
            // the lookup, so the looked-up text is only the bare word; label17, for example, shows
            // the "number_of_rows" text followed by ":".
            TB_radRegEx.Content = LMC.Word["regex_textbox", LMC.TranslateTypes.UpperFirstLetters];
            // This key uses the OnlyFirst option while its neighbours use UpperFirstLetters, so
            // its casing may differ from the surrounding captions.
            label17.Content = LMC.Word["number_of_rows", LMC.TranslateTypes.OnlyFirst] + ":";
            TB_chkadauto.Content = LMC.Word["active_directory_u8943", LMC.TranslateTypes.UpperFirstLetters];
            TB_chkNormalDefaultValue.Content = LMC.Word["default_value", LMC.TranslateTypes.UpperFirstLetters];
            label_txtregex.Content = LMC.Word["regular_expression", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label_txtRegexTest.Content = LMC.Word["test_value", LMC.TranslateTypes.OnlyFirst] + ":";

            ////FROM DB
            tabTxtDB.Header = LMC.Word["from_database", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // Database section of the text-box sources. Suffixes such as "..." on tab headers and
            // ":" on labels are added in code, outside the looked-up text.
            label51.Content = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label50.Content = LMC.Word["command", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label150.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            prvwValues.Text = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            // Each source section has its own read-only and hidden checkboxes, so the same two
            // keys are looked up again for the database, Active Directory, PowerShell, WMI and SSH
            // blocks.
            ATB_chkDBReadOnly.Content = LMC.Word["read_only", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkDBHidden.Content = LMC.Word["hidden", LMC.TranslateTypes.UpperFirstLetters];

            ////FROM ACTIVE DIRECTORY
            tabTxtAD.Header = LMC.Word["from_active_directory", LMC.TranslateTypes.UpperFirstLetters];
            // Active Directory section. label49 gets the looked-up text with no colon, unlike
            // label26 and label126 below it.
            label49.Content = LMC.Word["ad_filter", LMC.TranslateTypes.UpperFirstLetters];
            label26.Content = LMC.Word["attribute_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label126.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            prvwValue189.Text = LMC.Word["preview_value", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkADReadOnly.Content = LMC.Word["read_only", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkADHidden.Content = LMC.Word["hidden", LMC.TranslateTypes.UpperFirstLetters];

            ////FROM POWERSHELL
            tabTxtPS.Header = LMC.Word["from_powershell", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // PowerShell section captions. The credential labels reuse the username and password
            // keys that other sections look up separately.
            labelPS1.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelPS2.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            pssScriptbox.Header = LMC.Word["powershell_script", LMC.TranslateTypes.UpperFirstLetters];
            textBlock6.Content = LMC.Word["powershell_script", LMC.TranslateTypes.UpperFirstLetters];
            textBlock7.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkPSReadOnly.Content = LMC.Word["read_only", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkPSHidden.Content = LMC.Word["hidden", LMC.TranslateTypes.UpperFirstLetters];
            testScriptPV.Text = LMC.Word["test_script", LMC.TranslateTypes.UpperFirstLetters];
            // chkTriggerOnEmpty already got its checked state from TriggerDependencyOnEmpty before
            // InitializeComponent's controls were captioned; only its caption is set here.
            chkTriggerOnEmpty.Content = LMC.Word["trigger_empty", LMC.TranslateTypes.UpperFirstLetters];

            ////FROM WMI
            tabTxtWMI.Header = LMC.Word["from_wmi", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // WMI section. labelWMI1 gets no trailing colon while labelWMI2 does.
            labelWMI1.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters];
            labelWMI2.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            groupBoxWMIQuery.Header = LMC.Word["wmi_query", LMC.TranslateTypes.UpperFirstLetters];
            textBlockWMI.Content = LMC.Word["wmi_query", LMC.TranslateTypes.UpperFirstLetters] + ":";
            textBlockWMI2.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkWMIReadOnly.Content = LMC.Word["read_only", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkWMIHidden.Content = LMC.Word["hidden", LMC.TranslateTypes.UpperFirstLetters];
            testWMIQ.Text = LMC.Word["test_wmi_query", LMC.TranslateTypes.UpperFirstLetters];

            ////FROM SSH
            tabTxtSSH.Header = LMC.Word["from", LMC.TranslateTypes.UpperFirstLetters] + " SSH";
            // SSH section. The tab header at the start of this block joins the "from" lookup with
            // a literal " SSH", so only the first word passes through translation.
            groupBoxSSHConnection.Header = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];
            labelSSH1.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelSSH2.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnConnectionSSHHint.Content = LMC.Word["connect", LMC.TranslateTypes.UpperFirstLetters];
            // "SSH " is a literal prefix, so only the word "script" passes through translation.
            // The group box header and the label beside it get the same combined text.
            groupBoxSSHQuery.Header = "SSH " + LMC.Word["script", LMC.TranslateTypes.UpperFirstLetters];
            textBlockSSH.Content = "SSH " + LMC.Word["script", LMC.TranslateTypes.UpperFirstLetters];
            textBlockSSH2.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            ATB_chkSSHReadOnly.Content = LMC.Word["read_only", LMC.TranslateTypes.UpperFirstLetters];
            ATB_chkSSHHidden.Content = LMC.Word["hidden", LMC.TranslateTypes.UpperFirstLetters];
            // Uses OnlyFirst here, while testSSHQuery1 further down looks up the same key with
            // UpperAllLetters.
            testSSHQuery.Text = LMC.Word["test_ssh_query", LMC.TranslateTypes.OnlyFirst];


            ////CUSTOM VALUES
            tabCustom.Header = LMC.Word["custom_values", LMC.TranslateTypes.UpperFirstLetters];
            // The "display_type" key with the same option is looked up for four separate labels,
            // each a distinct control that must be captioned on its own.
            lblDisplayNameX.Content = LMC.Word["display_type", LMC.TranslateTypes.UpperFirstLetters];
            lblCBPSTyp.Content = LMC.Word["display_type", LMC.TranslateTypes.UpperFirstLetters];
            lblCBSSHType.Content = LMC.Word["display_type", LMC.TranslateTypes.UpperFirstLetters];
            lblCBWMIType.Content = LMC.Word["display_type", LMC.TranslateTypes.UpperFirstLetters];
            lblDisplayName.Content = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            chkOptional.Content = LMC.Word["optional", LMC.TranslateTypes.UpperFirstLetters];

            // Captions for the custom-values editor: display name and value inputs, a result label
            // and the add, edit and remove texts.
            label21.Content = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters];
            label22.Content = LMC.Word["value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblnM12.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters];
            prvWADD.Text = LMC.Word["add", LMC.TranslateTypes.UpperFirstLetters];
            prvWEdit.Text = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];
            prvwRemove.Text = LMC.Word["remove", LMC.TranslateTypes.UpperFirstLetters];

            ////FROM DB
            tabDB.Header = LMC.Word["from_database", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // Database section of the list-type sources. composeSQL and txtComposeTBDB both get
            // the "compose" text.
            lbllDisplayType.Content = LMC.Word["display_type", LMC.TranslateTypes.UpperFirstLetters];
            label3.Content = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters] + ":";
            composeSQL.Text = LMC.Word["compose", LMC.TranslateTypes.UpperFirstLetters];
            txtComposeTBDB.Text = LMC.Word["compose", LMC.TranslateTypes.UpperFirstLetters];
            label2.Content = LMC.Word["command", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label112.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            ////FROM ACTIVE DIRECTORY
            tabAD.Header = LMC.Word["from_active_directory", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // This label appends ": " with a trailing space, while the other labels append ":"
            // alone.
            lblDisplay788.Content = LMC.Word["display_type", LMC.TranslateTypes.UpperFirstLetters] + ": ";
            lblDispProperty.Content = LMC.Word["display_property", LMC.TranslateTypes.UpperFirstLetters];
            sentProperty.Content = LMC.Word["sent_property", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label114.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            ////FROM POWERSHELL
            tabPSScript.Header = LMC.Word["from_powershell", LMC.TranslateTypes.UpperFirstLetters] + "...";
            labelPS1Combo.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelPS2Combo.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            textBlock1.Content = LMC.Word["powershell_script", LMC.TranslateTypes.UpperFirstLetters] + ":";
            textBlock2.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            tstScriptEx.Text = LMC.Word["test_script", LMC.TranslateTypes.UpperFirstLetters];

            ////FROM WMI
            tabWMI.Header = LMC.Word["from_wmi", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // Captions for the two WMI view-mode radio buttons, followed by the WMI connection and
            // query captions for this source.
            tabWMI_radioButtonCombo.Content = LMC.Word["combobox_view", LMC.TranslateTypes.UpperFirstLetters];
            tabWMI_radioButtonList.Content = LMC.Word["list_view", LMC.TranslateTypes.UpperFirstLetters];

            groupBoxCBWMIConnection.Header = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];
            labelWMI3.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelWMI4.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            groupBoxCBWMIQuery.Header = LMC.Word["wmi_query", LMC.TranslateTypes.UpperFirstLetters];
            labelWMI6.Content = LMC.Word["wmi_query", LMC.TranslateTypes.UpperFirstLetters];
            labelWMI7.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            tstWMIQuery4.Text = LMC.Word["test_wmi_query", LMC.TranslateTypes.UpperFirstLetters];

            ////FROM SSH
            tabSSH.Header = LMC.Word["from_ssh", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // SSH section of the list-type sources. Its tab header uses the "from_ssh" key instead
            // of joining "from" with a literal as the text-box SSH tab does.
            groupBoxCBSSHConnection.Header = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];
            labeSSH3.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelSSH4.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            CB_btnConnectionSSHHint.Content = LMC.Word["connect", LMC.TranslateTypes.UpperFirstLetters];
            labelSSH7.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            testSSHQuery1.Text = LMC.Word["test_ssh_query", LMC.TranslateTypes.UpperAllLetters];

            ////VM
            ADP_rbAdvanced.Content = LMC.Word["advanced", LMC.TranslateTypes.UpperFirstLetters];
            label23.Content = LMC.Word["location_display_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label7.Content = LMC.Word["location", LMC.TranslateTypes.UpperFirstLetters] + ":";
            prvwValue89.Text = LMC.Word["preview_value", LMC.TranslateTypes.UpperFirstLetters];


            //// ACTIVE DIRECTORY USER SELECTION
            label71.Content = LMC.Word["display_value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label93.Content = LMC.Word["domain_path", LMC.TranslateTypes.UpperFirstLetters] + ":";

            prvwAdd76.Text = LMC.Word["add", LMC.TranslateTypes.UpperFirstLetters];
            prvwwEdit.Text = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];
            removeButtonTXT.Text = LMC.Word["remove", LMC.TranslateTypes.UpperFirstLetters];
            btnSetDefault.Text = LMC.Word["set_default", LMC.TranslateTypes.UpperFirstLetters];
            prvxValues.Text = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            txtCBpreview.Text = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            txtCBPreviewAD.Text = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];

            //// STRUCTURED ITEMS I TAB COMPLEX
            SI_chkHidden.Content = LMC.Word["hidden", LMC.TranslateTypes.UpperFirstLetters];

            ////// VMware - Virtual Machine Picker ///////
            VMP_chkShowGetInfo.Content = LMC.Word["show_get_info", LMC.TranslateTypes.UpperFirstLetters];
            // "VM" is a literal joined with a space to the looked-up "attributes_configuration"
            // text. groupBox5HV further down uses the single key "vm_attributes_configuration"
            // instead.
            groupBox5.Header = "VM" + " " + LMC.Word["attributes_configuration", LMC.TranslateTypes.UpperFirstLetters];
            VMP_btnGetVMList.Content = LMC.Word["get_vm_list", LMC.TranslateTypes.UpperFirstLetters] + " =>";
            lblAttr.Content = LMC.Word["available_attributes", LMC.TranslateTypes.OnlyFirst] + ":";
            label14.Content = LMC.Word["selected_vm_attributes", LMC.TranslateTypes.UpperFirstLetters] + ":";

            /////// VMware - Virtual Machine Picker RESX - Hyper-V /////
            label10HV.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label11HV.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            VMP_btnTestConnectionHV.Content = LMC.Word["test_connection", LMC.TranslateTypes.UpperFirstLetters];
            // TranslateControlsContent.TranslateButtonContent receives an English source text
            // picked from _hasCertificate: "Clear certificate" when the flag is true, "Set
            // certificate" otherwise. The flag is read only at this point of the constructor, so
            // its value during construction decides which text is passed.
            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate, _hasCertificate ? "Clear certificate" : "Set certificate");

            VMP_chkShowGetInfoHV.Content = LMC.Word["show_get_info", LMC.TranslateTypes.UpperFirstLetters];
            groupBox5HV.Header = LMC.Word["vm_attributes_configuration", LMC.TranslateTypes.UpperFirstLetters];
            // Each certificate button is paired with its own flag. btnConnectionCertificate1
            // follows _hasCertificate1 and btnConnectionCertificateADUS follows _hasCertificate2,
            // with the same Clear/Set choice as above.
            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate1, _hasCertificate1 ? "Clear certificate" : "Set certificate");
            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificateADUS, _hasCertificate2 ? "Clear certificate" : "Set certificate");

            btn_AssignParameters.Content = LMC.Word["assign_unassign", LMC.TranslateTypes.UpperFirstLetters];

            //////////// PARAMETER GROUPS LANGUAGE IMPLEMENTATION

            grpParameterGroups.Header = LMC.Phrase["Parameter Groups"];
            // From here on the code mostly uses LMC.Phrase, which is indexed by the English text
            // itself rather than by a key and a TranslateTypes option.
            btn_AddParameterGroup.Content = LMC.Phrase["Add"];
            btn_EditParameterGroup.Content = LMC.Phrase["Edit"];
            btn_DeleteParameterGroup.Content = LMC.Phrase["Delete"];

            grpBoxParameters.Header = LMC.Phrase["Parameters"];
            lblParamType.Content = LMC.Phrase["Please select a parameter type:"];
            chkDescription.Content = LMC.Phrase["Parameter help:"];
            lblDomain.Content = LMC.Phrase["Domain:"];
            btnCancelText.Text = LMC.Phrase["Cancel"];
            // The save button text joins two lookups of different kinds with a literal " & ": the
            // "Save" phrase and the "close" word with UpperFirstLetters.
            btnSaveTxt.Text = LMC.Phrase["Save"] + " & " + LMC.Word["close", LMC.TranslateTypes.UpperFirstLetters];
            btnInsertGlobalVariable.Content = LMC.Phrase["Insert Global Variable"];
            btnInsertDependency.Content = LMC.Phrase["Insert Dependency"];

            // Captions for the dependency tab and grid columns, then the context-menu items that
            // move parameter groups and parameters and assign or unassign a group.
            tabItemDependencies.Header = LMC.Phrase["Parameter Dependencies"];
            gridDep.Header = LMC.Phrase["Dependency"];
            gridVal.Header = LMC.Phrase["Test Value"];
            lblFilterGV.Content = LMC.Phrase["Filter"] + ":";
            paramGrpUp.Header = LMC.Phrase["Move Parameter Group Up"];
            paramGrpDown.Header = LMC.Phrase["Move Parameter Group Down"];
            ctxMoveParamUp.Header = LMC.Phrase["Move Parameter Up"];
            ctxMoveParamDown.Header = LMC.Phrase["Move Parameter Down"];
            mi_AssignGroup.Header = LMC.Phrase["Assign Parameter Group"];
            mi_UnassignGroup.Header = LMC.Phrase["Unassign Parameter Group"];

            //global variables
            tabItemGV.Header = LMC.Phrase["Global Variables"];

            //VMware - Virtual Machine Picker TRANSLATION
            label10.Content = LMC.Phrase["Username"] + ":";
            // Captions for the VMware virtual machine picker's connection and source settings.
            label11.Content = LMC.Phrase["Password"] + ":";
            VMP_btnTestConnection.Content = LMC.Phrase["Test Connection"];
            groupBox7.Header = LMC.Phrase["VM Source"];
            groupBox4.Header = LMC.Phrase["Connection"];
            groupBoxWMIConnection.Header = LMC.Phrase["Connection"];
            grpBoxConnection.Header = LMC.Phrase["Connection"];
            VMP_chkRecursive.Content = LMC.Phrase["Recursive Search"];
            VMP_chkTemplates.Content = LMC.Phrase["Templates"];

            // Captions for the date picker's default-value and rendering radio buttons.
            DP_rbDefault_Current.Content = LMC.Phrase["Current Date"];
            DP_rbDefault_Blank.Content = LMC.Phrase["Blank"];
            // The date format hint is a literal, so it is the same in every language. Here it
            // follows the phrase with no space; for CheckMinMax it follows with a space.
            DP_rbDefault_Specify.Content = LMC.Phrase["Specify Value"] + "(dd/mm/yyyy)";
            CheckMinMax.Content = LMC.Phrase["Specify Min/Max Value"] + " (dd/mm/yyyy)";
            chkToday.Content = LMC.Phrase["Don't allow values prior to workflow start date"];
            txtValInterval.Text = LMC.Phrase["Validation Interval"];
            groupBox9.Header = LMC.Phrase["Default Value"];
            groupBox8.Header = LMC.Phrase["Rendering"];
            DP_rbRendering_Enabled.Content = LMC.Phrase["Enabled"];
            DP_rbRendering_Disabled.Content = LMC.Phrase["Disabled"];
            DP_rbRendering_Hidden.Content = LMC.Phrase["Hidden"];

            // This label shows a fixed message rather than a setting, for parameter types that
            // need no configuration.
            label18.Content = LMC.Phrase["This parameter does not require any configuration"];

            LU_chkHidden.Content = LMC.Phrase["Hidden"];
            label28.Content = LMC.Phrase["Password"] + ":";
            label29.Content = LMC.Phrase["Confirm"] + ":";
            PB_chkHide.Content = LMC.Phrase["Hidden"];

            // Captions for the checkbox parameter type: the prompt, the hidden and read-only
            // options, and the checked and unchecked default states.
            lblCheckbox.Content = LMC.Phrase["Please choose the default checkbox state:"];
            chkCBHidden.Content = LMC.Phrase["Hidden"];
            chkCBReadOnly.Content = LMC.Phrase["Read Only"];

            chkRBTrue.Content = LMC.Phrase["Checked"];
            chkRBFalse.Content = LMC.Phrase["Unchecked"];

            VMwareHPConGroup.Header = LMC.Phrase["Connection"];
            // Captions for the VMware host picker's connection, datacenter and host fields. The
            // "Get Datacenters" button appends "=>" with no space, unlike "get_vm_list" above,
            // which uses " =>".
            lblHostPickerUsername.Content = LMC.Phrase["Username"] + ":";
            lblHostPickerPassword.Content = LMC.Phrase["Password"] + ":";
            VMwareHP_btnTestConnection.Content = LMC.Phrase["Test Connection"];
            lblDatacenter.Content = LMC.Phrase["Selected Datacenter"] + ":";
            VMwareHP_btnGetDatacenters.Content = LMC.Phrase["Get Datacenters"] + "=>";
            btn_clearDatacenters.Content = LMC.Phrase["Clear"];
            label81.Content = LMC.Phrase["Host"] + ":";

            groupBox41.Header = LMC.Phrase["Connection"];
            VMP_btnGetVMListHV.Content = LMC.Phrase["Get VM list"] + "=>";

            //VMXD HOST GENERAL TAB
            groupBox4XD.Header = LMC.Phrase["Connection"];
            // Captions for the general connection tab of this VM host variant.
            label8XD.Content = LMC.Phrase["Host"] + ":";
            label10XD.Content = LMC.Phrase["Username"] + ":";
            label11XD.Content = LMC.Phrase["Password"] + ":";
            VMP_btnTestConnectionXD.Content = LMC.Phrase["Test Connection"];

            //VMXD HOST VM SOURCE TAB
            groupBox7XD.Header = LMC.Phrase["VM Source"];
            VM_FullPathXD.Content = LMC.Phrase["Full Path"];

            //VMXD HOST VM ATTRIBUTES CONF
            groupBox5XD.Header = LMC.Phrase["VM Attributes Configuration"];
            VMP_btnGetVMListXD.Content = LMC.Phrase["Get VM list"] + "=>";

            //GOOGLE DRIVE
            lblClientID.Content = LMC.Phrase["Client ID"] + ":";
            // Credential labels for the Google Drive section. lblClientID and lblClientGDrive get
            // the same "Client ID" text.
            lblAccessToken.Content = LMC.Phrase["Access Token"] + ":";
            lblClientGDrive.Content = LMC.Phrase["Client ID"] + ":";
            lblClientSecret.Content = LMC.Phrase["Client Secret"] + ":";

            //ACTIVE DIRECTORY USER SELECTION QUERY/ SELECTION PROPERTIES
            lblDatasourceType.Content = LMC.Phrase["Datasource Type"] + ":";
            // Captions for the Active Directory user selection datasource settings. cbi1 gets the
            // text for the "From AD" datasource option.
            cbi1.Content = LMC.Phrase["From AD"];
            lblADUFilter.Content = LMC.Phrase["AD Filter"] + ":";
            btnAddtxt.Text = LMC.Phrase["Add"];
            txtBtnRemove.Text = LMC.Phrase["Remove"];

            //SLIDER
            lblSelectedProp.Content = LMC.Phrase["Selected Property"];
            // Slider captions: the slider type choice between number and text, the min, max and
            // step fields, the display and sent values, and the item list buttons.
            sliderType.Content = LMC.Phrase["Slider Type"] + ":";
            cmb1N.Content = LMC.Phrase["Number"];
            cmb2T.Content = LMC.Phrase["Text"];
            lblMinVal.Content = LMC.Phrase["Min Value"] + ":";
            lblMaxVal.Content = LMC.Phrase["Max Value"] + ":";
            lblStep.Content = LMC.Phrase["Step"] + ":";
            lblSliderDispVal.Content = LMC.Phrase["Display Value"] + ":";
            lblSliderSentVal.Content = LMC.Phrase["Sent Value"] + ":";
            btnSliderAdd.Content = LMC.Phrase["Add item"];
            btnSliderMoveUp.Content = LMC.Phrase["Move UP"];
            btnSliderMoveDown.Content = LMC.Phrase["Move DOWN"];
            btnSliderRemove.Content = LMC.Phrase["Remove item"];

            //DEPENDENCY TRIGGERED
            rb_auto.Content = LMC.Phrase["Automatic"];
            // Captions for the dependency-trigger radios whose checked state was chosen earlier
            // from TriggerDependencyOnNext. Both radios are captioned again near the end of the
            // constructor, and those later assignments are the ones left in place.
            rb_navi.Content = LMC.Phrase["On Navigation Global (Next)"];
            lbl_dependencyTrigger.Content = LMC.Phrase["Dependency Trigger Behaviour"];

            // Caption for the visibility expression field and its test button.
            lblVisExpression.Content = LMC.Word["visibility_expression", LMC.TranslateTypes.UpperFirstLetters];
            btnTestNcalc.Content = LMC.Word["test_vis_expr", LMC.TranslateTypes.UpperFirstLetters];

            // Captions for the global regular expression and its test value, followed by the
            // interactivity and from-GV checkboxes.
            lblRegularExpression.Content = LMC.Word["regular_expression", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label_txtRegexTestGlobal.Content = LMC.Word["test_value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            chkKeyboardInteractive.Content = LMC.Word["interactivity", LMC.TranslateTypes.UpperFirstLetters];
            chkFromContent.Content = LMC.Word["from_gv", LMC.TranslateTypes.UpperFirstLetters];

            // Three separate browse captions, each set on its own control.
            btnBrowseADtxt.Text = LMC.Word["browse", LMC.TranslateTypes.UpperFirstLetters];
            btnBrowseCBtxt.Text = LMC.Word["browse", LMC.TranslateTypes.UpperFirstLetters];
            txtADBrowse.Text = LMC.Word["browse", LMC.TranslateTypes.UpperFirstLetters];

            btnAddUser.Content = LMC.Phrase["Add"];
            btnRemoveSelectedADUS.Content = LMC.Phrase["Remove"];

            lblResult.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            // Caption for the save-configuration-profile checkbox, followed by the system info tab
            // and its seven checkbox options.
            cb_SaveConfiguration.Content = LMC.Word["Save_Configuration_Profile", LMC.TranslateTypes.UpperFirstLetters];
            tabSystemInfo.Header = LMC.Word["system_info", LMC.TranslateTypes.UpperFirstLetters];
            txtSysInfoType.Text = LMC.Word["system_info_type", LMC.TranslateTypes.UpperFirstLetters] + ":";
            sysCboxMachine.Content = LMC.Word["machine_name", LMC.TranslateTypes.UpperFirstLetters];
            sysCboxDomain.Content = LMC.Word["domain", LMC.TranslateTypes.UpperFirstLetters];
            sysCboxPhysicalMem.Content = LMC.Word["physical_memory", LMC.TranslateTypes.UpperFirstLetters];
            sysCboxProcessorId.Content = LMC.Word["processor_id", LMC.TranslateTypes.UpperFirstLetters];
            sysCPUSpeed.Content = LMC.Word["cpu_speed", LMC.TranslateTypes.UpperFirstLetters];
            sysCPUMaker.Content = LMC.Word["cpu_maker", LMC.TranslateTypes.UpperFirstLetters];
            sysCboxBoardMaker.Content = LMC.Word["board_maker", LMC.TranslateTypes.UpperFirstLetters];


            // label6 and label61 are two controls that receive the same "object_type" caption.
            label6.Content = LMC.Word["object_type", LMC.TranslateTypes.UpperFirstLetters];

            label61.Content = LMC.Word["object_type", LMC.TranslateTypes.UpperFirstLetters];

            //ActiveDirectory Users and Groups Advanced Display Value language implementation
            adpAVDVCol.Header = LMC.Word["display_value", LMC.TranslateTypes.UpperFirstLetters];
            // Column headers for the Active Directory advanced display value grid.
            adpAVDPCol.Header = LMC.Word["domain_path", LMC.TranslateTypes.UpperFirstLetters];
            adpAVDFCol.Header = LMC.Word["default_value", LMC.TranslateTypes.UpperFirstLetters];

            //powershell content implementation
            btnPreviewADUS.Content = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            // The PowerShell, SSH, database and WMI preview buttons below all share the
            // "preview_values" key, and each has its own result label.
            btnPreviewPS.Content = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];

            lblResPS.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            //ssh content implementation
            btnPreviewSSH.Content = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            lblResSSH.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            //up database language implementation
            btnPreviewDB.Content = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            lblResDB.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            //wmj language implementation
            btnPreviewWMI.Content = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            lblResWMI.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            // Credential and connection captions for the Active Directory user selection sources:
            // PowerShell, SSH, WMI and database.
            labelPSADUS.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelPSADUS2.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";

            //// ACTIVE DIRECTORY USERS SELECTION SSH
            labelSSHADUS.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelSSHADUS2.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            ADUS_btnConnectionSSHHint.Content = LMC.Word["connect", LMC.TranslateTypes.UpperFirstLetters];
            // This button was already passed to TranslateButtonContent earlier in the constructor.
            // If that call set its Content, this direct assignment replaces it with the
            // "set_certificate" text, whatever _hasCertificate2 held.
            btnConnectionCertificateADUS.Content = LMC.Word["set_certificate", LMC.TranslateTypes.UpperFirstLetters];
            chkFromContentADUS.Content = LMC.Word["from_content", LMC.TranslateTypes.UpperFirstLetters];

            ////// ACTIVE DIRECTORY USERS SELECTION WMI
            labelWMIADUS.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            labelWMIADUS2.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";

            labelADUSConnection.Content = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];
            txtComposeADUSDB.Text = LMC.Word["compose", LMC.TranslateTypes.UpperFirstLetters];
            labelADUSCommand.Content = LMC.Word["command", LMC.TranslateTypes.UpperFirstLetters];

            TB_chkReadOnly.Content = LMC.Word["read_only", LMC.TranslateTypes.UpperFirstLetters];
            TB_chkHidden.Content = LMC.Word["hidden", LMC.TranslateTypes.UpperFirstLetters];
            // These are the final caption assignments for the two dependency-trigger radios, so
            // the "OnNext" key text, not the earlier "On Navigation Global (Next)" phrase, is what
            // rb_navi shows after construction.
            rb_auto.Content = LMC.Phrase["Automatic"];
            rb_navi.Content = LMC.Word["OnNext", LMC.TranslateTypes.UpperFirstLetters];
            // Each trigger mode gets a tooltip looked up from its own key.
            rb_auto.ToolTip = LMC.Word["AutomaticTooltip", LMC.TranslateTypes.UpperFirstLetters];
            rb_navi.ToolTip = LMC.Word["OnNextTooltip", LMC.TranslateTypes.UpperFirstLetters];
            // ACTIVE DIRECTORY USER SELECTION GUI
            cb_saveGUI.Content = LMC.Word["custom_portal_parameters_gui", LMC.TranslateTypes.OnlyFirst];
            // Captions for the Active Directory user selection GUI checkbox and edit action, then
            // the grid reader settings, which start with the column separator, value, result and
            // run captions.
            editGUI.Text = LMC.Word["edit_gui", LMC.TranslateTypes.UpperFirstLetters];

            gridSeparatorLabel.Content = LMC.Word["grid_columns_separator", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabel22.Content = LMC.Word["value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlblnM12.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridprvWADD.Text = LMC.Word["run", LMC.TranslateTypes.UpperFirstLetters];

            gridLabel3x.Content = LMC.Word["columns", LMC.TranslateTypes.UpperFirstLetters] + ":";

            // GRID READERS DB
            gridtabDB.Header = LMC.Word["from_database", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // Database source of the grid readers. The "Compose" caption gets no colon here, while
            // txtComposePreselectDB further down appends one.
            gridLabel3.Content = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridComposeSQL.Text = LMC.Word["compose", LMC.TranslateTypes.UpperFirstLetters];

            // GRID READERS CUSTOM VALUES
            gridtabCustom.Header = LMC.Word["static", LMC.TranslateTypes.UpperFirstLetters];
            gridLabel2.Content = LMC.Word["command", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridLabel112.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            // GRID READERS DB
            gridPrevValuesDB.Text = LMC.Word["preview_values", LMC.TranslateTypes.UpperFirstLetters];
            // Each grid reader source has its own multiselect checkbox captioned with the same
            // key.
            gridStaticFlag.Content = LMC.Word["multiselect", LMC.TranslateTypes.UpperFirstLetters];

            // GRID READERS 
            gridSDBFlag.Content = LMC.Word["multiselect", LMC.TranslateTypes.UpperFirstLetters];


            //GRID READERS PS
            psScriptGridPS.Header = LMC.Phrase["PS Script"];

            ////// Grid Readers GUI PS
            gridgroupBoxCBSSHQuery.Header = LMC.Phrase["SSH Query"];

            // GRID READERS PS
            gridtabPSScript.Header = LMC.Word["from_powershell", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // PowerShell source of the grid readers: the tab header, test button and columns
            // label.
            gridtstScriptEx.Text = LMC.Word["test_script", LMC.TranslateTypes.UpperFirstLetters];
            gridLabel3ssx.Content = LMC.Word["columns", LMC.TranslateTypes.UpperFirstLetters] + ":";
            //GRID READERS SSH
            gridLabel3vssx.Content = LMC.Word["columns", LMC.TranslateTypes.UpperFirstLetters] + ":";
            // gridSPSFlag gets this same caption again near the end of the constructor.
            gridSPSFlag.Content = LMC.Word["multiselect", LMC.TranslateTypes.UpperFirstLetters];
            // GRID READERS GUI - PS
            gridPSConnection.Header = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];
            gridlabelPS1Combo.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabelPS2Combo.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            // The grid reader sources also have a machine field, captioned alongside the username
            // and password labels.
            gridlabelPS0Combo.Content = LMC.Word["machine", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridtextBlock2.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";

            // GRID READERS WMI
            gridtabWMI.Header = LMC.Word["from_wmi", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // WMI source of the grid readers, with its columns, multiselect, connection and query
            // captions.
            gridLabel3sdsx.Content = LMC.Word["columns", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridSWMIFlag.Content = LMC.Word["multiselect", LMC.TranslateTypes.UpperFirstLetters];
            gridgroupBoxCBWMIConnection.Header = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];
            gridlabelWMI3.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabelWMI4.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabelWMI5.Content = LMC.Word["machine", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridgroupBoxCBWMIQuery.Header = LMC.Word["wmi_query", LMC.TranslateTypes.UpperFirstLetters];
            gridlabelWMI6.Content = LMC.Word["wmi_query", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabelWMI7.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridtstWMIQuery4.Text = LMC.Word["test_wmi_query", LMC.TranslateTypes.UpperFirstLetters];

            // GRID READERS SSH
            gridtabSSH.Header = LMC.Word["from_ssh", LMC.TranslateTypes.UpperFirstLetters] + "...";
            // SSH source of the grid readers. The certificate button here takes its caption
            // straight from "set_certificate", with no certificate flag involved.
            gridLabel3ccssx.Content = LMC.Word["columns", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridSSSHFlag.Content = LMC.Word["multiselect", LMC.TranslateTypes.UpperFirstLetters];
            gridgroupBoxCBSSHConnection.Header = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];
            gridlabeSSH3.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabelSSH4.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabelSSH5.Content = LMC.Word["machine", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridCB_btnConnectionSSHHint.Content = LMC.Word["connect", LMC.TranslateTypes.UpperFirstLetters];
            gridbtnConnectionCertificate1.Content = LMC.Word["set_certificate", LMC.TranslateTypes.UpperFirstLetters];
            gridchkKeyboardInteractiveCB.Content = LMC.Word["interactivity", LMC.TranslateTypes.UpperFirstLetters];
            gridchkFromContent1.Content = LMC.Word["from_gv", LMC.TranslateTypes.UpperFirstLetters];
            // chkFromContent1 is captioned here among the grid reader controls, with the same
            // "from_gv" key as gridchkFromContent1.
            chkFromContent1.Content = LMC.Word["from_gv", LMC.TranslateTypes.UpperFirstLetters];
            gridgroupBoxCBSSHQuery.Header = LMC.Word["ssh_query", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridlabelSSH7.Content = LMC.Word["result", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gridtestSSHQuery1.Text = LMC.Word["test_ssh_query", LMC.TranslateTypes.UpperFirstLetters];

            // gridprvWADD and gridSPSFlag are set again to the same lookups they got earlier, so
            // their text does not change.
            gridprvWADD.Text = LMC.Word["run", LMC.TranslateTypes.UpperFirstLetters];
            gridSPSFlag.Content = LMC.Word["multiselect", LMC.TranslateTypes.UpperFirstLetters];

            //PRESELECT PARAMETER SECTION
            chkPreselection.Content = LMC.Phrase["Configure preselection"];
            // Captions for the preselection settings: the add and remove buttons, then one block
            // per source (PowerShell, database, Active Directory, WMI, SSH).
            btnAddPreselection.Content = LMC.Phrase["Add"];
            btnRemoveSelectedPreselection.Content = LMC.Phrase["Remove selected"];

            labelPSPreselect.Content = LMC.Phrase["Username"] + ":";
            labelPSPreselect2.Content = LMC.Phrase["Password"] + ":";
            labelPSPreselect3.Content = LMC.Phrase["Machine"] + ":";
            // Each preselection script source has its own cut, copy and paste context-menu items,
            // captioned separately.
            cutPSPreselect.Header = LMC.Phrase["Cut"];
            copyPSPreselect.Header = LMC.Phrase["Copy"];
            pastePSPreselect.Header = LMC.Phrase["Paste"];
            btnPreviewPSPreselect.Content = LMC.Phrase["Preview Values"];
            lblResPSPreselect.Content = LMC.Phrase["Result"] + ":";


            labelPreselectConnection.Content = LMC.Phrase["Connection"] + ":";
            // Unlike the other "compose" captions, this one comes from LMC.Phrase and ends in a
            // colon.
            txtComposePreselectDB.Text = LMC.Phrase["Compose"] + ":";
            labelPreselectCommand.Content = LMC.Phrase["Command"] + ":";
            btnPreviewDBPreselect.Content = LMC.Phrase["Preview Values"];
            lblResDBPreselect.Content = LMC.Phrase["Result"] + ":";

            // The ellipsis is appended outside the lookup, as with the tab headers.
            btnBrowsePreselecttxt.Text = LMC.Phrase["Browse"] + "...";


            label49Preselect.Content = LMC.Phrase["AD Filter"] + ":";
            label26Preselect.Content = LMC.Phrase["Attribute Name"] + ":";
            label126Preselect.Content = LMC.Phrase["Result"] + ":";
            prvwValue189Preselect.Text = LMC.Phrase["Preview Value"];

            // Captions for the WMI preselection source.
            labelWMIPreselect.Content = LMC.Phrase["Username"] + ":";
            labelWMIPreselect2.Content = LMC.Phrase["Password"] + ":";
            labelWMIPreselect3.Content = LMC.Phrase["Machine"] + ":";
            cutWMIPreselect.Header = LMC.Phrase["Cut"];
            copyWMIPreselect.Header = LMC.Phrase["Copy"];
            pasteWMIPreselect.Header = LMC.Phrase["Paste"];
            btnPreviewWMIPreselect.Content = LMC.Phrase["Preview Values"];
            lblResWMIPreselect.Content = LMC.Phrase["Result"] + ":";


            // Captions for the SSH preselection source.
            labelSSHPreselect.Content = LMC.Phrase["Username"] + ":";
            labelSSHPreselect2.Content = LMC.Phrase["Password"] + ":";
            labelSSHPreselect3.Content = LMC.Phrase["Machine"] + ":";
            Preselect_btnConnectionSSHHint.Content = LMC.Phrase["Connect"];
            chkFromContentPreselect.Content = LMC.Phrase["From content(GV)"];
            cutSSHPreselect.Header = LMC.Phrase["Cut"];
            copySSHPreselect.Header = LMC.Phrase["Copy"];
            pasteSSHPreselect.Header = LMC.Phrase["Paste"];

            btnPreviewSSHPreselect.Content = LMC.Phrase["Preview Values"];
            lblResSSHPreselect.Content = LMC.Phrase["Result"] + ":";

            // Caption for the reset-GUI action.
            resetGUI.Text = LMC.Phrase["Reset GUI"];


            // Labels and script buttons for the JavaScript output and input, which sit next to
            // cmbJsOutputTo and cmbJsInputFrom, the combo boxes filled earlier with the "No
            // variable" placeholder first.
            lblOutputTo.Content = LMC.Phrase["Output to"] + ":";
            lblInputFrom.Content = LMC.Phrase["Input from"] + ":";
            btnEditScriptJsOutput.Content = LMC.Phrase["Edit Output script"];
            btnEditScriptJsInput.Content = LMC.Phrase["Edit Input script"];


            // External editors
            btnPsTXTEditor.Content = LMC.Phrase["EDIT"];
            // Twelve editor buttons across the text-box, list and grid sources all get the "EDIT"
            // phrase, each assigned on its own control.
            btnTxtBoxWMIEditor.Content = LMC.Phrase["EDIT"];
            btnTxtBoxSSHEditor.Content = LMC.Phrase["EDIT"];
            btnPSEditor.Content = LMC.Phrase["EDIT"];
            btnWMIEditor.Content = LMC.Phrase["EDIT"];
            btSSHEditor.Content = LMC.Phrase["EDIT"];
            editPSExternal.Content = LMC.Phrase["EDIT"];
            editSSHExternal.Content = LMC.Phrase["EDIT"];
            editWMIExternal.Content = LMC.Phrase["EDIT"];
            gridbtnPsEdit.Content = LMC.Phrase["EDIT"];
            gridbtnWMIEdit.Content = LMC.Phrase["EDIT"];
            gridbtSSHEdit.Content = LMC.Phrase["EDIT"];

            // Time picker captions. The format hint is part of the looked-up phrase here, whereas
            // the date picker appends its hint as a literal.
            grpTpDefault.Header = LMC.Phrase["Default Value"];
            TP_rbDefault_Current.Content = LMC.Phrase["Current Time"];
            TP_rbDefault_Blank.Content = LMC.Phrase["Blank"];
            TP_rbDefault_Specify.Content = LMC.Phrase["Specify Value (hh:mm:ss)"];
            grpRendering.Header = LMC.Phrase["Rendering"];
            TP_rbRendering_Enabled.Content = LMC.Phrase["Enabled"];
            TP_rbRendering_Disabled.Content = LMC.Phrase["Disabled"];
            TP_rbRendering_Hidden.Content = LMC.Phrase["Hidden"];
            chkTime.Content = LMC.Phrase["Allow time selection in portal"];

            // Captions for the single and multiple selection modes of the Active Directory user
            // selection.
            rbADUSMultiple.Content = LMC.Phrase["Multiple Selection"];
            rbADUSSingle.Content = LMC.Phrase["Single Selection"];

            //Multiple parameter/variable tasks tranlsation
            this.tabIParameters.Header = LMC.Phrase["Parameters"];
            // The constructor ends with the captions for the parameters and local-variables tabs,
            // the name column, and the add and remove variable buttons.
            this.tabILocalVariables.Header = LMC.Phrase["Local Variables"];
            this.localVarNameCol.Header = LMC.Phrase["Name"];
            this.btnAddTask.Text = LMC.Phrase["Add variable"];
            this.btnRemoveTask.Text = LMC.Phrase["Remove variable"];
        }
        #endregion
    }
}
