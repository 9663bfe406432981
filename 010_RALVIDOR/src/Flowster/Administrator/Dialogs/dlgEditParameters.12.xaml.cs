/*
 * Declares, as internal fields of the dlgEditParameters window, each control the parameter editor
 * works with, and connects their events to handler methods of the same partial class in
 * WireLayoutEvents. Every control is built by its own field initializer when the window object is
 * constructed, so it already exists, non-null, by the time WireLayoutEvents subscribes to it.
 * After that, control passes from WPF input events into those handlers. Sections that mirror each
 * other often send their hint and example buttons to one shared handler. WireLayoutEvents must run
 * once, before the window is shown.
 */
using MahApps.Metro.Controls;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using ICSharpCode.AvalonEdit;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        #region Layout
        /// <summary>
        /// Field initializers run in declaration order, ahead of any constructor body. By the time
        /// constructor code or WireLayoutEvents runs, each of these controls is therefore a live
        /// instance and none is null. Internal access lets other parts of this partial class, and
        /// other code in the assembly, reach the controls directly.
        /// </summary>
        internal ScrollViewer ScrollViewerDynamicSize = new ScrollViewer();
        internal GroupBox grpParameterGroups = new GroupBox();
        /// <summary>
        /// lv_ParamsGrp is the only selector in the group-management block that WireLayoutEvents
        /// wires, through SelectionChanged. Selector raises that event for code-driven changes to
        /// SelectedItem as well as for user clicks, so code that reselects a group runs the handler
        /// again.
        /// </summary>
        internal ListView lv_ParamsGrp = new ListView();
        /// <summary>
        /// The menu itself gets no handler. Of its items, paramGrpUp and paramGrpDown are wired,
        /// each to its own Click handler (MoveParamGrpUp_Click and MoveParamGrpDown_Click).
        /// </summary>
        internal ContextMenu mnuParameterGroups = new ContextMenu();
        internal MenuItem paramGrpUp = new MenuItem();
        internal MenuItem paramGrpDown = new MenuItem();
        internal Button btn_AddParameterGroup = new Button();
        internal Button btn_EditParameterGroup = new Button();
        internal Button btn_DeleteParameterGroup = new Button();
        internal Button btn_AssignParameters = new Button();
        internal GroupBox grpBoxParameters = new GroupBox();
        internal DockPanel lvParamListParent = new DockPanel();
        internal TabItem tabIParameters = new TabItem();
        /// <summary>
        /// lvParamList is a DataGrid, not a ListView. WireLayoutEvents attaches four handlers to
        /// it: one for selection, one for a pointer press, one for motion and one for left-button
        /// release.
        /// </summary>
        internal DataGrid lvParamList = new DataGrid();
        /// <summary>
        /// mnuParameters has no handler of its own. Its four items (move up, move down, assign
        /// group, unassign group) each get a separate Click handler.
        /// </summary>
        internal ContextMenu mnuParameters = new ContextMenu();
        internal MenuItem ctxMoveParamUp = new MenuItem();
        internal MenuItem ctxMoveParamDown = new MenuItem();
        internal MenuItem mi_AssignGroup = new MenuItem();
        internal MenuItem mi_UnassignGroup = new MenuItem();
        internal DataGridTextColumn paramNameCol = new DataGridTextColumn();
        internal DataGridTextColumn displayNameCol = new DataGridTextColumn();
        /// <summary>
        /// These three columns build their cells from templates, unlike the text columns around
        /// them. SelectionChanged is a bubbling routed event, so a selector placed inside one of
        /// these templates would also raise it at lvParamList's handler. That handler would have to
        /// tell such events apart through e.OriginalSource.
        /// </summary>
        internal DataGridTemplateColumn userInterfaceCol = new DataGridTemplateColumn();
        internal DataGridTemplateColumn requiredCol = new DataGridTemplateColumn();
        internal DataGridTemplateColumn dependsOnCol = new DataGridTemplateColumn();
        internal DataGridTextColumn typeCol = new DataGridTextColumn();
        internal DataGridTextColumn paramTypeCol = new DataGridTextColumn();
        internal TabItem tabILocalVariables = new TabItem();
        internal ListView lvJavascriptVariables = new ListView();
        internal GridViewColumn localVarNameCol = new GridViewColumn();
        internal TextBox txtAddJSVar = new TextBox();
        internal Button btnAddVariable = new Button();
        /// <summary>
        /// btnAddTask and btnRemoveTask are TextBlocks, so they have no Click event. The Click
        /// handlers are attached to btnAddVariable and btnRemoveVariable instead.
        /// </summary>
        internal TextBlock btnAddTask = new TextBlock();
        internal Button btnRemoveVariable = new Button();
        internal TextBlock btnRemoveTask = new TextBlock();
        /// <summary>
        /// sp_dependencyOptions is watched through IsEnabledChanged. That is a dependency-property
        /// change notification rather than a routed event, and it fires when the effective value
        /// flips, including when a disabled ancestor coerces this panel to disabled.
        /// </summary>
        internal StackPanel sp_dependencyOptions = new StackPanel();
        internal Label lbl_dependencyTrigger = new Label();
        /// <summary>
        /// rb_auto and rb_navi are wired to Click rather than Checked. Their handlers therefore run
        /// only on user activation, even when the button was already checked. Setting IsChecked
        /// from code does not reach them.
        /// </summary>
        internal RadioButton rb_auto = new RadioButton();
        internal RadioButton rb_navi = new RadioButton();
        /// <summary>
        /// chkTriggerOnEmpty gets no Checked or Unchecked handler in WireLayoutEvents, unlike most
        /// check boxes in this window.
        /// </summary>
        internal CheckBox chkTriggerOnEmpty = new CheckBox();
        internal GroupBox grpBoxControlType = new GroupBox();
        /// <summary>
        /// The sixteen control-type radio buttons from rbTextBox through rbTimePicker each have
        /// their own Checked handler and no Unchecked handler. A button losing its check runs
        /// nothing here. Setting IsChecked to true from code raises Checked just as a click does.
        /// </summary>
        internal RadioButton rbTextBox = new RadioButton();
        internal RadioButton rbComboBox = new RadioButton();
        internal RadioButton rbADP = new RadioButton();
        internal RadioButton rbVMP = new RadioButton();
        internal RadioButton rbVMwareHP = new RadioButton();
        internal RadioButton rbDTP = new RadioButton();
        internal RadioButton rbFileBrowser = new RadioButton();
        internal RadioButton rbLoggedUser = new RadioButton();
        internal RadioButton rbPB = new RadioButton();
        internal RadioButton rbCP = new RadioButton();
        internal RadioButton rbCheckBox = new RadioButton();
        internal RadioButton rbADUSelector = new RadioButton();
        internal RadioButton rbSlider = new RadioButton();
        internal RadioButton rbGrid = new RadioButton();
        internal RadioButton rbSystemInfo = new RadioButton();
        internal RadioButton rbTimePicker = new RadioButton();
        /// <summary>
        /// WireLayoutEvents sets typeConfiguration's Content to a new Grid and wires that Grid's
        /// focus events.
        /// </summary>
        internal GroupBox typeConfiguration = new GroupBox();
        internal ColumnDefinition ui_grdviewClmntabCtrlConfig = new ColumnDefinition();
        /// <summary>
        /// tabCtrlConfig's SelectionChanged handler receives the event bubbling up from any
        /// selector nested inside it, such as a combo box or an inner tab control, as well as from
        /// its own tab switches.
        /// </summary>
        internal MetroTabControl tabCtrlConfig = new MetroTabControl();
        internal MetroTabItem tabTextBox = new MetroTabItem();
        internal MetroTabControl tabctrlATBType = new MetroTabControl();
        internal MetroTabItem tabTxt = new MetroTabItem();
        internal Label txtStandardType = new Label();
        /// <summary>
        /// TB_radNormal and TB_radRegEx each handle only Checked. Selecting one of them runs only
        /// that button's handler.
        /// </summary>
        internal RadioButton TB_radNormal = new RadioButton();
        internal RadioButton TB_radRegEx = new RadioButton();
        internal Label label17 = new Label();
        /// <summary>
        /// TB_txtRowCount is wired to KeyDown, which is raised before the typed character enters
        /// the text. A handler reading Text at that point sees the value as it was before the key.
        /// </summary>
        internal TextBox TB_txtRowCount = new TextBox();
        /// <summary>
        /// TB_chkNormalDefaultValue has both Checked and Unchecked handlers, so either direction of
        /// a toggle runs code. With the default two-state check box, the unwired Indeterminate
        /// state cannot be reached by clicking.
        /// </summary>
        internal CheckBox TB_chkNormalDefaultValue = new CheckBox();
        internal TextBox TB_txtNormalDefaultValue = new TextBox();
        internal Label label_txtregex = new Label();
        internal TextBox TB_txtRegEx = new TextBox();
        internal Button TB_btnExamples = new Button();
        internal Label label_txtRegexTest = new Label();
        internal TextBox TB_txtRegExTest = new TextBox();
        internal Button TB_btnTest = new Button();
        internal CheckBox TB_chkReadOnly = new CheckBox();
        internal CheckBox TB_chkHidden = new CheckBox();
        internal StackPanel stpDomainValidation = new StackPanel();
        internal Label lblDomain = new Label();
        internal ComboBox cmbDomains = new ComboBox();
        internal Button btnReset = new Button();
        /// <summary>
        /// These two are RadioButtonExtension instances from the
        /// RALVIDOR.Flowster.Administrator.Classes namespace. WireLayoutEvents attaches no events
        /// to them.
        /// </summary>
        internal RadioButtonExtension TB_chkadauto = new RadioButtonExtension();
        internal RadioButtonExtension TB_chkadval = new RadioButtonExtension();
        internal MetroTabItem tabTxtDB = new MetroTabItem();
        internal Label label51 = new Label();
        internal TextBox ATB_txtSQLConnection = new TextBox();
        internal Button ATB_btnSetSQLCn = new Button();
        internal TextBlock txtComposeTBDB = new TextBlock();
        internal Label label50 = new Label();
        /// <summary>
        /// ATB_txtSQLCmd has both a GotFocus and a TextChanged handler. When the user clicks in and
        /// types three characters, GotFocus runs once and TextChanged runs three times. Assigning
        /// Text from code also raises TextChanged.
        /// </summary>
        internal TextBox ATB_txtSQLCmd = new TextBox();
        internal Label label150 = new Label();
        internal ListView ATB_lbxDB = new ListView();
        internal Button ATB_btnPreviewDB = new Button();
        /// <summary>
        /// prvwValues is a Run, a text inline with no Click event. None of the Run fields in this
        /// window is wired.
        /// </summary>
        internal Run prvwValues = new Run();
        internal CheckBox ATB_chkDBReadOnly = new CheckBox();
        internal CheckBox ATB_chkDBHidden = new CheckBox();
        internal TextBlock dbRowsLbl = new TextBlock();
        internal TextBox txtRows = new TextBox();
        internal MetroTabItem tabTxtAD = new MetroTabItem();
        internal Label label59 = new Label();
        internal TextBox ATB_txtADLDAP = new TextBox();
        internal Button btn_ATBAD_LDAPExample = new Button();
        internal Button ATB_BrowseAD = new Button();
        internal Run btnBrowseCBtxt = new Run();
        internal Label label49 = new Label();
        /// <summary>
        /// ATB_txtADFilter's TextChanged goes to txtADFilterChanged, and ATB_txtADAttrib's goes to
        /// ATB_txtADAttribTextChanged. Both run on every edit.
        /// </summary>
        internal TextBox ATB_txtADFilter = new TextBox();
        internal Button btn_ATBAD_FilterExample = new Button();
        internal Label label26 = new Label();
        internal TextBox ATB_txtADAttrib = new TextBox();
        internal Label label126 = new Label();
        internal ListView ATB_lbxAD = new ListView();
        internal Button ATB_btnPreviewAD = new Button();
        internal Run prvwValue189 = new Run();
        internal CheckBox ATB_chkADReadOnly = new CheckBox();
        internal CheckBox ATB_chkADHidden = new CheckBox();
        internal TextBlock adRowsLbl = new TextBlock();
        internal TextBox txtADRows = new TextBox();
        internal MetroTabItem tabTxtPS = new MetroTabItem();
        internal GroupBox grpBoxConnection = new GroupBox();
        internal Label labelPS1 = new Label();
        internal TextBox ATB_txtPSUser = new TextBox();
        internal Label labelPS2 = new Label();
        /// <summary>
        /// A PasswordBox has no TextChanged event; it raises PasswordChanged instead. For the
        /// PasswordBox fields in this window, WireLayoutEvents attaches at most a GotFocus handler.
        /// </summary>
        internal PasswordBox ATB_txtPSPass = new PasswordBox();
        internal Label labelPS0 = new Label();
        internal TextBox ATB_txtPSMachine = new TextBox();
        internal GroupBox pssScriptbox = new GroupBox();
        internal Label textBlock6 = new Label();
        internal StackPanel DynamicSizeATB_txtScript = new StackPanel();
        /// <summary>
        /// ATB_txtScript is an AvalonEdit TextEditor. It receives both GotFocus and TextChanged
        /// handlers. GotFocus bubbles, so focus landing on the editor's inner text area still
        /// reaches the handler.
        /// </summary>
        internal TextEditor ATB_txtScript = new TextEditor();
        /// <summary>
        /// The cut, copy and paste items of this context menu, like those of the other editor
        /// menus, get no Click handler from WireLayoutEvents.
        /// </summary>
        internal ContextMenu avalonPPSSS = new ContextMenu();
        internal MenuItem cutPS = new MenuItem();
        internal MenuItem copyPS = new MenuItem();
        internal MenuItem pastePS = new MenuItem();
        internal Button btnPsHint2 = new Button();
        internal Button btnPsTXTEditor = new Button();
        internal Label textBlock7 = new Label();
        internal StackPanel DynamicSizeATB_txtResult = new StackPanel();
        internal TextBox ATB_txtResult = new TextBox();
        internal CheckBox ATB_chkPSReadOnly = new CheckBox();
        internal CheckBox ATB_chkPSHidden = new CheckBox();
        internal TextBlock psRowsLbl = new TextBlock();
        internal TextBox txtPSRows = new TextBox();
        internal CheckBox ATB_chkPSMultipleRows = new CheckBox();
        internal Button ATB_btnTestScript = new Button();
        internal Run testScriptPV = new Run();
        internal MetroTabItem tabTxtWMI = new MetroTabItem();
        internal GroupBox groupBoxWMIConnection = new GroupBox();
        internal Label labelWMI1 = new Label();
        internal TextBox ATB_txtWMIUser = new TextBox();
        internal Label labelWMI2 = new Label();
        internal PasswordBox ATB_txtWMIPass = new PasswordBox();
        internal Label labelWMI0 = new Label();
        internal TextBox ATB_txtWMIMachine = new TextBox();
        /// <summary>
        /// btnConnectionWMIHint and CB_btnConnectionWMIHint share the handler
        /// btnConnectionWMIHint_Click. That handler can tell them apart only through its sender
        /// argument.
        /// </summary>
        internal Button btnConnectionWMIHint = new Button();
        internal GroupBox groupBoxWMIQuery = new GroupBox();
        internal Label textBlockWMI = new Label();
        internal StackPanel DynamicSizeATB_txtWMIQuery = new StackPanel();
        internal TextEditor ATB_txtWMIQuery = new TextEditor();
        internal ContextMenu avalonWMIQuery = new ContextMenu();
        internal MenuItem cutWMI = new MenuItem();
        internal MenuItem copyWMI = new MenuItem();
        internal MenuItem pasteWMI = new MenuItem();
        internal Button btnTxtBoxWMIHint = new Button();
        internal Button btnTxtBoxWMIEditor = new Button();
        internal Label textBlockWMI2 = new Label();
        internal StackPanel DynamicSizeATB_txtWMIResult = new StackPanel();
        internal TextBox ATB_txtWMIResult = new TextBox();
        internal CheckBox ATB_chkWMIReadOnly = new CheckBox();
        internal CheckBox ATB_chkWMIHidden = new CheckBox();
        internal TextBlock wmiRowsLbl = new TextBlock();
        internal TextBox txtWMIRows = new TextBox();
        internal Button ATB_btnTestWMIQuery = new Button();
        internal Run testWMIQ = new Run();
        internal MetroTabItem tabTxtSSH = new MetroTabItem();
        internal GroupBox groupBoxSSHConnection = new GroupBox();
        internal Label labelSSH1 = new Label();
        internal TextBox ATB_txtSSHUser = new TextBox();
        internal Label labelSSH2 = new Label();
        internal PasswordBox ATB_txtSSHPass = new PasswordBox();
        internal Label labelSSH0 = new Label();
        internal TextBox ATB_txtSSHMachine = new TextBox();
        internal Button btnConnectionSSHHint = new Button();
        internal Button btnConnectionCertificate = new Button();
        internal CheckBox chkKeyboardInteractive = new CheckBox();
        internal CheckBox chkFromContent = new CheckBox();
        internal TextBox txtCertContent = new TextBox();
        internal GroupBox groupBoxSSHQuery = new GroupBox();
        internal Label textBlockSSH = new Label();
        internal StackPanel DynamicSizeATB_txtSSHQuery = new StackPanel();
        /// <summary>
        /// ATB_txtSSHQuery gets only a GotFocus handler, whereas ATB_txtScript and ATB_txtWMIQuery
        /// also get TextChanged.
        /// </summary>
        internal TextEditor ATB_txtSSHQuery = new TextEditor();
        internal ContextMenu avalonPS = new ContextMenu();
        internal MenuItem cutCBPS = new MenuItem();
        internal MenuItem copyCBPS = new MenuItem();
        internal MenuItem pasteCBPS = new MenuItem();
        internal Button btnTxtBoxSSHHint = new Button();
        internal Button btnTxtBoxSSHEditor = new Button();
        internal Label textBlockSSH2 = new Label();
        internal StackPanel DynamicSizeATB_txtSSHResult = new StackPanel();
        internal TextBox ATB_txtSSHResult = new TextBox();
        internal CheckBox ATB_chkSSHReadOnly = new CheckBox();
        internal CheckBox ATB_chkSSHHidden = new CheckBox();
        internal TextBlock sshRowsLbl = new TextBlock();
        internal TextBox txtsshRows = new TextBox();
        internal Button ATB_btnTestSSHQuery = new Button();
        internal Run testSSHQuery = new Run();
        internal MetroTabItem tabComboBox = new MetroTabItem();
        internal MetroTabControl tabctrlType = new MetroTabControl();
        internal MetroTabItem tabCustom = new MetroTabItem();
        internal Label lblDisplayNameX = new Label();
        /// <summary>
        /// Each combo-source tab has a pair of radio buttons, named with Combo and List, and none
        /// of these pairs is wired to an event.
        /// </summary>
        internal RadioButton tabCustom_radioButtonCombo = new RadioButton();
        internal RadioButton tabCustom_radioButtonList = new RadioButton();
        internal Label label21 = new Label();
        internal Border bCB_txtCustomDispName = new Border();
        internal TextBox CB_txtCustomDispName = new TextBox();
        internal Label label22 = new Label();
        internal Border bCB_txtCustomValue = new Border();
        internal TextBox CB_txtCustomValue = new TextBox();
        internal Label lblnM12 = new Label();
        internal StackPanel DynamicSizeCB_lbxCustom = new StackPanel();
        /// <summary>
        /// CB_lbxCustom's SelectionChanged has its own handler. The add, edit and remove buttons
        /// below it each have a separate Click handler.
        /// </summary>
        internal ListView CB_lbxCustom = new ListView();
        internal Button CB_btnAddCustomValue = new Button();
        internal Run prvWADD = new Run();
        internal Button CB_btnEditCustomValue = new Button();
        internal Run prvWEdit = new Run();
        internal Button CB_btnRemoveCustomValue = new Button();
        internal Run prvwRemove = new Run();
        internal MetroTabItem tabDB = new MetroTabItem();
        internal Label lbllDisplayType = new Label();
        internal RadioButton tabDB_radioButtonCombo = new RadioButton();
        internal RadioButton tabDB_radioButtonList = new RadioButton();
        internal Label label3 = new Label();
        internal TextBox CB_txtSQLConnection = new TextBox();
        internal Button CB_btnSetSQLCn = new Button();
        internal Run composeSQL = new Run();
        internal Label label2 = new Label();
        internal TextBox CB_txtSQLCmd = new TextBox();
        internal Label label112 = new Label();
        internal StackPanel DynamicSizeStackPanel_CB_lbxDB = new StackPanel();
        internal ListView CB_lbxDB = new ListView();
        internal Button btnSQLHint = new Button();
        internal Button CB_btnPreviewDB = new Button();
        internal TextBlock txtCBpreview = new TextBlock();
        internal MetroTabItem tabAD = new MetroTabItem();
        internal Label lblDisplay788 = new Label();
        internal RadioButton tabAD_radioButtonCombo = new RadioButton();
        internal RadioButton tabAD_radioButtonList = new RadioButton();
        internal Label label5 = new Label();
        internal Button btn_CBAD_LDAPExample = new Button();
        internal Button CB_BrowseAD = new Button();
        internal Run btnBrowseADtxt = new Run();
        internal Label label4 = new Label();
        internal StackPanel DynamicSizeCB_txtADLDAP = new StackPanel();
        internal TextBox CB_txtADLDAP = new TextBox();
        internal StackPanel DynamicSizeCB_txtADFilter = new StackPanel();
        internal TextBox CB_txtADFilter = new TextBox();
        internal Button btn_CBAD_FilterExample = new Button();
        internal Button CB_btnPreviewAD = new Button();
        internal TextBlock txtCBPreviewAD = new TextBlock();
        internal Button btn_DisplayPropertyHelp = new Button();
        internal Label lblDispProperty = new Label();
        internal ComboBox cmbDispPropFromAd = new ComboBox();
        internal Label sentProperty = new Label();
        internal ComboBox cmbSentPropFromAd = new ComboBox();
        internal Label label114 = new Label();
        internal StackPanel DynamicSizeADStackPanel = new StackPanel();
        internal ListView CB_lbxAD = new ListView();
        internal MetroTabItem tabPSScript = new MetroTabItem();
        internal Label lblCBPSTyp = new Label();
        internal RadioButton tabPS_radioButtonCombo = new RadioButton();
        internal RadioButton tabPS_radioButtonList = new RadioButton();
        internal Label labelPS1Combo = new Label();
        /// <summary>
        /// Despite the ATB prefix, these boxes are wired to the handlers whose names end in
        /// Combo_GotFocus, not to the ATB_txtPSUser family.
        /// </summary>
        internal TextBox ATB_txtPSUserCombo = new TextBox();
        internal Label labelPS2Combo = new Label();
        internal PasswordBox ATB_txtPSPassCombo = new PasswordBox();
        internal Label labelPS0Combo = new Label();
        internal TextBox ATB_txtPSMachineCombo = new TextBox();
        internal Label textBlock1 = new Label();
        internal StackPanel DynamicSizePS_txtScript = new StackPanel();
        internal TextEditor PS_txtScript = new TextEditor();
        internal ContextMenu avalonPSTXT = new ContextMenu();
        internal MenuItem cutTXTPS = new MenuItem();
        internal MenuItem copyTXTPS = new MenuItem();
        internal MenuItem pasteTXTPS = new MenuItem();
        internal Button btnPsHint = new Button();
        internal Button btnPSEditor = new Button();
        internal Label textBlock2 = new Label();
        internal StackPanel DynamicSizeCB_lbxPS = new StackPanel();
        internal ListView CB_lbxPS = new ListView();
        internal Button PS_btnTestScript = new Button();
        internal Run tstScriptEx = new Run();
        internal MetroTabItem tabWMI = new MetroTabItem();
        internal Label lblCBWMIType = new Label();
        internal RadioButton tabWMI_radioButtonCombo = new RadioButton();
        internal RadioButton tabWMI_radioButtonList = new RadioButton();
        internal GroupBox groupBoxCBWMIConnection = new GroupBox();
        internal Label labelWMI3 = new Label();
        internal TextBox CB_txtWMIUser = new TextBox();
        internal Label labelWMI4 = new Label();
        internal PasswordBox CB_txtWMIPass = new PasswordBox();
        internal Label labelWMI5 = new Label();
        internal TextBox CB_txtWMIMachine = new TextBox();
        internal Button CB_btnConnectionWMIHint = new Button();
        internal GroupBox groupBoxCBWMIQuery = new GroupBox();
        internal Label labelWMI6 = new Label();
        internal StackPanel DynamicSizeCB_txtWMIQuery = new StackPanel();
        /// <summary>
        /// CB_txtWMIQuery's GotFocus goes to WMI_CBScript_GotFocus.
        /// </summary>
        internal TextEditor CB_txtWMIQuery = new TextEditor();
        internal ContextMenu avalonWMITXT = new ContextMenu();
        internal MenuItem cutWMIPS = new MenuItem();
        internal MenuItem copyWMIPS = new MenuItem();
        internal MenuItem pasteWMIPS = new MenuItem();
        internal Button btnWMIHint = new Button();
        internal Button btnWMIEditor = new Button();
        internal Label labelWMI7 = new Label();
        internal StackPanel DynamicSizeCB_lbxWMI = new StackPanel();
        internal ListView CB_lbxWMI = new ListView();
        internal Button CB_btnTestWMIQuery = new Button();
        internal Run tstWMIQuery4 = new Run();
        internal MetroTabItem tabSSH = new MetroTabItem();
        internal Label lblCBSSHType = new Label();
        internal RadioButton tabSSH_radioButtonCombo = new RadioButton();
        internal RadioButton tabSSH_radioButtonList = new RadioButton();
        internal GroupBox groupBoxCBSSHConnection = new GroupBox();
        internal Label labeSSH3 = new Label();
        internal TextBox CB_txtSSHUser = new TextBox();
        internal Label labelSSH4 = new Label();
        internal PasswordBox CB_txtSSHPass = new PasswordBox();
        internal Label labelSSH5 = new Label();
        internal TextBox CB_txtSSHMachine = new TextBox();
        internal Button CB_btnConnectionSSHHint = new Button();
        /// <summary>
        /// btnConnectionCertificate1, chkKeyboardInteractiveCB and chkFromContent1 mirror the
        /// certificate and check-box controls of the ATB SSH section. They are wired to their own
        /// handlers, each with a Checked/Unchecked pair.
        /// </summary>
        internal Button btnConnectionCertificate1 = new Button();
        internal CheckBox chkKeyboardInteractiveCB = new CheckBox();
        internal CheckBox chkFromContent1 = new CheckBox();
        internal TextBox txtCertContent1 = new TextBox();
        internal GroupBox groupBoxCBSSHQuery = new GroupBox();
        internal Label labelSSH6 = new Label();
        internal StackPanel DynamicSizeCB_txtSSHQuery = new StackPanel();
        internal TextEditor CB_txtSSHQuery = new TextEditor();
        internal ContextMenu avalonSSHCBC = new ContextMenu();
        internal MenuItem cutCBPSSH = new MenuItem();
        internal MenuItem copyCBPSSH = new MenuItem();
        internal MenuItem pasteCBSSH = new MenuItem();
        internal Button btSSHHint = new Button();
        internal Button btSSHEditor = new Button();
        internal Label labelSSH7 = new Label();
        internal StackPanel DynamicSizeCB_lbxSSH = new StackPanel();
        internal ListView CB_lbxSSH = new ListView();
        internal Button CB_btnTestSSHQuery = new Button();
        internal Run testSSHQuery1 = new Run();
        internal StackPanel stpListviewMaxItems = new StackPanel();
        /// <summary>
        /// txtItemsMin and txtItemsMax are MahApps NumericUpDown controls, and WireLayoutEvents
        /// attaches no value-change handler to them.
        /// </summary>
        internal NumericUpDown txtItemsMin = new NumericUpDown();
        internal NumericUpDown txtItemsMax = new NumericUpDown();
        internal MetroTabItem tabADPicker = new MetroTabItem();
        /// <summary>
        /// ADP_rbStandard and ADP_rbAdvanced each handle only Checked.
        /// </summary>
        internal RadioButton ADP_rbStandard = new RadioButton();
        internal RadioButton ADP_rbAdvanced = new RadioButton();
        internal GroupBox ADP_grpStandard = new GroupBox();
        internal Label label6 = new Label();
        internal ComboBox ADP_cbObjectType = new ComboBox();
        internal Label label23 = new Label();
        internal TextBox ADP_txtDispLocation = new TextBox();
        internal Label label7 = new Label();
        internal TextBox ADP_txtLocation = new TextBox();
        internal Button ADP_btnBrowseOU = new Button();
        internal TextBlock txtADBrowse = new TextBlock();
        internal Button ADP_btnPreview = new Button();
        internal Run prvwValue89 = new Run();
        internal StackPanel DynamicSizeADP_lbxPreview = new StackPanel();
        internal ListView ADP_lbxPreview = new ListView();
        internal GroupBox ADP_grpAdvanced = new GroupBox();
        internal Label label61 = new Label();
        internal ComboBox ADP_Adv_cbObjectType = new ComboBox();
        internal Label label71 = new Label();
        internal TextBox ADP_Adv_txtDisp = new TextBox();
        internal Label label93 = new Label();
        internal TextBox ADP_Adv_txtValue = new TextBox();
        internal StackPanel DynamicSizeADP_Adv_lvwDomains = new StackPanel();
        internal ListView ADP_Adv_lvwDomains = new ListView();
        internal GridViewColumn adpAVDVCol = new GridViewColumn();
        internal GridViewColumn adpAVDPCol = new GridViewColumn();
        internal GridViewColumn adpAVDFCol = new GridViewColumn();
        internal StackPanel DynamicSizeADP_Adv_lbxPreview = new StackPanel();
        internal ListView ADP_Adv_lbxPreview = new ListView();
        internal Button ADP_Adv_btnAdd = new Button();
        internal Run prvwAdd76 = new Run();
        internal Button ADP_Adv_btnEdit = new Button();
        internal Run prvwwEdit = new Run();
        internal Button ADP_Adv_btnRemove = new Button();
        internal Run removeButtonTXT = new Run();
        internal Button ADP_Adv_btnSetDefault = new Button();
        internal Run btnSetDefault = new Run();
        internal Button ADP_Adv_btnPreview = new Button();
        internal Run prvxValues = new Run();
        internal MetroTabItem tabVMPicker = new MetroTabItem();
        internal MetroTabControl VMPickerSubTab = new MetroTabControl();
        internal MetroTabItem tabCustomVM = new MetroTabItem();
        internal GroupBox groupBox4 = new GroupBox();
        internal Label label8 = new Label();
        /// <summary>
        /// VMP_rbHTTP and VMP_rbSecHTTP have no handlers.
        /// </summary>
        internal RadioButton VMP_rbHTTP = new RadioButton();
        internal RadioButton VMP_rbSecHTTP = new RadioButton();
        internal TextBox VMP_txtServer = new TextBox();
        internal Label label9 = new Label();
        /// <summary>
        /// VMP_txtPort receives three handlers: KeyDown, TextChanged and GotFocus.
        /// </summary>
        internal TextBox VMP_txtPort = new TextBox();
        internal Label label10 = new Label();
        internal TextBox VMP_txtUser = new TextBox();
        internal Label label11 = new Label();
        internal PasswordBox VMP_txtPass = new PasswordBox();
        internal Button VMP_btnTestConnection = new Button();
        internal GroupBox groupBox6 = new GroupBox();
        internal RadioButton VMP_rbRenderCombo = new RadioButton();
        internal RadioButton VMP_rbRenderGrid = new RadioButton();
        internal CheckBox VMP_chkShowGetInfo = new CheckBox();
        internal GroupBox groupBox7 = new GroupBox();
        internal RadioButton VM_FullPath = new RadioButton();
        internal RadioButton VM_FolderID = new RadioButton();
        internal TextBox VMP_txtFolderOrPath = new TextBox();
        internal CheckBox VMP_chkRecursive = new CheckBox();
        internal CheckBox VMP_chkTemplates = new CheckBox();
        internal GroupBox groupBox5 = new GroupBox();
        internal Button VMP_btnGetVMList = new Button();
        /// <summary>
        /// VMP_cmbVMList, VMP_cmbVMListHV and VMP_cmbVMListXD all share
        /// VMP_cmbVMList_SelectionChanged, which must use sender to learn which combo changed.
        /// </summary>
        internal ComboBox VMP_cmbVMList = new ComboBox();
        internal Label lblAttr = new Label();
        internal TextBox VMP_txtTemplateAttributes = new TextBox();
        internal Label label14 = new Label();
        internal TextBox VMP_txtVMAttr = new TextBox();
        internal MetroTabItem tabCustomVMHV = new MetroTabItem();
        internal GroupBox groupBox41 = new GroupBox();
        internal Label label81 = new Label();
        internal TextBox VMP_txtServerHV = new TextBox();
        internal Label label10HV = new Label();
        internal TextBox VMP_txtUserHV = new TextBox();
        internal Label label11HV = new Label();
        internal PasswordBox VMP_txtPassHV = new PasswordBox();
        internal Button VMP_btnTestConnectionHV = new Button();
        internal GroupBox groupBox6HV = new GroupBox();
        internal RadioButton VMP_rbRenderComboHV = new RadioButton();
        internal RadioButton VMP_rbRenderGridHV = new RadioButton();
        internal CheckBox VMP_chkShowGetInfoHV = new CheckBox();
        internal GroupBox groupBox5HV = new GroupBox();
        internal Button VMP_btnGetVMListHV = new Button();
        internal ComboBox VMP_cmbVMListHV = new ComboBox();
        internal Label lblAttrHV = new Label();
        internal TextBox VMP_txtTemplateAttributesHV = new TextBox();
        internal Label label14HV = new Label();
        internal TextBox VMP_txtVMAttrHV = new TextBox();
        internal MetroTabItem tabCustomVMXD = new MetroTabItem();
        internal GroupBox groupBox4XD = new GroupBox();
        internal Label label8XD = new Label();
        internal TextBox VMP_txtServerXD = new TextBox();
        internal Label label9XD = new Label();
        /// <summary>
        /// VMP_txtPortXD gets only a GotFocus handler, unlike VMP_txtPort.
        /// </summary>
        internal TextBox VMP_txtPortXD = new TextBox();
        internal Label label10XD = new Label();
        internal TextBox VMP_txtUserXD = new TextBox();
        internal Label label11XD = new Label();
        internal PasswordBox VMP_txtPassXD = new PasswordBox();
        internal Button VMP_btnTestConnectionXD = new Button();
        internal GroupBox groupBox6XD = new GroupBox();
        internal RadioButton VMP_rbRenderComboXD = new RadioButton();
        internal RadioButton VMP_rbRenderGridXD = new RadioButton();
        internal CheckBox VMP_chkShowGetInfoXD = new CheckBox();
        internal GroupBox groupBox7XD = new GroupBox();
        /// <summary>
        /// VM_FullPathXD is a Label, whereas VM_FullPath above is a RadioButton.
        /// </summary>
        internal Label VM_FullPathXD = new Label();
        internal TextBox VMP_txtFolderOrPathXD = new TextBox();
        internal GroupBox groupBox5XD = new GroupBox();
        internal Button VMP_btnGetVMListXD = new Button();
        internal ComboBox VMP_cmbVMListXD = new ComboBox();
        internal Label lblAttrXD = new Label();
        internal TextBox VMP_txtTemplateAttributesXD = new TextBox();
        internal Label label14XD = new Label();
        internal TextBox VMP_txtVMAttrXD = new TextBox();
        internal MetroTabItem tabDateTimePicker = new MetroTabItem();
        internal GroupBox groupBox9 = new GroupBox();
        /// <summary>
        /// The three default-date radio buttons each handle only Checked, with one handler per
        /// button.
        /// </summary>
        internal RadioButton DP_rbDefault_Current = new RadioButton();
        internal RadioButton DP_rbDefault_Blank = new RadioButton();
        internal RadioButton DP_rbDefault_Specify = new RadioButton();
        internal TextBox DP_txtDefaultDate = new TextBox();
        /// <summary>
        /// CheckMinMax has a Checked/Unchecked pair. chckMinInterval and chckMaxInterval each have
        /// their own TextChanged handler, which runs on every edit.
        /// </summary>
        internal CheckBox CheckMinMax = new CheckBox();
        internal TextBox chckMinInterval = new TextBox();
        internal TextBox chckMaxInterval = new TextBox();
        internal TextBlock txtValInterval = new TextBlock();
        /// <summary>
        /// chkToday is wired to chkTodayCheck and chkTodayUncheck. chkTime has no handler.
        /// </summary>
        internal CheckBox chkToday = new CheckBox();
        internal CheckBox chkTime = new CheckBox();
        internal GroupBox groupBox8 = new GroupBox();
        internal RadioButton DP_rbRendering_Enabled = new RadioButton();
        internal RadioButton DP_rbRendering_Disabled = new RadioButton();
        internal RadioButton DP_rbRendering_Hidden = new RadioButton();
        internal MetroTabItem tabFileBrowser = new MetroTabItem();
        internal Label label18 = new Label();
        internal MetroTabItem tabLoggedUser = new MetroTabItem();
        internal CheckBox LU_chkHidden = new CheckBox();
        internal MetroTabItem tabPasswordBox = new MetroTabItem();
        internal Label label28 = new Label();
        /// <summary>
        /// PB_passPassword and PB_passConfirm each get a GotFocus handler. PB_chkHide has a
        /// Checked/Unchecked pair.
        /// </summary>
        internal PasswordBox PB_passPassword = new PasswordBox();
        internal Label label29 = new Label();
        internal PasswordBox PB_passConfirm = new PasswordBox();
        internal CheckBox PB_chkHide = new CheckBox();
        internal MetroTabItem tabCloudParameter = new MetroTabItem();
        internal MetroTabControl tabCloudParameterSubTab = new MetroTabControl();
        internal Label lblClientID = new Label();
        internal TextBox txtCPCI = new TextBox();
        internal Label lblAccessToken = new Label();
        internal TextBox txtCPDropBoxAccessToken = new TextBox();
        internal Label lblClientGDrive = new Label();
        internal TextBox txtCPCID = new TextBox();
        internal Label lblClientSecret = new Label();
        internal TextBox txtCPCSE = new TextBox();
        internal MetroTabItem tabCheckBox = new MetroTabItem();
        internal Label lblCheckbox = new Label();
        internal RadioButton chkRBTrue = new RadioButton();
        internal RadioButton chkRBFalse = new RadioButton();
        internal CheckBox chkCBHidden = new CheckBox();
        internal CheckBox chkCBReadOnly = new CheckBox();
        internal MetroTabItem tabVMwareHostPicker = new MetroTabItem();
        internal GroupBox VMwareHPConGroup = new GroupBox();
        internal RadioButton VMwareHP_rbHTTP = new RadioButton();
        internal RadioButton VMwareHP_rbSecHTTP = new RadioButton();
        internal TextBox VMwareHP_txtServer = new TextBox();
        internal TextBox VMwareHP_txtPort = new TextBox();
        internal Label lblHostPickerUsername = new Label();
        internal TextBox VMwareHP_txtUser = new TextBox();
        internal Label lblHostPickerPassword = new Label();
        internal PasswordBox VMwareHP_txtPass = new PasswordBox();
        internal Button VMwareHP_btnTestConnection = new Button();
        internal Label lblDatacenter = new Label();
        internal TextBox txt_SelectedDatacenter = new TextBox();
        internal Button VMwareHP_btnGetDatacenters = new Button();
        internal ComboBox VMwareHP_cmbDatacenters = new ComboBox();
        internal Button btn_clearDatacenters = new Button();
        internal Button btn_hostPickerHelp = new Button();
        internal MetroTabItem tabADUsersSelector = new MetroTabItem();
        internal Label lblDatasourceType = new Label();
        /// <summary>
        /// cmbADUStype's SelectionChanged is wired. Its six items cbi1 to cbi6 have no handlers of
        /// their own.
        /// </summary>
        internal ComboBox cmbADUStype = new ComboBox();
        internal ComboBoxItem cbi1 = new ComboBoxItem();
        internal ComboBoxItem cbi2 = new ComboBoxItem();
        internal ComboBoxItem cbi3 = new ComboBoxItem();
        internal ComboBoxItem cbi4 = new ComboBoxItem();
        internal ComboBoxItem cbi5 = new ComboBoxItem();
        internal ComboBoxItem cbi6 = new ComboBoxItem();
        internal RadioButton rbADUSMultiple = new RadioButton();
        internal RadioButton rbADUSSingle = new RadioButton();
        internal StackPanel multipleMinMax = new StackPanel();
        /// <summary>
        /// adusMin and adusMax get no input filter, unlike minVAL, maxVAL and stepVAL.
        /// </summary>
        internal TextBox adusMin = new TextBox();
        internal TextBox adusMax = new TextBox();
        internal CheckBox autoSearch = new CheckBox();
        internal CheckBox allowDuplicates = new CheckBox();
        internal StackPanel stpADSource = new StackPanel();
        /// <summary>
        /// txtLDAPADUS is a ListBox, not a TextBox, and gets no handler. ADUS_BrowseAD and
        /// ADUS_BrowseRemove are the buttons that act on this block.
        /// </summary>
        internal ListBox txtLDAPADUS = new ListBox();
        internal Button btn_ADUS_LDAPExample = new Button();
        internal Button ADUS_BrowseAD = new Button();
        internal TextBlock btnAddtxt = new TextBlock();
        internal Button ADUS_BrowseRemove = new Button();
        internal TextBlock txtBtnRemove = new TextBlock();
        internal Label lblADUFilter = new Label();
        internal TextBox ADUS_txtADFilter = new TextBox();
        internal Button btn_ADUS_FilterExample = new Button();
        internal Button ADSUS_Search = new Button();
        internal Label lblSelectedProp = new Label();
        internal ComboBox cmbADUSprop = new ComboBox();
        internal Button btn_ADUS_PropHelper = new Button();
        internal StackPanel stpTextSource = new StackPanel();
        internal TextBox txtAddUser = new TextBox();
        internal Button btnAddUser = new Button();
        internal Button btnRemoveSelectedADUS = new Button();
        internal ListView lbxStaticUsers = new ListView();
        internal StackPanel stpPsSource = new StackPanel();
        internal Label labelPSADUS = new Label();
        internal TextBox ADUS_txtPSUser = new TextBox();
        internal Label labelPSADUS2 = new Label();
        internal PasswordBox ADUS_txtPSPass = new PasswordBox();
        internal Label labelPSADUS3 = new Label();
        internal TextBox ADUS_txtPSMachine = new TextBox();
        internal Button btnPsHintADUS = new Button();
        internal StackPanel DynamicSizeADUS_txtScript = new StackPanel();
        internal TextEditor ADUS_txtScript = new TextEditor();
        internal ContextMenu avalonADUS = new ContextMenu();
        internal MenuItem cutPSADUS = new MenuItem();
        internal MenuItem copyPSADUS = new MenuItem();
        internal MenuItem pastePSADUS = new MenuItem();
        internal StackPanel stpSSHSource = new StackPanel();
        internal Label labelSSHADUS = new Label();
        internal TextBox ADUS_txtSSHUser = new TextBox();
        internal Label labelSSHADUS2 = new Label();
        internal PasswordBox ADUS_txtSSHPass = new PasswordBox();
        internal Label labelSSHADUS3 = new Label();
        internal TextBox ADUS_txtSSHMachine = new TextBox();
        internal Button ADUS_btnConnectionSSHHint = new Button();
        internal Button btnConnectionCertificateADUS = new Button();
        /// <summary>
        /// The ADUS SSH block has the certificate button and the from-content check box, but no
        /// keyboard-interactive check box.
        /// </summary>
        internal CheckBox chkFromContentADUS = new CheckBox();
        internal TextBox txtCertContentSSH = new TextBox();
        internal Button btnTxtBoxSSHHintADUS = new Button();
        internal StackPanel DynamicSizeADUS_txtScriptSSH = new StackPanel();
        internal TextEditor ADUS_txtScriptSSH = new TextEditor();
        internal ContextMenu avalonADUSSSH = new ContextMenu();
        internal MenuItem cutSSHADUS = new MenuItem();
        internal MenuItem copySSHADUS = new MenuItem();
        internal MenuItem pasteSSHADUS = new MenuItem();
        internal StackPanel stpDBSource = new StackPanel();
        internal Label labelADUSConnection = new Label();
        internal TextBox ADUS_txtSQLConnection = new TextBox();
        internal Button ADUS_btnSetSQLCn = new Button();
        internal TextBlock txtComposeADUSDB = new TextBlock();
        internal Button btnSQLHintADUS = new Button();
        internal Label labelADUSCommand = new Label();
        internal TextBox ADUS_txtSQLCmd = new TextBox();
        internal StackPanel stpWMISource = new StackPanel();
        internal Label labelWMIADUS = new Label();
        internal TextBox ADUS_txtWMIUser = new TextBox();
        internal Label labelWMIADUS2 = new Label();
        internal PasswordBox ADUS_txtWMIPass = new PasswordBox();
        internal Label labelWMIADUS3 = new Label();
        internal TextBox ADUS_txtWMIMachine = new TextBox();
        internal Button btnTxtBoxWMIHintADUS = new Button();
        internal StackPanel DynamicSizeADUS_txtScriptWMI = new StackPanel();
        internal TextEditor ADUS_txtScriptWMI = new TextEditor();
        internal ContextMenu avalonADUSWMI = new ContextMenu();
        internal MenuItem cutWMIADUS = new MenuItem();
        internal MenuItem copyWMIADUS = new MenuItem();
        internal MenuItem pasteWMIADUS = new MenuItem();
        internal Label lblavusers = new Label();
        internal Label lblselusers = new Label();
        /// <summary>
        /// lbxAvRoles and lbxSelRoles have no handlers. The four buttons between them (add
        /// selected, add all, remove selected, remove all) each have their own Click handler.
        /// </summary>
        internal ListView lbxAvRoles = new ListView();
        internal ListView lbxSelRoles = new ListView();
        internal Button btnAddSel = new Button();
        internal TextBlock btnAddSelected = new TextBlock();
        internal Button btnAddSelALL = new Button();
        internal TextBlock btnAddAll = new TextBlock();
        internal Button btnRemSel = new Button();
        internal TextBlock btnRemoveSelected = new TextBlock();
        internal Button btnRemSelALL = new Button();
        internal TextBlock btnRemoveAll = new TextBlock();
        internal StackPanel stpPreviewAD = new StackPanel();
        internal Button btnPreviewADUS = new Button();
        internal Label lblResult = new Label();
        internal ListView lstPreviewADUS = new ListView();
        internal StackPanel stpPreviewPS = new StackPanel();
        internal Button btnPreviewPS = new Button();
        internal Button editPSExternal = new Button();
        internal Label lblResPS = new Label();
        internal ListView lstPreviewPS = new ListView();
        internal StackPanel stpPreviewSSH = new StackPanel();
        internal Button btnPreviewSSH = new Button();
        internal Button editSSHExternal = new Button();
        internal Label lblResSSH = new Label();
        internal ListView lstPreviewSSH = new ListView();
        internal StackPanel stpPreviewDB = new StackPanel();
        internal Button btnPreviewDB = new Button();
        internal Label lblResDB = new Label();
        internal ListView lstPreviewDB = new ListView();
        internal StackPanel stpPreviewWMI = new StackPanel();
        internal Button btnPreviewWMI = new Button();
        internal Button editWMIExternal = new Button();
        internal Label lblResWMI = new Label();
        internal ListView lstPreviewWMI = new ListView();
        internal MetroTabItem tabSlider = new MetroTabItem();
        internal StackPanel stpSliderNumeric = new StackPanel();
        internal Label lblMinVal = new Label();
        /// <summary>
        /// minVAL, maxVAL and stepVAL share the PreviewTextInput handler NumberValidationTextBox.
        /// </summary>
        internal TextBox minVAL = new TextBox();
        internal Label lblMaxVal = new Label();
        internal TextBox maxVAL = new TextBox();
        internal Label lblStep = new Label();
        internal TextBox stepVAL = new TextBox();
        internal StackPanel stpSliderText = new StackPanel();
        internal Label lblSliderDispVal = new Label();
        internal TextBox dispVAL = new TextBox();
        internal Label lblSliderSentVal = new Label();
        internal TextBox sentVAL = new TextBox();
        internal Button btnSliderAdd = new Button();
        /// <summary>
        /// lbxSliderText has no selection handler. btnSliderMoveUp, btnSliderMoveDown and
        /// btnSliderRemove are wired to UpClick, DownClick and RemoveClick.
        /// </summary>
        internal ListBox lbxSliderText = new ListBox();
        internal Button btnSliderMoveUp = new Button();
        internal Button btnSliderMoveDown = new Button();
        internal Button btnSliderRemove = new Button();
        internal Label sliderType = new Label();
        /// <summary>
        /// cmbSlider's SelectionChanged goes to cmbSliderSelChanged_Changed. Its two items cmb1N
        /// and cmb2T are not wired.
        /// </summary>
        internal ComboBox cmbSlider = new ComboBox();
        internal ComboBoxItem cmb1N = new ComboBoxItem();
        internal ComboBoxItem cmb2T = new ComboBoxItem();
        internal MetroTabItem tabGrid = new MetroTabItem();
        internal Label gridSeparatorLabel = new Label();
        internal TextBox gridSeparator = new TextBox();
        internal CheckBox gridReadOnlyChk = new CheckBox();
        internal CheckBox gridAutoSelect = new CheckBox();
        /// <summary>
        /// txtMinRowsSelected and txtMaxRowsSelected use KeyUp, which arrives after the typed
        /// character is already in Text. A paste through the context menu raises no key event at
        /// all.
        /// </summary>
        internal TextBox txtMinRowsSelected = new TextBox();
        internal TextBox txtMaxRowsSelected = new TextBox();
        internal Button btnHelpColumns = new Button();
        internal MetroTabControl gridtabctrlType = new MetroTabControl();
        internal MetroTabItem gridtabCustom = new MetroTabItem();
        internal Label gridLabel3x = new Label();
        internal TextBox gridColumnsStatic = new TextBox();
        /// <summary>
        /// gridStaticFlag is one of six source flags in the grid tabs; the others are gridSDBFlag,
        /// gridSADFlag, gridSPSFlag, gridSWMIFlag and gridSSSHFlag. Each has both a Checked and an
        /// Unchecked handler.
        /// </summary>
        internal CheckBox gridStaticFlag = new CheckBox();
        internal Label gridlabel22 = new Label();
        internal Border gridCB_txtCustomValueBorder = new Border();
        internal TextBox gridCB_txtCustomValue = new TextBox();
        internal Label gridlblnM12 = new Label();
        internal Grid gridDynamicSizeCB_lbxCustom = new Grid();
        internal DataGrid gridResults = new DataGrid();
        internal Button gridCB_btnAddCustomValue = new Button();
        internal Run gridprvWADD = new Run();
        internal MetroTabItem gridtabDB = new MetroTabItem();
        internal Label gridLabel3ssx = new Label();
        internal TextBox gridColumnsDatabase = new TextBox();
        internal CheckBox gridSDBFlag = new CheckBox();
        internal Label gridLabel3 = new Label();
        internal TextBox gridCB_txtSQLConnection = new TextBox();
        internal Button gridCB_btnSetSQLCn = new Button();
        internal Run gridComposeSQL = new Run();
        internal Label gridLabel2 = new Label();
        internal TextBox gridCB_txtSQLCmd = new TextBox();
        internal Label gridLabel112 = new Label();
        internal StackPanel GridDynamicSizeStackPanel_CB_lbxDB = new StackPanel();
        internal DataGrid gridResultsDB = new DataGrid();
        internal Button gridbtnSQLHint = new Button();
        internal Button gridCB_btnPreviewDB = new Button();
        internal Run gridPrevValuesDB = new Run();
        internal MetroTabItem gridtabAD = new MetroTabItem();
        internal Label gridLabel3ssssx = new Label();
        internal TextBox gridColumnsAD = new TextBox();
        internal CheckBox gridSADFlag = new CheckBox();
        internal Label gridlabel5 = new Label();
        internal Button gridBtn_CBAD_LDAPExample = new Button();
        internal Button gridCB_BrowseAD = new Button();
        internal Label gridlabel4 = new Label();
        internal StackPanel GridDynamicSizeCB_txtADLDAP = new StackPanel();
        internal TextBox gridCB_txtADLDAP = new TextBox();
        internal StackPanel GridDynamicSizeCB_txtADFilter = new StackPanel();
        internal TextBox GridCB_txtADFilter = new TextBox();
        internal Button gridbtn_CBAD_FilterExample = new Button();
        internal Button gridCB_btnPreviewAD = new Button();
        internal Button gridbtn_DisplayPropertyHelp = new Button();
        internal Label gridlblDispProperty = new Label();
        internal ComboBox gridcmbDispPropFromAd = new ComboBox();
        internal Label gridsentProperty = new Label();
        internal ComboBox gridcmbSentPropFromAd = new ComboBox();
        internal Label gridlabel114 = new Label();
        internal StackPanel GridDynamicSizeStackPanel_CB_lbxAD = new StackPanel();
        internal DataGrid gridResultsAD = new DataGrid();
        internal MetroTabItem gridtabPSScript = new MetroTabItem();
        internal Label gridLabel3vssx = new Label();
        internal TextBox gridColumnsPS = new TextBox();
        internal CheckBox gridSPSFlag = new CheckBox();
        internal GroupBox gridPSConnection = new GroupBox();
        internal Label gridlabelPS1Combo = new Label();
        internal TextBox gridATB_txtPSUserCombo = new TextBox();
        internal Label gridlabelPS2Combo = new Label();
        internal PasswordBox gridATB_txtPSPassCombo = new PasswordBox();
        internal Label gridlabelPS0Combo = new Label();
        internal TextBox gridATB_txtPSMachineCombo = new TextBox();
        internal GroupBox psScriptGridPS = new GroupBox();
        internal StackPanel gridDynamicSizePS_txtScript = new StackPanel();
        internal TextEditor gridPS_txtScript = new TextEditor();
        internal ContextMenu gridavalonPSTXT = new ContextMenu();
        internal MenuItem gridcutTXTPS = new MenuItem();
        internal MenuItem gridcopyTXTPS = new MenuItem();
        internal MenuItem gridpasteTXTPS = new MenuItem();
        internal Button gridbtnPsHint = new Button();
        internal Button gridbtnPsEdit = new Button();
        internal Label gridtextBlock2 = new Label();
        internal StackPanel GridDynamicSizeStackPanel_CB_lbxPS = new StackPanel();
        internal DataGrid gridResultsPS = new DataGrid();
        internal Button gridPS_btnTestScript = new Button();
        internal Run gridtstScriptEx = new Run();
        internal MetroTabItem gridtabWMI = new MetroTabItem();
        internal Label gridLabel3sdsx = new Label();
        internal TextBox gridColumnsWMI = new TextBox();
        internal CheckBox gridSWMIFlag = new CheckBox();
        internal GroupBox gridgroupBoxCBWMIConnection = new GroupBox();
        internal Label gridlabelWMI3 = new Label();
        internal TextBox gridCB_txtWMIUser = new TextBox();
        internal Label gridlabelWMI4 = new Label();
        internal PasswordBox gridCB_txtWMIPass = new PasswordBox();
        internal Label gridlabelWMI5 = new Label();
        internal TextBox gridCB_txtWMIMachine = new TextBox();
        internal Button gridCB_btnConnectionWMIHint = new Button();
        internal GroupBox gridgroupBoxCBWMIQuery = new GroupBox();
        internal Label gridlabelWMI6 = new Label();
        internal StackPanel gridDynamicSizeCB_txtWMIQuery = new StackPanel();
        internal TextEditor gridCB_txtWMIQuery = new TextEditor();
        internal ContextMenu gridavalonWMITXT = new ContextMenu();
        internal MenuItem gridcutTXTWMI = new MenuItem();
        internal MenuItem gridcopyTXWMI = new MenuItem();
        internal MenuItem gridpasteTXTWMI = new MenuItem();
        internal Button gridbtnWMIHint = new Button();
        internal Button gridbtnWMIEdit = new Button();
        internal Label gridlabelWMI7 = new Label();
        internal StackPanel GridDynamicSizeStackPanel_CB_lbxWMI = new StackPanel();
        internal DataGrid gridResultsWMI = new DataGrid();
        internal Button gridCB_btnTestWMIQuery = new Button();
        internal Run gridtstWMIQuery4 = new Run();
        internal MetroTabItem gridtabSSH = new MetroTabItem();
        internal Label gridLabel3ccssx = new Label();
        internal TextBox gridColumnsSSH = new TextBox();
        internal CheckBox gridSSSHFlag = new CheckBox();
        internal GroupBox gridgroupBoxCBSSHConnection = new GroupBox();
        internal Label gridlabeSSH3 = new Label();
        internal TextBox gridCB_txtSSHUser = new TextBox();
        internal Label gridlabelSSH4 = new Label();
        internal PasswordBox gridCB_txtSSHPass = new PasswordBox();
        internal Label gridlabelSSH5 = new Label();
        internal TextBox gridCB_txtSSHMachine = new TextBox();
        internal Button gridCB_btnConnectionSSHHint = new Button();
        internal Button gridbtnConnectionCertificate1 = new Button();
        internal CheckBox gridchkKeyboardInteractiveCB = new CheckBox();
        internal CheckBox gridchkFromContent1 = new CheckBox();
        internal TextBox gridtxtCertContent1 = new TextBox();
        internal GroupBox gridgroupBoxCBSSHQuery = new GroupBox();
        internal Label gridlabelSSH6 = new Label();
        internal StackPanel gridDynamicSizeCB_txtSSHQuery = new StackPanel();
        internal TextEditor gridCB_txtSSHQuery = new TextEditor();
        internal ContextMenu gridavalonSSHCBC = new ContextMenu();
        internal MenuItem gridcutCBPSSH = new MenuItem();
        internal MenuItem gridcopyCBPSSH = new MenuItem();
        internal MenuItem gridpasteCBSSH = new MenuItem();
        internal Button gridbtSSHHint = new Button();
        internal Button gridbtSSHEdit = new Button();
        internal Label gridlabelSSH7 = new Label();
        internal StackPanel GridDynamicSizeStackPanel_CB_lbxSSH = new StackPanel();
        internal DataGrid gridResultsSSH = new DataGrid();
        internal Button gridCB_btnTestSSHQuery = new Button();
        internal Run gridtestSSHQuery1 = new Run();
        internal MetroTabItem tabSystemInfo = new MetroTabItem();
        internal TextBlock txtSysInfoType = new TextBlock();
        /// <summary>
        /// systemInfoCombo has nine ComboBoxItem fields. Only the combo's SelectionChanged is
        /// wired.
        /// </summary>
        internal ComboBox systemInfoCombo = new ComboBox();
        internal ComboBoxItem sysCboxIP = new ComboBoxItem();
        internal ComboBoxItem sysCboxMachine = new ComboBoxItem();
        internal ComboBoxItem sysCboxDomain = new ComboBoxItem();
        internal ComboBoxItem sysCboxOSInfo = new ComboBoxItem();
        internal ComboBoxItem sysCboxPhysicalMem = new ComboBoxItem();
        internal ComboBoxItem sysCboxProcessorId = new ComboBoxItem();
        internal ComboBoxItem sysCPUSpeed = new ComboBoxItem();
        internal ComboBoxItem sysCPUMaker = new ComboBoxItem();
        internal ComboBoxItem sysCboxBoardMaker = new ComboBoxItem();
        internal TextBlock txtSystemInfo = new TextBlock();
        internal CheckBox SI_chkHidden = new CheckBox();
        internal MetroTabItem tabTimePicker = new MetroTabItem();
        internal GroupBox grpTpDefault = new GroupBox();
        /// <summary>
        /// The TP default and rendering radio buttons mirror the DP ones. Each handles only
        /// Checked, with one handler per button.
        /// </summary>
        internal RadioButton TP_rbDefault_Current = new RadioButton();
        internal RadioButton TP_rbDefault_Blank = new RadioButton();
        internal RadioButton TP_rbDefault_Specify = new RadioButton();
        internal TextBox TP_txtDefaultDate = new TextBox();
        internal GroupBox grpRendering = new GroupBox();
        internal RadioButton TP_rbRendering_Enabled = new RadioButton();
        internal RadioButton TP_rbRendering_Disabled = new RadioButton();
        internal RadioButton TP_rbRendering_Hidden = new RadioButton();
        internal Border border_ParamConfig = new Border();
        internal Label lblParamType = new Label();
        /// <summary>
        /// CmbTabs is a combo box whose SelectionChanged has its own handler.
        /// </summary>
        internal ComboBox CmbTabs = new ComboBox();
        internal Label lblDisplayName = new Label();
        internal TextBox txtParamDisplayName = new TextBox();
        internal CheckBox chkOptional = new CheckBox();
        internal CheckBox chkDescription = new CheckBox();
        internal TextBox txtParamDescription = new TextBox();
        internal Button btn_editParamHelp = new Button();
        internal StackPanel stpOutput = new StackPanel();
        internal Label lblOutputTo = new Label();
        internal ComboBox cmbJsOutputTo = new ComboBox();
        internal Button btnEditScriptJsOutput = new Button();
        internal StackPanel stpInput = new StackPanel();
        internal Label lblInputFrom = new Label();
        internal ComboBox cmbJsInputFrom = new ComboBox();
        internal Button btnEditScriptJsInput = new Button();
        /// <summary>
        /// tabControlVariables is a TabControl and therefore a Selector. Its SelectionChanged
        /// handler also receives the event bubbling from any selector nested inside it, such as a
        /// list view.
        /// </summary>
        internal TabControl tabControlVariables = new TabControl();
        internal MetroTabItem tabItemGV = new MetroTabItem();
        internal Label lblFilterGV = new Label();
        /// <summary>
        /// txtFilterGV is wired to KeyUp, GotFocus and LostFocus. Filter text typed here is already
        /// in Text when KeyUp runs.
        /// </summary>
        internal TextBox txtFilterGV = new TextBox();
        internal TreeView treeGlobalVariables = new TreeView();
        internal Button btnInsertGlobalVariable = new Button();
        internal MetroTabItem tabItemDependencies = new MetroTabItem();
        internal ListView lbx_DepList = new ListView();
        internal GridViewColumn gridDep = new GridViewColumn();
        internal GridViewColumn gridVal = new GridViewColumn();
        internal Button btnInsertDependency = new Button();
        internal StackPanel StpRegex = new StackPanel();
        internal Label lblRegularExpression = new Label();
        internal TextBox TB_txtRegExGlobal = new TextBox();
        internal Button btnHelpRegex = new Button();
        internal Label label_txtRegexTestGlobal = new Label();
        internal TextBox TB_txtRegExTestGlobal = new TextBox();
        internal Button TB_btnTestGlobal = new Button();
        internal Label lblVisExpression = new Label();
        internal TextBox txtVisiblityExpression = new TextBox();
        internal Button btnHelpNcalc = new Button();
        internal Button btnTestNcalc = new Button();
        /// <summary>
        /// chkPreselection has no handler. cmbPreselectiontype's SelectionChanged is wired, and its
        /// six items i1 to i6 are not.
        /// </summary>
        internal CheckBox chkPreselection = new CheckBox();
        internal ComboBox cmbPreselectiontype = new ComboBox();
        internal ComboBoxItem i1 = new ComboBoxItem();
        internal ComboBoxItem i2 = new ComboBoxItem();
        internal ComboBoxItem i3 = new ComboBoxItem();
        internal ComboBoxItem i4 = new ComboBoxItem();
        internal ComboBoxItem i5 = new ComboBoxItem();
        internal ComboBoxItem i6 = new ComboBoxItem();
        internal StackPanel stpPreselectTextSource = new StackPanel();
        internal TextBox txtAddPreselection = new TextBox();
        internal Button btnAddPreselection = new Button();
        internal Button btnRemoveSelectedPreselection = new Button();
        internal ListView lbxStaticPreselection = new ListView();
        internal Grid stpPanelPsPreselect = new Grid();
        internal StackPanel stpPsSourcePreselect = new StackPanel();
        internal Label labelPSPreselect = new Label();
        internal TextBox Preselect_txtPSUser = new TextBox();
        internal Label labelPSPreselect2 = new Label();
        internal PasswordBox Preselect_txtPSPass = new PasswordBox();
        internal Label labelPSPreselect3 = new Label();
        internal TextBox Preselect_txtPSMachine = new TextBox();
        internal Button btnPsHintPreselect = new Button();
        internal StackPanel DynamicSizePreselect_txtScript = new StackPanel();
        internal TextEditor Preselect_txtScript = new TextEditor();
        internal ContextMenu avalonPreselect = new ContextMenu();
        internal MenuItem cutPSPreselect = new MenuItem();
        internal MenuItem copyPSPreselect = new MenuItem();
        internal MenuItem pastePSPreselect = new MenuItem();
        internal StackPanel stpPreviewPSPreselect = new StackPanel();
        internal Button btnPreviewPSPreselect = new Button();
        internal Button btnEditPS = new Button();
        internal Label lblResPSPreselect = new Label();
        internal ListView lstPreviewPSPreselect = new ListView();
        internal StackPanel stpDBSourcePreselect = new StackPanel();
        internal Label labelPreselectConnection = new Label();
        internal TextBox Preselect_txtSQLConnection = new TextBox();
        internal Button Preselect_btnSetSQLCn = new Button();
        internal TextBlock txtComposePreselectDB = new TextBlock();
        internal Button btnSQLHintPreselect = new Button();
        internal Label labelPreselectCommand = new Label();
        internal TextBox Preselect_txtSQLCmd = new TextBox();
        internal StackPanel stpPreviewDBPreselect = new StackPanel();
        internal Button btnPreviewDBPreselect = new Button();
        internal Label lblResDBPreselect = new Label();
        internal ListView lstPreviewDBPreselect = new ListView();
        internal Grid stpPanelADPreselect = new Grid();
        internal Label label59Preselect = new Label();
        internal TextBox Preselect_txtADLDAP = new TextBox();
        internal Button btn_Preselect_LDAPExample = new Button();
        internal Button Preselect_BrowseAD = new Button();
        internal Run btnBrowsePreselecttxt = new Run();
        internal Label label49Preselect = new Label();
        internal TextBox Preselect_txtADFilter = new TextBox();
        internal Button btn_Preselect_FilterExample = new Button();
        internal Label label26Preselect = new Label();
        internal TextBox Preselect_txtADAttrib = new TextBox();
        internal Label label126Preselect = new Label();
        internal ListView Preselect_lbxAD = new ListView();
        internal Button Preselect_btnPreviewAD = new Button();
        internal Run prvwValue189Preselect = new Run();
        internal Grid stpPanelWMIPreselect = new Grid();
        internal StackPanel stpWMISourcePreselect = new StackPanel();
        internal Label labelWMIPreselect = new Label();
        internal TextBox Preselect_txtWMIUser = new TextBox();
        internal Label labelWMIPreselect2 = new Label();
        internal PasswordBox Preselect_txtWMIPass = new PasswordBox();
        internal Label labelWMIPreselect3 = new Label();
        internal TextBox Preselect_txtWMIMachine = new TextBox();
        internal Button btnTxtBoxWMIHintPreselect = new Button();
        internal StackPanel DynamicSizePreselect_txtScriptWMI = new StackPanel();
        internal TextEditor Preselect_txtScriptWMI = new TextEditor();
        internal ContextMenu avalonPreselectWMI = new ContextMenu();
        internal MenuItem cutWMIPreselect = new MenuItem();
        internal MenuItem copyWMIPreselect = new MenuItem();
        internal MenuItem pasteWMIPreselect = new MenuItem();
        internal StackPanel stpPreviewWMIPreselect = new StackPanel();
        internal Button btnPreviewWMIPreselect = new Button();
        internal Button btnEditWMIPres = new Button();
        internal Label lblResWMIPreselect = new Label();
        internal ListView lstPreviewWMIPreselect = new ListView();
        internal Grid stpGridSSHPreselect = new Grid();
        internal StackPanel stpSSHSourcePreselect = new StackPanel();
        internal Label labelSSHPreselect = new Label();
        internal TextBox Preselect_txtSSHUser = new TextBox();
        internal Label labelSSHPreselect2 = new Label();
        internal PasswordBox Preselect_txtSSHPass = new PasswordBox();
        internal Label labelSSHPreselect3 = new Label();
        internal TextBox Preselect_txtSSHMachine = new TextBox();
        internal Button Preselect_btnConnectionSSHHint = new Button();
        internal Button btnConnectionCertificatePreselect = new Button();
        internal CheckBox chkFromContentPreselect = new CheckBox();
        internal TextBox txtCertContentSSHPreselect = new TextBox();
        internal Button btnTxtBoxSSHHintPreselect = new Button();
        internal StackPanel DynamicSizePreselect_txtScriptSSH = new StackPanel();
        internal TextEditor Preselect_txtScriptSSH = new TextEditor();
        internal ContextMenu avalonPreselectSSH = new ContextMenu();
        internal MenuItem cutSSHPreselect = new MenuItem();
        internal MenuItem copySSHPreselect = new MenuItem();
        internal MenuItem pasteSSHPreselect = new MenuItem();
        internal StackPanel stpPreviewSSHPreselect = new StackPanel();
        internal Button btnPreviewSSHPreselect = new Button();
        internal Button btnTestSSHPreselect = new Button();
        internal Label lblResSSHPreselect = new Label();
        internal ListView lstPreviewSSHPreselect = new ListView();
        /// <summary>
        /// UI_OverlayDisable is a Rectangle from System.Windows.Shapes and has no events wired.
        /// </summary>
        internal Rectangle UI_OverlayDisable = new Rectangle();
        internal Button btnCancel = new Button();
        internal TextBlock btnCancelText = new TextBlock();
        internal Button btnSaveClose = new Button();
        internal TextBlock btnSaveTxt = new TextBlock();
        /// <summary>
        /// cb_UpdateProfile, cb_SaveConfiguration and txt_ProfileName receive no handlers.
        /// cb_saveGUI has a Checked/Unchecked pair.
        /// </summary>
        internal CheckBox cb_UpdateProfile = new CheckBox();
        internal CheckBox cb_SaveConfiguration = new CheckBox();
        internal TextBox txt_ProfileName = new TextBox();
        internal CheckBox cb_saveGUI = new CheckBox();
        internal Button btnEditCustomUI = new Button();
        internal TextBlock customGUI = new TextBlock();
        internal Run editGUI = new Run();
        internal Button btnResetCustomUI = new Button();
        internal Run resetGUI = new Run();
        #endregion

        #region Events
        /// <summary>
        /// Attaches the event handlers the layout uses to the controls created by the field
        /// initializers above. It subscribes with += and never unsubscribes, so it must run once
        /// per window instance and before the window is shown, or the Loaded handler is attached
        /// after Loaded was raised and never runs. A second call would make every handler run twice
        /// per event and would replace typeConfiguration's content with a new empty Grid.
        /// </summary>
        private void WireLayoutEvents()
        {
            // Loaded is raised when the window is first laid out and ready. Activated is raised
            // every time the window becomes the active window again, for example when focus
            // returns to it after another window closes. The Activated handler can therefore run
            // many times for one Loaded.
            Loaded += MetroWindow_Loaded;
            Activated += window_Activated;

            // Selecting a group in lv_ParamsGrp runs lv_ParamsGrp_SelectionChanged. The
            // surrounding buttons add, edit and delete groups, and btn_AssignParameters has its
            // own handler.
            lv_ParamsGrp.SelectionChanged += lv_ParamsGrp_SelectionChanged;
            paramGrpUp.Click += MoveParamGrpUp_Click;
            paramGrpDown.Click += MoveParamGrpDown_Click;
            btn_AddParameterGroup.Click += btn_AddParameterGroup_Click;
            btn_EditParameterGroup.Click += btn_EditParameterGroup_Click;
            btn_DeleteParameterGroup.Click += btn_DeleteParameterGroup_Click;
            btn_AssignParameters.Click += btn_AssignParameters_Click;
            // lvParamList_SelectionChanged also receives SelectionChanged bubbling from selectors
            // inside the grid's cells.
            lvParamList.SelectionChanged += lvParamList_SelectionChanged;
            // The press, move and release handlers together see a full pointer gesture over the
            // grid. The Preview events tunnel, so they run before the DataGrid's own row handling.
            // PreviewMouseDown fires for any mouse button, while the release handler fires only
            // for the left button. A left click then drag then release runs
            // lvParamList_PreviewMouseDown, MouseMove repeatedly, then
            // lvParamList_PreviewMouseLeftButtonUp.
            lvParamList.MouseMove += lvParamList_MouseMove;
            lvParamList.PreviewMouseDown += lvParamList_PreviewMouseDown;
            lvParamList.PreviewMouseLeftButtonUp += lvParamList_PreviewMouseLeftButtonUp;
            // The move-up item is wired to MenuItem_Click and the move-down item to
            // MenuItem_Click_1.
            ctxMoveParamUp.Click += MenuItem_Click;
            ctxMoveParamDown.Click += MenuItem_Click_1;
            mi_AssignGroup.Click += mi_AssignGroup_click;
            mi_UnassignGroup.Click += mi_UnassignGroup_click;
            btnAddVariable.Click += btnAddVariable_Click;
            btnRemoveVariable.Click += btnRemoveVariable_Click;
            // sp_dependencyOptions_IsEnabledChanged must match
            // DependencyPropertyChangedEventHandler, because IsEnabledChanged is a property-change
            // notification rather than a routed event.
            sp_dependencyOptions.IsEnabledChanged += sp_dependencyOptions_IsEnabledChanged;
            // Click, unlike Checked, is raised on every user activation, including clicking an
            // already selected radio button, and is not raised when code sets IsChecked.
            rb_auto.Click += rb_auto_Click;
            rb_navi.Click += rb_navi_Click;
            // Each control-type radio button is wired to a handler of its own. Checking one button
            // runs exactly one of these sixteen handlers.
            rbTextBox.Checked += rbTextBox_Checked;
            rbComboBox.Checked += rbComboBox_Checked;
            rbADP.Checked += rbADP_Checked;
            rbVMP.Checked += rbVMP_Checked;
            rbVMwareHP.Checked += rbVMwareHP_Checked;
            rbDTP.Checked += rbDTP_Checked;
            rbFileBrowser.Checked += rbFileBrowser_Checked;
            rbLoggedUser.Checked += rbLoggedUser_Checked;
            rbPB.Checked += rbPB_Checked;
            rbCP.Checked += rbCP_Checked;
            rbCheckBox.Checked += rbCheckBox_Checked;
            rbADUSelector.Checked += rbADUSelector_Checked;
            rbSlider.Checked += rbSlider_Checked;
            rbGrid.Checked += rbGrid_Checked;
            rbSystemInfo.Checked += rbSystemInfo_Checked;
            rbTimePicker.Checked += rbTimePicker_Checked;

            // Panels are not focusable by default, so this Grid's GotFocus and LostFocus handlers
            // only run when the events bubble up from a focusable descendant. Moving focus between
            // two controls inside it raises LostFocus and then GotFocus, and both reach the grid.
            var typeConfigurationGrid = new Grid();
            typeConfigurationGrid.LostFocus += Grid_LostFocus;
            typeConfigurationGrid.GotFocus += Grid_GotFocus;
            // Whatever typeConfiguration held as Content before this line is replaced by the new
            // Grid.
            typeConfiguration.Content = typeConfigurationGrid;

            // tabCtrlConfig_SelectionChanged runs for tab switches and for selection changes
            // bubbling from selectors nested inside the tab control.
            tabCtrlConfig.SelectionChanged += tabCtrlConfig_SelectionChanged;
            TB_radNormal.Checked += TB_radNormal_Checked;
            TB_radRegEx.Checked += TB_radRegEx_Checked;
            // A KeyDown handler sees the key before the TextBox inserts its character. Pasted text
            // raises no KeyDown for its characters.
            TB_txtRowCount.KeyDown += TB_txtRowCount_KeyDown;
            // Checked and Unchecked both get handlers, so toggling TB_chkNormalDefaultValue in
            // either direction runs code, whether the user clicks or code sets IsChecked.
            TB_chkNormalDefaultValue.Checked += TB_chkNormalDefaultValue_Checked;
            TB_chkNormalDefaultValue.Unchecked += TB_chkNormalDefaultValue_Unchecked;
            TB_txtNormalDefaultValue.GotFocus += TB_txtNormalDefaultValue_Focused;
            // TB_btnExamples and btnHelpRegex share TB_btnExamples_Click.
            TB_btnExamples.Click += TB_btnExamples_Click;
            // TB_txtRegExTest_TextChanged runs on every edit of the test text, including
            // assignments to Text from code.
            TB_txtRegExTest.TextChanged += TB_txtRegExTest_TextChanged;
            TB_btnTest.Click += TB_btnTest_Click;
            btnReset.Click += btnReset_Click;
            ATB_txtSQLConnection.GotFocus += atbTxtSQLConnection_GotFocus;
            ATB_btnSetSQLCn.Click += ATB_btnSetSQLCn_Click;
            ATB_txtSQLCmd.GotFocus += ATB_txtSQLCmd_GotFocus;
            // ATB_txtSQLCmd_TextChanged fires per edit, after ATB_txtSQLCmd_GotFocus has run once
            // for the focus that began the typing.
            ATB_txtSQLCmd.TextChanged += ATB_txtSQLCmd_TextChanged;
            ATB_btnPreviewDB.Click += ATB_btnPreviewDB_Click;
            ATB_txtADLDAP.GotFocus += ATB_txtADLDAP_GotFocused;
            // btn_ATBAD_LDAPExample_Click also serves btn_Preselect_LDAPExample, and
            // btn_ATBAD_FilterExample_Click also serves btn_Preselect_FilterExample.
            btn_ATBAD_LDAPExample.Click += btn_ATBAD_LDAPExample_Click;
            ATB_BrowseAD.Click += ATB_BrowseAD_Click;
            ATB_txtADFilter.GotFocus += ATB_txtADFilter_GotFocus;
            ATB_txtADFilter.TextChanged += txtADFilterChanged;
            btn_ATBAD_FilterExample.Click += btn_ATBAD_FilterExample_Click;
            ATB_txtADAttrib.GotFocus += ATB_txtADAttrib_GotFocus;
            ATB_txtADAttrib.TextChanged += ATB_txtADAttribTextChanged;
            ATB_btnPreviewAD.Click += ATB_btnPreviewAD_Click;
            // GotFocus on the PasswordBox works like GotFocus on the text boxes beside it. The
            // PasswordBox exposes no TextChanged event.
            ATB_txtPSUser.GotFocus += ATB_txtPSUser_GotFocus;
            ATB_txtPSPass.GotFocus += ATB_txtPSPass_GotFocus;
            ATB_txtPSMachine.GotFocus += ATB_txtPSMachine_GotFocus;
            // GotFocus bubbles from the TextEditor's inner text area, so clicking into the script
            // runs ATB_txtScript_GotFocus. ATB_txtScript_TextChanged then runs for each document
            // change.
            ATB_txtScript.GotFocus += ATB_txtScript_GotFocus;
            ATB_txtScript.TextChanged += ATB_txtScript_TextChanged;
            // btnPsHint_Click is shared by four buttons: btnPsHint2, btnPsHint, btnPsHintADUS and
            // btnPsHintPreselect.
            btnPsHint2.Click += btnPsHint_Click;
            btnPsTXTEditor.Click += btnPsTXTEditor_Click;
            ATB_btnTestScript.Click += ATB_btnTestScript_Click;
            ATB_txtWMIUser.GotFocus += ATB_txtWMIUser_GotFocus;
            ATB_txtWMIPass.GotFocus += ATB_txtWMIPass_GotFocus;
            ATB_txtWMIMachine.GotFocus += ATB_txtWMIMachine_GotFocus;
            // btnConnectionWMIHint_Click is shared with CB_btnConnectionWMIHint.
            btnConnectionWMIHint.Click += btnConnectionWMIHint_Click;
            ATB_txtWMIQuery.GotFocus += ATB_txtWMIQuery_GotFocus;
            ATB_txtWMIQuery.TextChanged += ATB_txtWMIQuery_TextChanged;
            // btnWMIHint_Click serves four buttons: btnTxtBoxWMIHint, btnWMIHint,
            // btnTxtBoxWMIHintADUS and btnTxtBoxWMIHintPreselect. The grid tab's WMI hint has its
            // own handler.
            btnTxtBoxWMIHint.Click += btnWMIHint_Click;
            // btnTxtBoxWMIEditor goes to btnWMITXTWMIEditor_Click, which is separate from
            // btnWMIEditor_Click used by the combo WMI tab.
            btnTxtBoxWMIEditor.Click += btnWMITXTWMIEditor_Click;
            ATB_btnTestWMIQuery.Click += ATB_btnTestWMIQuery_Click;
            // The SSH user box is wired to ATB_txSSHUser_GotFocus.
            ATB_txtSSHUser.GotFocus += ATB_txSSHUser_GotFocus;
            ATB_txtSSHPass.GotFocus += ATB_txtSSHPass_GotFocus;
            ATB_txtSSHMachine.GotFocus += ATB_txtSSHMachine_GotFocus;
            btnConnectionSSHHint.Click += btnConnectionSSHHint_Click;
            btnConnectionCertificate.Click += btnConnectionCertificate_Click;
            // Both the keyboard-interactive and from-content check boxes have Checked/Unchecked
            // pairs, so each handler runs once per toggle direction.
            chkKeyboardInteractive.Checked += chkKeyboardInteractive_Checked;
            chkKeyboardInteractive.Unchecked += chkKeyboardInteractive_UnChecked;
            chkFromContent.Checked += chkFromContent_Checked;
            chkFromContent.Unchecked += chkFromContent_Unchecked;
            txtCertContent.GotFocus += txtCertContent_GotFocus;
            ATB_txtSSHQuery.GotFocus += ATB_txtSSHQuery_GotFocus;
            // btnSSHHint_Click serves four query-hint buttons: btnTxtBoxSSHHint, btSSHHint,
            // btnTxtBoxSSHHintADUS and btnTxtBoxSSHHintPreselect.
            btnTxtBoxSSHHint.Click += btnSSHHint_Click;
            // btnTxtBoxSSHEditor uses btnSSHEditor_Click, and btSSHEditor on the combo SSH tab
            // uses btnCBSSHEditor_Click.
            btnTxtBoxSSHEditor.Click += btnSSHEditor_Click;
            ATB_btnTestSSHQuery.Click += ATB_btnTestSSHQuery_Click;
            CB_txtCustomDispName.GotFocus += CB_txtCustomDispName_Focused;
            CB_txtCustomValue.GotFocus += CB_txtCustomValue_Focused;
            // CB_lbxCustom_SelectionChanged also runs when code changes or clears the list's
            // selection, in which case SelectedItem can be null.
            CB_lbxCustom.SelectionChanged += CB_lbxCustom_SelectionChanged;
            CB_btnAddCustomValue.Click += CB_btnAddCustomValue_Click;
            CB_btnEditCustomValue.Click += CB_btnEditCustomValue_Click;
            CB_btnRemoveCustomValue.Click += CB_btnRemoveCustomValue_Click;
            CB_txtSQLConnection.GotFocus += CB_txtSQLConnection_GotFocused;
            CB_btnSetSQLCn.Click += CB_btnSetSQLCn_Click;
            CB_txtSQLCmd.GotFocus += CB_txtSQLCmd_GotFocus;
            // btnSQLHint_Click is shared by btnSQLHint, btnSQLHintADUS and btnSQLHintPreselect.
            btnSQLHint.Click += btnSQLHint_Click;
            CB_btnPreviewDB.Click += CB_btnPreviewDB_Click;
            // CB_btnLDAPExample_Click and CB_btnFilterExample_Click are each shared with the
            // matching ADUS example button.
            btn_CBAD_LDAPExample.Click += CB_btnLDAPExample_Click;
            CB_BrowseAD.Click += CB_BrowseAD_Click;
            CB_txtADLDAP.GotFocus += CB_txtADLDAP_Focused;
            CB_txtADFilter.GotFocus += CB_txtADFilter_GotFocus;
            btn_CBAD_FilterExample.Click += CB_btnFilterExample_Click;
            CB_btnPreviewAD.Click += CB_btnPreviewAD_Click;
            btn_DisplayPropertyHelp.Click += btn_DisplayPropertyHelp_Click;
            ATB_txtPSUserCombo.GotFocus += ATB_txtPSUserCombo_GotFocus;
            ATB_txtPSPassCombo.GotFocus += ATB_txtPSPassCombo_GotFocus;
            ATB_txtPSMachineCombo.GotFocus += ATB_txtPSMachineCombo_GotFocus;
            PS_txtScript.GotFocus += PS_txtScript_GotFocus;
            btnPsHint.Click += btnPsHint_Click;
            // btnPSEditor is wired to btnEditor_Click.
            btnPSEditor.Click += btnEditor_Click;
            PS_btnTestScript.Click += PS_btnTestScript_Click;
            CB_txtWMIUser.GotFocus += CB_txtWMIUser_GotFocus;
            CB_txtWMIPass.GotFocus += CB_txtWMIPass_GotFocus;
            CB_txtWMIMachine.GotFocus += CB_txtWMIMachine_GotFocus;
            CB_btnConnectionWMIHint.Click += btnConnectionWMIHint_Click;
            // CB_txtWMIQuery focus goes to WMI_CBScript_GotFocus.
            CB_txtWMIQuery.GotFocus += WMI_CBScript_GotFocus;
            btnWMIHint.Click += btnWMIHint_Click;
            btnWMIEditor.Click += btnWMIEditor_Click;
            CB_btnTestWMIQuery.Click += CB_btnTestWMIQuery_Click;
            CB_txtSSHUser.GotFocus += CB_txtSSHUser_GotFocus;
            CB_txtSSHPass.GotFocus += CB_txtSSHPass_GotFocus;
            CB_txtSSHMachine.GotFocus += CB_txtSSHMachine_GotFocus;
            // The SSH connection-hint buttons of the ATB, combo, ADUS, preselect and grid sections
            // each use a separate handler. The SSH query-hint buttons outside the grid tab share
            // one.
            CB_btnConnectionSSHHint.Click += btnCOMBOOConnectionSSHHint_Click;
            btnConnectionCertificate1.Click += btnConnectionCertificateCB_Click;
            chkKeyboardInteractiveCB.Checked += chkKeyboardInteractiveCB_Checked;
            chkKeyboardInteractiveCB.Unchecked += chkKeyboardInteractiveCB_UnChecked;
            chkFromContent1.Checked += chkFromContent1_Checked;
            chkFromContent1.Unchecked += chkFromContent1_Unchecked;
            txtCertContent1.GotFocus += txtCertContent1_gotFocus;
            CB_txtSSHQuery.GotFocus += CB_txtSSHQuery_GotFocus;
            btSSHHint.Click += btnSSHHint_Click;
            btSSHEditor.Click += btnCBSSHEditor_Click;
            // CB_ExecuteSSHQuery is attached to Click, so it has the RoutedEventHandler signature
            // despite its name.
            CB_btnTestSSHQuery.Click += CB_ExecuteSSHQuery;
            // Only Checked is wired for the two ADP mode buttons, so switching modes runs the
            // newly checked button's handler.
            ADP_rbStandard.Checked += ADP_rbStandard_Checked;
            ADP_rbAdvanced.Checked += ADP_rbAdvanced_Checked;
            ADP_txtDispLocation.GotFocus += ADP_txtDispLocation_GotFocus;
            ADP_txtLocation.GotFocus += ADP_txtLocation_GotFocus;
            ADP_btnBrowseOU.Click += ADP_btnBrowseOU_Click;
            ADP_btnPreview.Click += ADP_btnPreview_Click;
            ADP_Adv_txtDisp.GotFocus += ADP_Adv_txtDisp_GotFocus;
            ADP_Adv_txtValue.GotFocus += ADP_Adv_txtValue_GotFocus;
            ADP_Adv_btnAdd.Click += ADP_Adv_btnAdd_Click;
            ADP_Adv_btnEdit.Click += ADP_Adv_btnEdit_Click;
            ADP_Adv_btnRemove.Click += ADP_Adv_btnRemove_Click;
            ADP_Adv_btnSetDefault.Click += ADP_Adv_btnSetDefault_Click;
            // ADP_Adv_btnPreview is wired to ADP_Av_btnPreview_Click.
            ADP_Adv_btnPreview.Click += ADP_Av_btnPreview_Click;
            VMP_txtServer.GotFocus += VMP_txtServer_GotFocus;
            // For a typed key in VMP_txtPort, KeyDown runs first, before the text changes, and
            // TextChanged runs after. A paste raises TextChanged without a KeyDown for the
            // inserted characters.
            VMP_txtPort.KeyDown += VMP_txtPort_KeyDown;
            VMP_txtPort.TextChanged += VMP_txtPort_TextChanged;
            VMP_txtPort.GotFocus += VMP_txtPort_Focused;
            VMP_txtUser.GotFocus += VMP_txtUser_GotFocus;
            VMP_txtPass.GotFocus += VMP_txtPass_GotFocus;
            VMP_btnTestConnection.Click += VMP_btnTestConnection_Click;
            VMP_txtFolderOrPath.GotFocus += VMP_txtFolderOrPath_GotFocus;
            VMP_btnGetVMList.Click += VMP_btnGetVMList_Click;
            // One SelectionChanged handler and one attribute-box GotFocus handler serve the three
            // VMP source tabs. Both must look at sender to tell the tabs apart.
            VMP_cmbVMList.SelectionChanged += VMP_cmbVMList_SelectionChanged;
            VMP_txtVMAttr.GotFocus += VMP_txtVMAttr_GotFocus;
            VMP_txtServerHV.GotFocus += VMP_txtServerHV_GotFocus;
            VMP_txtUserHV.GotFocus += VMP_txtUserHV_GotFocus;
            VMP_txtPassHV.GotFocus += VMP_txtPassHV_GotFocus;
            // The HV test button uses VMPHV_btnTestConnection_Click, and the XD test button
            // (below) uses VMP_btnTestConnection_ClickXEN.
            VMP_btnTestConnectionHV.Click += VMPHV_btnTestConnection_Click;
            VMP_btnGetVMListHV.Click += VMP_btnGetVMListHV_Click;
            VMP_cmbVMListHV.SelectionChanged += VMP_cmbVMList_SelectionChanged;
            VMP_txtVMAttrHV.GotFocus += VMP_txtVMAttr_GotFocus;
            VMP_txtServerXD.GotFocus += VMP_txtServerXD_GotFocus;
            VMP_txtPortXD.GotFocus += VMP_txtPortXD_GotFocus;
            VMP_txtUserXD.GotFocus += VMP_txtUserXD_GotFocus;
            VMP_txtPassXD.GotFocus += VMP_txtPassXD_GotFocus;
            VMP_btnTestConnectionXD.Click += VMP_btnTestConnection_ClickXEN;
            VMP_txtFolderOrPathXD.GotFocus += VMP_txtFolderOrPathXD_GotFocus;
            VMP_btnGetVMListXD.Click += VMP_btnGetVMListXEN_Click;
            VMP_cmbVMListXD.SelectionChanged += VMP_cmbVMList_SelectionChanged;
            VMP_txtVMAttrXD.GotFocus += VMP_txtVMAttr_GotFocus;
            // Each default-date radio button has its own Checked handler, so only the newly
            // selected option's handler runs.
            DP_rbDefault_Current.Checked += DP_rbDefault_Current_Checked;
            DP_rbDefault_Blank.Checked += DP_rbDefault_Blank_Checked;
            DP_rbDefault_Specify.Checked += DP_rbDefault_Specify_Checked;
            // DP_txtDefaultDate_TextChanged runs on every edit, so a date typed one character at a
            // time reaches the handler while still incomplete.
            DP_txtDefaultDate.TextChanged += DP_txtDefaultDate_TextChanged;
            CheckMinMax.Checked += CheckMinMax_Checked;
            CheckMinMax.Unchecked += CheckMinMax_Unchecked;
            // Both interval boxes raise TextChanged per edit, including while CheckMinMax is
            // unchecked.
            chckMinInterval.TextChanged += chckMinInterval_TextChanged;
            chckMaxInterval.TextChanged += chckMaxInterval_TextChanged;
            chkToday.Checked += chkTodayCheck;
            chkToday.Unchecked += chkTodayUncheck;
            DP_rbRendering_Enabled.Checked += DP_rbRendering_Enabled_Checked;
            DP_rbRendering_Disabled.Checked += DP_rbRendering_Disabled_Checked;
            DP_rbRendering_Hidden.Checked += DP_rbRendering_Hidden_Checked;
            PB_passPassword.GotFocus += PB_passPassword_GotFocus;
            PB_passConfirm.GotFocus += PB_passConfirm_GotFocus;
            // PB_chkHide_Checked and PB_chkHide_Unchecked run for toggles by the user and for
            // IsChecked assignments from code.
            PB_chkHide.Checked += PB_chkHide_Checked;
            PB_chkHide.Unchecked += PB_chkHide_Unchecked;
            txtCPCI.GotFocus += txtCPCI_Focused;
            txtCPDropBoxAccessToken.GotFocus += txtCPDropBoxAccessToken_Focused;
            txtCPCID.GotFocus += txtCPCID_Focused;
            txtCPCSE.GotFocus += txtCPCSE_Focused;
            VMwareHP_txtServer.GotFocus += VMwareHP_txtServer_GotFocus;
            // VMwareHP_txtPort follows the same three-event pattern as VMP_txtPort, with its focus
            // going to vmwareHP_focused.
            VMwareHP_txtPort.KeyDown += VMwareHP_txtPort_KeyDown;
            VMwareHP_txtPort.TextChanged += VMwareHP_txtPort_TextChanged;
            VMwareHP_txtPort.GotFocus += vmwareHP_focused;
            VMwareHP_txtUser.GotFocus += VMwareHP_txtUser_GotFocus;
            VMwareHP_txtPass.GotFocus += VMwareHP_txtPass_GotFocus;
            VMwareHP_btnTestConnection.Click += VMwareHP_btnTestConnection_Click;
            VMwareHP_btnGetDatacenters.Click += VMwareHP_btnGetDatacenters_Click;
            // Selector raises SelectionChanged for code-driven changes too, such as clearing items
            // or setting SelectedIndex to -1. VMwareHP_cmbDatacenters_SelectionChanged then runs
            // with a null SelectedItem.
            VMwareHP_cmbDatacenters.SelectionChanged += VMwareHP_cmbDatacenters_SelectionChanged;
            btn_clearDatacenters.Click += btn_clearDatacenters_Clicked;
            btn_hostPickerHelp.Click += btn_hostPickerHelp_Click;
            // cmbADUStype_selectionChanged runs whenever the source type changes, by the user or
            // from code.
            cmbADUStype.SelectionChanged += cmbADUStype_selectionChanged;
            rbADUSMultiple.Checked += rbADUSMultiple_Checked;
            rbADUSSingle.Checked += rbADUSSingle_Checked;
            btn_ADUS_LDAPExample.Click += CB_btnLDAPExample_Click;
            ADUS_BrowseAD.Click += ADUS_BrowseAD_Click;
            ADUS_BrowseRemove.Click += ADUS_BrowseADRemove_Click;
            ADUS_txtADFilter.GotFocus += ADUS_txtADFilter_GotFocus;
            btn_ADUS_FilterExample.Click += CB_btnFilterExample_Click;
            // ADSUS_Search is wired to btn_ADUS_Search.
            ADSUS_Search.Click += btn_ADUS_Search;
            btn_ADUS_PropHelper.Click += btn_ADUS_PropHelper_Click;
            btnAddUser.Click += btnAddUser_Click;
            btnRemoveSelectedADUS.Click += btnRemoveSelectedADUS_Click;
            ADUS_txtPSUser.GotFocus += ADUS_txtPSUser_GotFocus;
            ADUS_txtPSPass.GotFocus += ADUS_txtPSPass_GotFocus;
            ADUS_txtPSMachine.GotFocus += ADUS_txtPSMachine_GotFocus;
            btnPsHintADUS.Click += btnPsHint_Click;
            ADUS_txtScript.GotFocus += ADUS_txtScript_GotFocus;
            ADUS_txtSSHUser.GotFocus += ADUS_txtSSHUser_GotFocus;
            ADUS_txtSSHPass.GotFocus += ADUS_txtSSHPass_GotFocus;
            ADUS_txtSSHMachine.GotFocus += ADUS_txtSSHMachine_GotFocus;
            // ADUS_btnConnectionSSHHint uses btnSSHConnectionSSHHint_Click.
            ADUS_btnConnectionSSHHint.Click += btnSSHConnectionSSHHint_Click;
            btnConnectionCertificateADUS.Click += btnConnectionCertificateADUS_Click;
            chkFromContentADUS.Checked += chkFromContentADUS_Checked;
            chkFromContentADUS.Unchecked += chkFromContentADUS_Unchecked;
            // txtCertContentSSH_gotFocus also serves txtCertContentSSHPreselect.
            txtCertContentSSH.GotFocus += txtCertContentSSH_gotFocus;
            btnTxtBoxSSHHintADUS.Click += btnSSHHint_Click;
            ADUS_txtScriptSSH.GotFocus += ADUS_txtScriptSSH_GotFocus;
            ADUS_txtSQLConnection.GotFocus += ADUS_txtSQLConnection_GotFocus;
            ADUS_btnSetSQLCn.Click += ADUS_btnSetSQLCn_Click;
            btnSQLHintADUS.Click += btnSQLHint_Click;
            ADUS_txtSQLCmd.GotFocus += ADUS_txtSQLCmd_GotFocus;
            ADUS_txtWMIUser.GotFocus += ADUS_txtWMIUser_GotFocus;
            ADUS_txtWMIPass.GotFocus += ADUS_txtWMIPass_GotFocus;
            ADUS_txtWMIMachine.GotFocus += ADUS_txtWMIMachine_GotFocus;
            btnTxtBoxWMIHintADUS.Click += btnWMIHint_Click;
            ADUS_txtScriptWMI.GotFocus += ADUS_txtScriptWMI_GotFocus;
            // Each of the four role-transfer buttons has its own Click handler.
            btnAddSel.Click += btnAddSel_Click;
            btnAddSelALL.Click += btnAddSelAll_Click;
            btnRemSel.Click += btnRemSel_Click;
            btnRemSelALL.Click += btnRemSelAll_Click;
            // The PS, SSH and WMI preview blocks each pair a preview button with an
            // external-editor button. The DB preview block has only the preview button.
            btnPreviewADUS.Click += btnPreviewADUS_Click;
            btnPreviewPS.Click += btnPreviewPS_Click;
            editPSExternal.Click += externalPSEditorClick;
            btnPreviewSSH.Click += btnPreviewSSH_Click;
            editSSHExternal.Click += externalSSHEditorClick;
            btnPreviewDB.Click += btnPreviewDB_Click;
            btnPreviewWMI.Click += btnPreviewWMI_Click;
            editWMIExternal.Click += externalWMIEditorClick;
            // PreviewTextInput tunnels and is raised before the text reaches the box, so
            // NumberValidationTextBox can reject a character by setting e.Handled for all three
            // slider boxes. Pasted text does not go through PreviewTextInput.
            minVAL.PreviewTextInput += NumberValidationTextBox;
            maxVAL.PreviewTextInput += NumberValidationTextBox;
            stepVAL.PreviewTextInput += NumberValidationTextBox;
            btnSliderAdd.Click += btnSliderAdd_click;
            // The slider list buttons use the short handler names UpClick, DownClick and
            // RemoveClick.
            btnSliderMoveUp.Click += UpClick;
            btnSliderMoveDown.Click += DownClick;
            btnSliderRemove.Click += RemoveClick;
            cmbSlider.SelectionChanged += cmbSliderSelChanged_Changed;
            // gridReadOnlyChk and gridAutoSelect each have a handler for both directions.
            gridReadOnlyChk.Checked += gridReadonlyChecked;
            gridReadOnlyChk.Unchecked += gridReadOnlyUnchecked;
            gridAutoSelect.Checked += gridAutoSelectChecked;
            gridAutoSelect.Unchecked += gridAutoSelectUnchecked;
            // KeyUp runs after the key's character is already in Text, so these handlers see the
            // updated value.
            txtMinRowsSelected.KeyUp += txtMinRowsSelected_KeyUp;
            txtMaxRowsSelected.KeyUp += txtMaxRowsSelected_KeyUp;
            btnHelpColumns.Click += btnHelpColumns_Click;
            // Subscription order between Checked and Unchecked has no effect, since only one of
            // them fires per toggle.
            gridStaticFlag.Unchecked += gridStaticFlag_Unchecked;
            gridStaticFlag.Checked += gridStaticFlag_Checked;
            gridCB_txtCustomValue.GotFocus += gridCB_txtCustomValue_Focused;
            gridCB_btnAddCustomValue.Click += gridCB_btnAddCustomValue_Click;
            gridSDBFlag.Unchecked += gridSDBFlag_Unchecked;
            gridSDBFlag.Checked += gridSDBFlag_Checked;
            gridCB_txtSQLConnection.GotFocus += gridCB_txtSQLConnection_GotFocused;
            gridCB_btnSetSQLCn.Click += gridCB_btnSetSQLCn_Click;
            gridCB_txtSQLCmd.GotFocus += gridCB_txtSQLCmd_GotFocus;
            // The grid tab's hint, example and editor buttons each use grid-prefixed handlers
            // rather than sharing the handlers of the other sections.
            gridbtnSQLHint.Click += gridBtnSQLHint_Click;
            gridCB_btnPreviewDB.Click += gridCB_btnPreviewDB_Click;
            gridSADFlag.Unchecked += gridSADFlag_Unchecked;
            gridSADFlag.Checked += gridSADFlag_Checked;
            gridBtn_CBAD_LDAPExample.Click += gridCB_btnLDAPExample_Click;
            gridCB_BrowseAD.Click += gridCB_BrowseAD_Click;
            gridCB_txtADLDAP.GotFocus += gridCB_txtADLDAP_Focused;
            GridCB_txtADFilter.GotFocus += gridCB_txtADFilter_GotFocus;
            gridbtn_CBAD_FilterExample.Click += gridCB_btnFilterExample_Click;
            gridCB_btnPreviewAD.Click += gridCB_btnPreviewAD_Click;
            gridbtn_DisplayPropertyHelp.Click += gridbtn_DisplayPropertyHelp_Click;
            gridSPSFlag.Checked += gridSPSFlag_Checked;
            gridSPSFlag.Unchecked += gridSPSFlag_Unchecked;
            gridATB_txtPSUserCombo.GotFocus += gridATB_txtPSUserCombo_GotFocus;
            gridATB_txtPSPassCombo.GotFocus += gridATB_txtPSPassCombo_GotFocus;
            gridATB_txtPSMachineCombo.GotFocus += gridATB_txtPSMachineCombo_GotFocus;
            gridPS_txtScript.GotFocus += gridPS_txtScript_GotFocus;
            gridbtnPsHint.Click += gridbtnPsHint_Click;
            gridbtnPsEdit.Click += gridbtnPsEdit_Click;
            gridPS_btnTestScript.Click += gridPS_btnTestScript_Click;
            gridSWMIFlag.Checked += gridSWMIFlag_Checked;
            gridSWMIFlag.Unchecked += gridSWMIFlag_Unchecked;
            gridCB_txtWMIUser.GotFocus += gridCB_txtWMIUser_GotFocus;
            gridCB_txtWMIPass.GotFocus += gridCB_txtWMIPass_GotFocus;
            gridCB_txtWMIMachine.GotFocus += gridCB_txtWMIMachine_GotFocus;
            gridCB_btnConnectionWMIHint.Click += gridbtnConnectionWMIHint_Click;
            gridCB_txtWMIQuery.GotFocus += gridCB_txtWMIQuery_GotFocus;
            gridbtnWMIHint.Click += gridbtnWMIHint_Click;
            gridbtnWMIEdit.Click += gridbtnWMIEdit_Click;
            gridCB_btnTestWMIQuery.Click += gridCB_btnTestWMIQuery_Click;
            gridSSSHFlag.Unchecked += gridSSSHFlag_Unchecked;
            gridSSSHFlag.Checked += gridSSSHFlag_Checked;
            gridCB_txtSSHUser.GotFocus += gridCB_txtSSHUser_GotFocus;
            gridCB_txtSSHPass.GotFocus += gridCB_txtSSHPass_GotFocus;
            gridCB_txtSSHMachine.GotFocus += gridCB_txtSSHMachine_GotFocus;
            // gridCB_btnConnectionSSHHint uses gridbtnCOMBOOConnectionSSHHint_Click.
            gridCB_btnConnectionSSHHint.Click += gridbtnCOMBOOConnectionSSHHint_Click;
            gridbtnConnectionCertificate1.Click += gridbtnConnectionCertificateCB_Click;
            gridchkKeyboardInteractiveCB.Checked += gridchkKeyboardInteractiveCB_Checked;
            gridchkKeyboardInteractiveCB.Unchecked += gridchkKeyboardInteractiveCB_UnChecked;
            gridchkFromContent1.Checked += gridchkFromContent1_Checked;
            gridchkFromContent1.Unchecked += gridchkFromContent1_Unchecked;
            gridtxtCertContent1.GotFocus += gridtxtCertContent1_gotFocus;
            gridCB_txtSSHQuery.GotFocus += gridCB_txtSSHQuery_GotFocus;
            gridbtSSHHint.Click += gridbtnSSHHint_Click;
            gridbtSSHEdit.Click += gridbtSSHEdit_Click;
            // gridCB_ExecuteSSHQuery is attached to Click and has the RoutedEventHandler
            // signature.
            gridCB_btnTestSSHQuery.Click += gridCB_ExecuteSSHQuery;
            // systemInfoCombo_SelectionChanged runs whenever the selected system-info item
            // changes.
            systemInfoCombo.SelectionChanged += systemInfoCombo_SelectionChanged;
            // The TP radio buttons are wired the same way as their DP counterparts: one Checked
            // handler per button, with no Unchecked handlers.
            TP_rbDefault_Current.Checked += TP_rbDefault_Current_Checked;
            TP_rbDefault_Blank.Checked += TP_rbDefault_Blank_Checked;
            TP_rbDefault_Specify.Checked += TP_rbDefault_Specify_Checked;
            TP_txtDefaultDate.TextChanged += TP_txtDefaultDate_TextChanged;
            TP_rbRendering_Enabled.Checked += TP_rbRendering_Enabled_Checked;
            TP_rbRendering_Disabled.Checked += TP_rbRendering_Disabled_Checked;
            TP_rbRendering_Hidden.Checked += TP_rbRendering_Hidden_Checked;
            // CmbTabs_SelectionChanged runs for user choices and for code that sets SelectedItem
            // or SelectedIndex.
            CmbTabs.SelectionChanged += CmbTabs_SelectionChanged;
            chkDescription.Checked += chkDescription_Checked;
            chkDescription.Unchecked += chkDescription_Unchecked;
            // The help button is wired to Btn_editParamHelp_Click.
            btn_editParamHelp.Click += Btn_editParamHelp_Click;
            btnEditScriptJsOutput.Click += btnEditScriptJsOutput_Click;
            btnEditScriptJsInput.Click += btnEditScriptJsInput_Click;
            // tabControlVariables_selectionChanged also receives SelectionChanged bubbling from
            // selectors nested inside the tab control, so it runs for more than tab switches.
            tabControlVariables.SelectionChanged += tabControlVariables_selectionChanged;
            // Clicking from txtFilterGV onto btnInsertGlobalVariable raises, in order,
            // txtFilterGV_LostFocus, btnInsertGlobalVariable_GotFocus, and then
            // btnInsertGlobalVariable_Click when the mouse button is released.
            txtFilterGV.KeyUp += txtFilterGV_KeyUp;
            txtFilterGV.GotFocus += txtFilterGV_GotFocus;
            txtFilterGV.LostFocus += txtFilterGV_LostFocus;
            // GotFocus bubbles, so focusing any item inside treeGlobalVariables runs
            // treeGlobalVariables_GotFocus. Clicking item A and then item B runs the handler
            // twice.
            treeGlobalVariables.GotFocus += treeGlobalVariables_GotFocus;
            btnInsertGlobalVariable.Click += btnInsertGlobalVariable_Click;
            btnInsertGlobalVariable.GotFocus += btnInsertGlobalVariable_GotFocus;
            // lbx_DepList_GotFocus runs when focus enters the list or moves between its items.
            // btnInsertDependency's GotFocus runs before its Click when the button is clicked.
            lbx_DepList.GotFocus += lbx_DepList_GotFocus;
            btnInsertDependency.Click += btnInsertDependency_Click;
            btnInsertDependency.GotFocus += btnInsertDependency_GotFocus;
            // btnHelpRegex reuses TB_btnExamples_Click.
            btnHelpRegex.Click += TB_btnExamples_Click;
            TB_txtRegExTestGlobal.TextChanged += TB_txtRegExTestGlobal_TextChanged;
            TB_btnTestGlobal.Click += TB_btnTestGlobal_Click;
            // The expression help button uses btnExamplesNCalc_Click and the test button uses
            // btnTestNCalc_Click.
            btnHelpNcalc.Click += btnExamplesNCalc_Click;
            btnTestNcalc.Click += btnTestNCalc_Click;
            // cmbPreselectiontype_SelectionChanged runs for every change of the preselection type,
            // by the user or from code.
            cmbPreselectiontype.SelectionChanged += cmbPreselectiontype_SelectionChanged;
            btnAddPreselection.Click += btnAddPreselection_Click;
            btnRemoveSelectedPreselection.Click += btnRemoveSelectedPreselection_Click;
            Preselect_txtPSUser.GotFocus += Preselect_txtPSUser_GotFocus;
            Preselect_txtPSMachine.GotFocus += Preselect_txtPSMachine_GotFocus;
            btnPsHintPreselect.Click += btnPsHint_Click;
            Preselect_txtScript.GotFocus += Preselect_txtScript_GotFocus;
            btnPreviewPSPreselect.Click += btnPreviewPSPreselect_Click;
            // btnEditPS goes to btnEditPSPres_Click, and btnEditWMIPres to btnEditWMIPres_Click.
            btnEditPS.Click += btnEditPSPres_Click;
            Preselect_txtSQLConnection.GotFocus += Preselect_txtSQLConnection_GotFocus;
            Preselect_btnSetSQLCn.Click += Preselect_btnSetSQLCn_Click;
            btnSQLHintPreselect.Click += btnSQLHint_Click;
            Preselect_txtSQLCmd.GotFocus += Preselect_txtSQLCmd_GotFocus;
            btnPreviewDBPreselect.Click += btnPreviewDBPreselect_Click;
            Preselect_txtADLDAP.GotFocus += Preselect_txtADLDAP_GotFocus;
            // The preselect LDAP and filter example buttons reuse the ATB example handlers.
            btn_Preselect_LDAPExample.Click += btn_ATBAD_LDAPExample_Click;
            Preselect_BrowseAD.Click += Preselect_BrowseAD_Click;
            Preselect_txtADFilter.GotFocus += Preselect_txtADFilter_GotFocus;
            btn_Preselect_FilterExample.Click += btn_ATBAD_FilterExample_Click;
            Preselect_txtADAttrib.GotFocus += Preselect_txtADAttrib_GotFocus;
            Preselect_btnPreviewAD.Click += Preselect_btnPreviewAD_Click;
            Preselect_txtWMIUser.GotFocus += Preselect_txtWMIUser_GotFocus;
            Preselect_txtWMIMachine.GotFocus += Preselect_txtWMIMachine_GotFocus;
            btnTxtBoxWMIHintPreselect.Click += btnWMIHint_Click;
            Preselect_txtScriptWMI.GotFocus += Preselect_txtScriptWMI_GotFocus;
            btnPreviewWMIPreselect.Click += btnPreviewWMIPreselect_Click;
            btnEditWMIPres.Click += btnEditWMIPres_Click;
            Preselect_txtSSHUser.GotFocus += Preselect_txtSSHUser_GotFocus;
            Preselect_txtSSHMachine.GotFocus += Preselect_txtSSHMachine_GotFocus;
            Preselect_btnConnectionSSHHint.Click += Preselect_btnConnectionSSHHint_Click;
            btnConnectionCertificatePreselect.Click += btnConnectionCertificatePreselect_Click;
            chkFromContentPreselect.Checked += chkFromContentPreselect_Checked;
            chkFromContentPreselect.Unchecked += chkFromContentPreselect_Unchecked;
            // txtCertContentSSHPreselect shares txtCertContentSSH_gotFocus with the ADUS
            // certificate box.
            txtCertContentSSHPreselect.GotFocus += txtCertContentSSH_gotFocus;
            btnTxtBoxSSHHintPreselect.Click += btnSSHHint_Click;
            Preselect_txtScriptSSH.GotFocus += Preselect_txtScriptSSH_GotFocus;
            btnPreviewSSHPreselect.Click += btnPreviewSSHPreselect_Click;
            btnTestSSHPreselect.Click += btnTestSSHPreselect_Click;
            // btnCancel and btnSaveClose each have their own Click handler.
            btnCancel.Click += btnCancel_Click;
            btnSaveClose.Click += btnSaveClose_Click;
            // customGUIChecked and customGUIUnChecked run on both toggle directions of cb_saveGUI.
            cb_saveGUI.Checked += customGUIChecked;
            cb_saveGUI.Unchecked += customGUIUnChecked;
            // btnEditCustomUI is wired to editParametersUI and btnResetCustomUI to resetCustomGUI.
            btnEditCustomUI.Click += editParametersUI;
            btnResetCustomUI.Click += resetCustomGUI;
        }
        #endregion
    }
}
