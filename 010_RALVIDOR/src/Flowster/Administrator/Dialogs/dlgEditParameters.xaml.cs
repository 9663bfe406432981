namespace RALVIDOR.Flowster.Administrator.Dialogs
{
	public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Named elements of the parameter editor, held as fields so code-behind can reach them.
		/// The window implements INotifyPropertyChanged, IComponentConnector and IStyleConnector.
		/// The three "selected" fields hold a text target of three unrelated types: TextBox,
		/// PasswordBox and AvalonEdit TextEditor. These share no base class that exposes their text
		/// (Text, Password and TextEditor.Text), so each kind needs its own reference and its own
		/// handling.
		/// </summary>
		private System.Windows.Controls.TextBox txtSelectedTextBox;
		private System.Windows.Controls.PasswordBox pwdSelectedTextBox;
		private ICSharpCode.AvalonEdit.TextEditor txtSelectedEditor;
		private bool save = false;
		private bool _sshClientConnected;
		private RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp selectedTimestamp;
		/// <summary>
		/// Starts at -1 rather than the int default of 0, so a read before any assignment gives a
		/// value that cannot be mistaken for an id of zero. It is internal, so other code in the
		/// assembly can set it as well as this window.
		/// </summary>
		internal int timestampID = -1;
		private bool _customGUIHasChanged;
		private bool _editParamGUIHasChanged;
		/// <summary>
		/// Starts true. The name is negative, so true is the not-selected state and false means
		/// something is selected.
		/// </summary>
		private bool _isNotSelected = true;
		/// <summary>
		/// A DateTime is a value type. Until assigned it holds DateTime.MinValue, so any
		/// elapsed-time comparison against it before the first assignment yields a very large span.
		/// </summary>
		private System.DateTime msgTimestamp;
		private bool bCBEditing;
		private bool isParamATB;
		private bool isParamATBAttrib;
		/// <summary>
		/// A Windows Forms timer raises Tick on the thread that created it, and only while that
		/// thread pumps Win32 messages. The WPF dispatcher pumps them, so a timer created on the UI
		/// thread can touch these controls from its Tick handler without marshalling.
		/// </summary>
		private System.Windows.Forms.Timer SearchTextBoxTimer;
		private bool comesFromDepCombo;
		/// <summary>
		/// A Point is a value type whose default is (0,0), so an unassigned value cannot be told
		/// apart from a real position at the origin.
		/// </summary>
		private System.Windows.Point startPoint;
		internal System.Windows.Controls.ScrollViewer ScrollViewerDynamicSize;
		internal System.Windows.Controls.GroupBox grpParameterGroups;
		internal System.Windows.Controls.ListView lv_ParamsGrp;
		internal System.Windows.Controls.ContextMenu mnuParameterGroups;
		internal System.Windows.Controls.MenuItem paramGrpUp;
		internal System.Windows.Controls.MenuItem paramGrpDown;
		internal System.Windows.Controls.Button btn_AddParameterGroup;
		internal System.Windows.Controls.Button btn_EditParameterGroup;
		internal System.Windows.Controls.Button btn_DeleteParameterGroup;
		internal System.Windows.Controls.Button btn_AssignParameters;
		internal System.Windows.Controls.GroupBox grpBoxParameters;
		internal System.Windows.Controls.DockPanel lvParamListParent;
		internal System.Windows.Controls.TabItem tabIParameters;
		internal System.Windows.Controls.DataGrid lvParamList;
		internal System.Windows.Controls.ContextMenu mnuParameters;
		internal System.Windows.Controls.MenuItem ctxMoveParamUp;
		internal System.Windows.Controls.MenuItem ctxMoveParamDown;
		internal System.Windows.Controls.MenuItem mi_AssignGroup;
		internal System.Windows.Controls.MenuItem mi_UnassignGroup;
		/// <summary>
		/// DataGrid columns are not FrameworkElements and do not sit in the visual tree. They
		/// inherit no DataContext, and ElementName bindings in their properties do not resolve.
		/// Changing a header, width or visibility at run time therefore goes through these field
		/// references.
		/// </summary>
		internal System.Windows.Controls.DataGridTextColumn paramNameCol;
		internal System.Windows.Controls.DataGridTextColumn displayNameCol;
		internal System.Windows.Controls.DataGridTemplateColumn userInterfaceCol;
		internal System.Windows.Controls.DataGridTemplateColumn requiredCol;
		internal System.Windows.Controls.DataGridTemplateColumn dependsOnCol;
		internal System.Windows.Controls.DataGridTextColumn typeCol;
		internal System.Windows.Controls.DataGridTextColumn paramTypeCol;
		internal System.Windows.Controls.TabItem tabILocalVariables;
		internal System.Windows.Controls.ListView lvJavascriptVariables;
		/// <summary>
		/// A GridViewColumn is likewise not part of the visual tree. Its header and width are
		/// changed through this reference, not through bindings that rely on an inherited
		/// DataContext.
		/// </summary>
		internal System.Windows.Controls.GridViewColumn localVarNameCol;
		internal System.Windows.Controls.TextBox txtAddJSVar;
		internal System.Windows.Controls.Button btnAddVariable;
		internal System.Windows.Controls.TextBlock btnAddTask;
		internal System.Windows.Controls.Button btnRemoveVariable;
		internal System.Windows.Controls.TextBlock btnRemoveTask;
		internal System.Windows.Controls.StackPanel sp_dependencyOptions;
		internal System.Windows.Controls.Label lbl_dependencyTrigger;
		/// <summary>
		/// RadioButton.IsChecked is a nullable bool. A test for the checked state has to compare
		/// with true, because null is neither checked nor unchecked.
		/// </summary>
		internal System.Windows.Controls.RadioButton rb_auto;
		internal System.Windows.Controls.RadioButton rb_navi;
		internal System.Windows.Controls.CheckBox chkTriggerOnEmpty;
		internal System.Windows.Controls.GroupBox grpBoxControlType;
		/// <summary>
		/// One radio button per control kind. As with every RadioButton here, IsChecked is bool?,
		/// so reading the chosen kind means finding the button whose IsChecked == true. A state
		/// where none is true has to be handled too.
		/// </summary>
		internal System.Windows.Controls.RadioButton rbTextBox;
		internal System.Windows.Controls.RadioButton rbComboBox;
		internal System.Windows.Controls.RadioButton rbADP;
		internal System.Windows.Controls.RadioButton rbVMP;
		internal System.Windows.Controls.RadioButton rbVMwareHP;
		internal System.Windows.Controls.RadioButton rbDTP;
		internal System.Windows.Controls.RadioButton rbFileBrowser;
		internal System.Windows.Controls.RadioButton rbLoggedUser;
		internal System.Windows.Controls.RadioButton rbPB;
		internal System.Windows.Controls.RadioButton rbCP;
		internal System.Windows.Controls.RadioButton rbCheckBox;
		internal System.Windows.Controls.RadioButton rbADUSelector;
		internal System.Windows.Controls.RadioButton rbSlider;
		internal System.Windows.Controls.RadioButton rbGrid;
		internal System.Windows.Controls.RadioButton rbSystemInfo;
		internal System.Windows.Controls.RadioButton rbTimePicker;
		internal System.Windows.Controls.GroupBox typeConfiguration;
		internal System.Windows.Controls.ColumnDefinition ui_grdviewClmntabCtrlConfig;
		internal MahApps.Metro.Controls.MetroTabControl tabCtrlConfig;
		internal MahApps.Metro.Controls.MetroTabItem tabTextBox;
		internal MahApps.Metro.Controls.MetroTabControl tabctrlATBType;
		internal MahApps.Metro.Controls.MetroTabItem tabTxt;
		internal System.Windows.Controls.Label txtStandardType;
		internal System.Windows.Controls.RadioButton TB_radNormal;
		internal System.Windows.Controls.RadioButton TB_radRegEx;
		internal System.Windows.Controls.Label label17;
		/// <summary>
		/// Row counts, limits and intervals entered in plain TextBoxes arrive as strings. They can
		/// be empty, non-numeric, negative or too large for int, so each must be parsed before use
		/// and must not be cast. This applies here and to txtRows, txtADRows, txtPSRows,
		/// txtWMIRows, txtsshRows, adusMin, adusMax, minVAL, maxVAL, stepVAL, chckMinInterval,
		/// chckMaxInterval, txtMinRowsSelected and txtMaxRowsSelected.
		/// </summary>
		internal System.Windows.Controls.TextBox TB_txtRowCount;
		internal System.Windows.Controls.CheckBox TB_chkNormalDefaultValue;
		internal System.Windows.Controls.TextBox TB_txtNormalDefaultValue;
		internal System.Windows.Controls.Label label_txtregex;
		internal System.Windows.Controls.TextBox TB_txtRegEx;
		internal System.Windows.Controls.Button TB_btnExamples;
		internal System.Windows.Controls.Label label_txtRegexTest;
		internal System.Windows.Controls.TextBox TB_txtRegExTest;
		internal System.Windows.Controls.Button TB_btnTest;
		internal System.Windows.Controls.CheckBox TB_chkReadOnly;
		internal System.Windows.Controls.CheckBox TB_chkHidden;
		internal System.Windows.Controls.StackPanel stpDomainValidation;
		internal System.Windows.Controls.Label lblDomain;
		internal System.Windows.Controls.ComboBox cmbDomains;
		internal System.Windows.Controls.Button btnReset;
		internal RALVIDOR.Flowster.Administrator.Classes.RadioButtonExtension TB_chkadauto;
		internal RALVIDOR.Flowster.Administrator.Classes.RadioButtonExtension TB_chkadval;
		internal MahApps.Metro.Controls.MetroTabItem tabTxtDB;
		internal System.Windows.Controls.Label label51;
		/// <summary>
		/// The ATB_ fields configure a text box fed from a data source: database, directory,
		/// script, WMI or SSH. Each source keeps its own connection and query controls here. The
		/// combo/list (CB_), grid (grid), ADUS_ and Preselect_ sets have separate controls for the
		/// same kinds of source, so a value typed in one set never appears in another. A change to
		/// how one source's settings are read or checked has to be repeated in each set.
		/// </summary>
		internal System.Windows.Controls.TextBox ATB_txtSQLConnection;
		internal System.Windows.Controls.Button ATB_btnSetSQLCn;
		internal System.Windows.Controls.TextBlock txtComposeTBDB;
		internal System.Windows.Controls.Label label50;
		internal System.Windows.Controls.TextBox ATB_txtSQLCmd;
		internal System.Windows.Controls.Label label150;
		internal System.Windows.Controls.ListView ATB_lbxDB;
		internal System.Windows.Controls.Button ATB_btnPreviewDB;
		/// <summary>
		/// A Run is an inline segment of a TextBlock. Setting its Text replaces only that segment
		/// and leaves the rest of the block and the owning button as they are.
		/// </summary>
		internal System.Windows.Documents.Run prvwValues;
		internal System.Windows.Controls.CheckBox ATB_chkDBReadOnly;
		internal System.Windows.Controls.CheckBox ATB_chkDBHidden;
		internal System.Windows.Controls.TextBlock dbRowsLbl;
		internal System.Windows.Controls.TextBox txtRows;
		internal MahApps.Metro.Controls.MetroTabItem tabTxtAD;
		internal System.Windows.Controls.Label label59;
		internal System.Windows.Controls.TextBox ATB_txtADLDAP;
		internal System.Windows.Controls.Button btn_ATBAD_LDAPExample;
		internal System.Windows.Controls.Button ATB_BrowseAD;
		internal System.Windows.Documents.Run btnBrowseCBtxt;
		internal System.Windows.Controls.Label label49;
		internal System.Windows.Controls.TextBox ATB_txtADFilter;
		internal System.Windows.Controls.Button btn_ATBAD_FilterExample;
		internal System.Windows.Controls.Label label26;
		internal System.Windows.Controls.TextBox ATB_txtADAttrib;
		internal System.Windows.Controls.Label label126;
		internal System.Windows.Controls.ListView ATB_lbxAD;
		internal System.Windows.Controls.Button ATB_btnPreviewAD;
		internal System.Windows.Documents.Run prvwValue189;
		internal System.Windows.Controls.CheckBox ATB_chkADReadOnly;
		internal System.Windows.Controls.CheckBox ATB_chkADHidden;
		internal System.Windows.Controls.TextBlock adRowsLbl;
		internal System.Windows.Controls.TextBox txtADRows;
		internal MahApps.Metro.Controls.MetroTabItem tabTxtPS;
		internal System.Windows.Controls.GroupBox grpBoxConnection;
		internal System.Windows.Controls.Label labelPS1;
		internal System.Windows.Controls.TextBox ATB_txtPSUser;
		internal System.Windows.Controls.Label labelPS2;
		/// <summary>
		/// PasswordBox.Password is not a dependency property, so it cannot be the target of a
		/// binding. Every PasswordBox in this window is read and written from code. The same holds
		/// for the WMI, SSH, VM, host picker, ADUS and Preselect password fields.
		/// </summary>
		internal System.Windows.Controls.PasswordBox ATB_txtPSPass;
		internal System.Windows.Controls.Label labelPS0;
		internal System.Windows.Controls.TextBox ATB_txtPSMachine;
		internal System.Windows.Controls.GroupBox pssScriptbox;
		internal System.Windows.Controls.Label textBlock6;
		internal System.Windows.Controls.StackPanel DynamicSizeATB_txtScript;
		/// <summary>
		/// The text of an AvalonEdit TextEditor lives in its TextDocument, and TextEditor.Text
		/// cannot be a binding target. Script and query editors of this type are loaded and read in
		/// code, like the password boxes.
		/// </summary>
		internal ICSharpCode.AvalonEdit.TextEditor ATB_txtScript;
		/// <summary>
		/// A ContextMenu opens in its own popup, outside the window's visual tree. ElementName
		/// bindings from its items back to the editor do not resolve, which is why each editor has
		/// its own menu and its own cut, copy and paste item fields.
		/// </summary>
		internal System.Windows.Controls.ContextMenu avalonPPSSS;
		internal System.Windows.Controls.MenuItem cutPS;
		internal System.Windows.Controls.MenuItem copyPS;
		internal System.Windows.Controls.MenuItem pastePS;
		internal System.Windows.Controls.Button btnPsHint2;
		internal System.Windows.Controls.Button btnPsTXTEditor;
		internal System.Windows.Controls.Label textBlock7;
		internal System.Windows.Controls.StackPanel DynamicSizeATB_txtResult;
		internal System.Windows.Controls.TextBox ATB_txtResult;
		internal System.Windows.Controls.CheckBox ATB_chkPSReadOnly;
		internal System.Windows.Controls.CheckBox ATB_chkPSHidden;
		internal System.Windows.Controls.TextBlock psRowsLbl;
		internal System.Windows.Controls.TextBox txtPSRows;
		internal System.Windows.Controls.CheckBox ATB_chkPSMultipleRows;
		internal System.Windows.Controls.Button ATB_btnTestScript;
		internal System.Windows.Documents.Run testScriptPV;
		internal MahApps.Metro.Controls.MetroTabItem tabTxtWMI;
		internal System.Windows.Controls.GroupBox groupBoxWMIConnection;
		internal System.Windows.Controls.Label labelWMI1;
		internal System.Windows.Controls.TextBox ATB_txtWMIUser;
		internal System.Windows.Controls.Label labelWMI2;
		internal System.Windows.Controls.PasswordBox ATB_txtWMIPass;
		internal System.Windows.Controls.Label labelWMI0;
		internal System.Windows.Controls.TextBox ATB_txtWMIMachine;
		internal System.Windows.Controls.Button btnConnectionWMIHint;
		internal System.Windows.Controls.GroupBox groupBoxWMIQuery;
		internal System.Windows.Controls.Label textBlockWMI;
		internal System.Windows.Controls.StackPanel DynamicSizeATB_txtWMIQuery;
		internal ICSharpCode.AvalonEdit.TextEditor ATB_txtWMIQuery;
		internal System.Windows.Controls.ContextMenu avalonWMIQuery;
		internal System.Windows.Controls.MenuItem cutWMI;
		internal System.Windows.Controls.MenuItem copyWMI;
		internal System.Windows.Controls.MenuItem pasteWMI;
		internal System.Windows.Controls.Button btnTxtBoxWMIHint;
		internal System.Windows.Controls.Button btnTxtBoxWMIEditor;
		internal System.Windows.Controls.Label textBlockWMI2;
		internal System.Windows.Controls.StackPanel DynamicSizeATB_txtWMIResult;
		internal System.Windows.Controls.TextBox ATB_txtWMIResult;
		internal System.Windows.Controls.CheckBox ATB_chkWMIReadOnly;
		internal System.Windows.Controls.CheckBox ATB_chkWMIHidden;
		internal System.Windows.Controls.TextBlock wmiRowsLbl;
		internal System.Windows.Controls.TextBox txtWMIRows;
		internal System.Windows.Controls.Button ATB_btnTestWMIQuery;
		internal System.Windows.Documents.Run testWMIQ;
		internal MahApps.Metro.Controls.MetroTabItem tabTxtSSH;
		internal System.Windows.Controls.GroupBox groupBoxSSHConnection;
		internal System.Windows.Controls.Label labelSSH1;
		internal System.Windows.Controls.TextBox ATB_txtSSHUser;
		internal System.Windows.Controls.Label labelSSH2;
		internal System.Windows.Controls.PasswordBox ATB_txtSSHPass;
		internal System.Windows.Controls.Label labelSSH0;
		internal System.Windows.Controls.TextBox ATB_txtSSHMachine;
		internal System.Windows.Controls.Button btnConnectionSSHHint;
		internal System.Windows.Controls.Button btnConnectionCertificate;
		internal System.Windows.Controls.CheckBox chkKeyboardInteractive;
		internal System.Windows.Controls.CheckBox chkFromContent;
		internal System.Windows.Controls.TextBox txtCertContent;
		internal System.Windows.Controls.GroupBox groupBoxSSHQuery;
		internal System.Windows.Controls.Label textBlockSSH;
		internal System.Windows.Controls.StackPanel DynamicSizeATB_txtSSHQuery;
		internal ICSharpCode.AvalonEdit.TextEditor ATB_txtSSHQuery;
		internal System.Windows.Controls.ContextMenu avalonPS;
		internal System.Windows.Controls.MenuItem cutCBPS;
		internal System.Windows.Controls.MenuItem copyCBPS;
		internal System.Windows.Controls.MenuItem pasteCBPS;
		internal System.Windows.Controls.Button btnTxtBoxSSHHint;
		internal System.Windows.Controls.Button btnTxtBoxSSHEditor;
		internal System.Windows.Controls.Label textBlockSSH2;
		internal System.Windows.Controls.StackPanel DynamicSizeATB_txtSSHResult;
		internal System.Windows.Controls.TextBox ATB_txtSSHResult;
		internal System.Windows.Controls.CheckBox ATB_chkSSHReadOnly;
		internal System.Windows.Controls.CheckBox ATB_chkSSHHidden;
		internal System.Windows.Controls.TextBlock sshRowsLbl;
		internal System.Windows.Controls.TextBox txtsshRows;
		internal System.Windows.Controls.Button ATB_btnTestSSHQuery;
		internal System.Windows.Documents.Run testSSHQuery;
		internal MahApps.Metro.Controls.MetroTabItem tabComboBox;
		internal MahApps.Metro.Controls.MetroTabControl tabctrlType;
		internal MahApps.Metro.Controls.MetroTabItem tabCustom;
		internal System.Windows.Controls.Label lblDisplayNameX;
		/// <summary>
		/// Each source tab has its own combo/list radio pair. The rendering choice is therefore
		/// held per tab, and switching the source tab shows that tab's own pair, not a shared
		/// setting.
		/// </summary>
		internal System.Windows.Controls.RadioButton tabCustom_radioButtonCombo;
		internal System.Windows.Controls.RadioButton tabCustom_radioButtonList;
		internal System.Windows.Controls.Label label21;
		internal System.Windows.Controls.Border bCB_txtCustomDispName;
		internal System.Windows.Controls.TextBox CB_txtCustomDispName;
		internal System.Windows.Controls.Label label22;
		internal System.Windows.Controls.Border bCB_txtCustomValue;
		internal System.Windows.Controls.TextBox CB_txtCustomValue;
		internal System.Windows.Controls.Label lblnM12;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_lbxCustom;
		internal System.Windows.Controls.ListView CB_lbxCustom;
		internal System.Windows.Controls.Button CB_btnAddCustomValue;
		internal System.Windows.Documents.Run prvWADD;
		internal System.Windows.Controls.Button CB_btnEditCustomValue;
		internal System.Windows.Documents.Run prvWEdit;
		internal System.Windows.Controls.Button CB_btnRemoveCustomValue;
		internal System.Windows.Documents.Run prvwRemove;
		internal MahApps.Metro.Controls.MetroTabItem tabDB;
		internal System.Windows.Controls.Label lbllDisplayType;
		internal System.Windows.Controls.RadioButton tabDB_radioButtonCombo;
		internal System.Windows.Controls.RadioButton tabDB_radioButtonList;
		internal System.Windows.Controls.Label label3;
		internal System.Windows.Controls.TextBox CB_txtSQLConnection;
		internal System.Windows.Controls.Button CB_btnSetSQLCn;
		internal System.Windows.Documents.Run composeSQL;
		internal System.Windows.Controls.Label label2;
		internal System.Windows.Controls.TextBox CB_txtSQLCmd;
		internal System.Windows.Controls.Label label112;
		internal System.Windows.Controls.StackPanel DynamicSizeStackPanel_CB_lbxDB;
		internal System.Windows.Controls.ListView CB_lbxDB;
		internal System.Windows.Controls.Button btnSQLHint;
		internal System.Windows.Controls.Button CB_btnPreviewDB;
		internal System.Windows.Controls.TextBlock txtCBpreview;
		internal MahApps.Metro.Controls.MetroTabItem tabAD;
		internal System.Windows.Controls.Label lblDisplay788;
		internal System.Windows.Controls.RadioButton tabAD_radioButtonCombo;
		internal System.Windows.Controls.RadioButton tabAD_radioButtonList;
		internal System.Windows.Controls.Label label5;
		internal System.Windows.Controls.Button btn_CBAD_LDAPExample;
		internal System.Windows.Controls.Button CB_BrowseAD;
		internal System.Windows.Documents.Run btnBrowseADtxt;
		internal System.Windows.Controls.Label label4;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_txtADLDAP;
		internal System.Windows.Controls.TextBox CB_txtADLDAP;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_txtADFilter;
		internal System.Windows.Controls.TextBox CB_txtADFilter;
		internal System.Windows.Controls.Button btn_CBAD_FilterExample;
		internal System.Windows.Controls.Button CB_btnPreviewAD;
		internal System.Windows.Controls.TextBlock txtCBPreviewAD;
		internal System.Windows.Controls.Button btn_DisplayPropertyHelp;
		internal System.Windows.Controls.Label lblDispProperty;
		/// <summary>
		/// Display property and sent property are chosen in two separate combo boxes. The text
		/// shown to a user and the value passed on can come from different attributes.
		/// </summary>
		internal System.Windows.Controls.ComboBox cmbDispPropFromAd;
		internal System.Windows.Controls.Label sentProperty;
		internal System.Windows.Controls.ComboBox cmbSentPropFromAd;
		internal System.Windows.Controls.Label label114;
		internal System.Windows.Controls.StackPanel DynamicSizeADStackPanel;
		internal System.Windows.Controls.ListView CB_lbxAD;
		internal MahApps.Metro.Controls.MetroTabItem tabPSScript;
		internal System.Windows.Controls.Label lblCBPSTyp;
		internal System.Windows.Controls.RadioButton tabPS_radioButtonCombo;
		internal System.Windows.Controls.RadioButton tabPS_radioButtonList;
		internal System.Windows.Controls.Label labelPS1Combo;
		internal System.Windows.Controls.TextBox ATB_txtPSUserCombo;
		internal System.Windows.Controls.Label labelPS2Combo;
		internal System.Windows.Controls.PasswordBox ATB_txtPSPassCombo;
		internal System.Windows.Controls.Label labelPS0Combo;
		internal System.Windows.Controls.TextBox ATB_txtPSMachineCombo;
		internal System.Windows.Controls.Label textBlock1;
		internal System.Windows.Controls.StackPanel DynamicSizePS_txtScript;
		internal ICSharpCode.AvalonEdit.TextEditor PS_txtScript;
		internal System.Windows.Controls.ContextMenu avalonPSTXT;
		internal System.Windows.Controls.MenuItem cutTXTPS;
		internal System.Windows.Controls.MenuItem copyTXTPS;
		internal System.Windows.Controls.MenuItem pasteTXTPS;
		internal System.Windows.Controls.Button btnPsHint;
		internal System.Windows.Controls.Button btnPSEditor;
		internal System.Windows.Controls.Label textBlock2;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_lbxPS;
		internal System.Windows.Controls.ListView CB_lbxPS;
		internal System.Windows.Controls.Button PS_btnTestScript;
		internal System.Windows.Documents.Run tstScriptEx;
		internal MahApps.Metro.Controls.MetroTabItem tabWMI;
		internal System.Windows.Controls.Label lblCBWMIType;
		internal System.Windows.Controls.RadioButton tabWMI_radioButtonCombo;
		internal System.Windows.Controls.RadioButton tabWMI_radioButtonList;
		internal System.Windows.Controls.GroupBox groupBoxCBWMIConnection;
		internal System.Windows.Controls.Label labelWMI3;
		internal System.Windows.Controls.TextBox CB_txtWMIUser;
		internal System.Windows.Controls.Label labelWMI4;
		internal System.Windows.Controls.PasswordBox CB_txtWMIPass;
		internal System.Windows.Controls.Label labelWMI5;
		internal System.Windows.Controls.TextBox CB_txtWMIMachine;
		internal System.Windows.Controls.Button CB_btnConnectionWMIHint;
		internal System.Windows.Controls.GroupBox groupBoxCBWMIQuery;
		internal System.Windows.Controls.Label labelWMI6;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_txtWMIQuery;
		internal ICSharpCode.AvalonEdit.TextEditor CB_txtWMIQuery;
		internal System.Windows.Controls.ContextMenu avalonWMITXT;
		internal System.Windows.Controls.MenuItem cutWMIPS;
		internal System.Windows.Controls.MenuItem copyWMIPS;
		internal System.Windows.Controls.MenuItem pasteWMIPS;
		internal System.Windows.Controls.Button btnWMIHint;
		internal System.Windows.Controls.Button btnWMIEditor;
		internal System.Windows.Controls.Label labelWMI7;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_lbxWMI;
		internal System.Windows.Controls.ListView CB_lbxWMI;
		internal System.Windows.Controls.Button CB_btnTestWMIQuery;
		internal System.Windows.Documents.Run tstWMIQuery4;
		internal MahApps.Metro.Controls.MetroTabItem tabSSH;
		internal System.Windows.Controls.Label lblCBSSHType;
		internal System.Windows.Controls.RadioButton tabSSH_radioButtonCombo;
		internal System.Windows.Controls.RadioButton tabSSH_radioButtonList;
		internal System.Windows.Controls.GroupBox groupBoxCBSSHConnection;
		internal System.Windows.Controls.Label labeSSH3;
		internal System.Windows.Controls.TextBox CB_txtSSHUser;
		internal System.Windows.Controls.Label labelSSH4;
		internal System.Windows.Controls.PasswordBox CB_txtSSHPass;
		internal System.Windows.Controls.Label labelSSH5;
		internal System.Windows.Controls.TextBox CB_txtSSHMachine;
		internal System.Windows.Controls.Button CB_btnConnectionSSHHint;
		internal System.Windows.Controls.Button btnConnectionCertificate1;
		internal System.Windows.Controls.CheckBox chkKeyboardInteractiveCB;
		internal System.Windows.Controls.CheckBox chkFromContent1;
		internal System.Windows.Controls.TextBox txtCertContent1;
		internal System.Windows.Controls.GroupBox groupBoxCBSSHQuery;
		internal System.Windows.Controls.Label labelSSH6;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_txtSSHQuery;
		internal ICSharpCode.AvalonEdit.TextEditor CB_txtSSHQuery;
		internal System.Windows.Controls.ContextMenu avalonSSHCBC;
		internal System.Windows.Controls.MenuItem cutCBPSSH;
		internal System.Windows.Controls.MenuItem copyCBPSSH;
		internal System.Windows.Controls.MenuItem pasteCBSSH;
		internal System.Windows.Controls.Button btSSHHint;
		internal System.Windows.Controls.Button btSSHEditor;
		internal System.Windows.Controls.Label labelSSH7;
		internal System.Windows.Controls.StackPanel DynamicSizeCB_lbxSSH;
		internal System.Windows.Controls.ListView CB_lbxSSH;
		internal System.Windows.Controls.Button CB_btnTestSSHQuery;
		internal System.Windows.Documents.Run testSSHQuery1;
		internal System.Windows.Controls.StackPanel stpListviewMaxItems;
		/// <summary>
		/// MahApps NumericUpDown exposes Value as a nullable double. A cleared box gives null, and
		/// a whole-number count has to be converted from double before use.
		/// </summary>
		internal MahApps.Metro.Controls.NumericUpDown txtItemsMin;
		internal MahApps.Metro.Controls.NumericUpDown txtItemsMax;
		internal MahApps.Metro.Controls.MetroTabItem tabADPicker;
		internal System.Windows.Controls.RadioButton ADP_rbStandard;
		internal System.Windows.Controls.RadioButton ADP_rbAdvanced;
		internal System.Windows.Controls.GroupBox ADP_grpStandard;
		internal System.Windows.Controls.Label label6;
		internal System.Windows.Controls.ComboBox ADP_cbObjectType;
		internal System.Windows.Controls.Label label23;
		internal System.Windows.Controls.TextBox ADP_txtDispLocation;
		internal System.Windows.Controls.Label label7;
		internal System.Windows.Controls.TextBox ADP_txtLocation;
		internal System.Windows.Controls.Button ADP_btnBrowseOU;
		internal System.Windows.Controls.TextBlock txtADBrowse;
		internal System.Windows.Controls.Button ADP_btnPreview;
		internal System.Windows.Documents.Run prvwValue89;
		internal System.Windows.Controls.StackPanel DynamicSizeADP_lbxPreview;
		internal System.Windows.Controls.ListView ADP_lbxPreview;
		internal System.Windows.Controls.GroupBox ADP_grpAdvanced;
		internal System.Windows.Controls.Label label61;
		internal System.Windows.Controls.ComboBox ADP_Adv_cbObjectType;
		internal System.Windows.Controls.Label label71;
		internal System.Windows.Controls.TextBox ADP_Adv_txtDisp;
		internal System.Windows.Controls.Label label93;
		internal System.Windows.Controls.TextBox ADP_Adv_txtValue;
		internal System.Windows.Controls.StackPanel DynamicSizeADP_Adv_lvwDomains;
		internal System.Windows.Controls.ListView ADP_Adv_lvwDomains;
		internal System.Windows.Controls.GridViewColumn adpAVDVCol;
		internal System.Windows.Controls.GridViewColumn adpAVDPCol;
		internal System.Windows.Controls.GridViewColumn adpAVDFCol;
		internal System.Windows.Controls.StackPanel DynamicSizeADP_Adv_lbxPreview;
		internal System.Windows.Controls.ListView ADP_Adv_lbxPreview;
		internal System.Windows.Controls.Button ADP_Adv_btnAdd;
		internal System.Windows.Documents.Run prvwAdd76;
		internal System.Windows.Controls.Button ADP_Adv_btnEdit;
		internal System.Windows.Documents.Run prvwwEdit;
		internal System.Windows.Controls.Button ADP_Adv_btnRemove;
		internal System.Windows.Documents.Run removeButtonTXT;
		internal System.Windows.Controls.Button ADP_Adv_btnSetDefault;
		internal System.Windows.Documents.Run btnSetDefault;
		internal System.Windows.Controls.Button ADP_Adv_btnPreview;
		internal System.Windows.Documents.Run prvxValues;
		internal MahApps.Metro.Controls.MetroTabItem tabVMPicker;
		internal MahApps.Metro.Controls.MetroTabControl VMPickerSubTab;
		internal MahApps.Metro.Controls.MetroTabItem tabCustomVM;
		internal System.Windows.Controls.GroupBox groupBox4;
		internal System.Windows.Controls.Label label8;
		/// <summary>
		/// Protocol choice for the connection. The port in VMP_txtPort is entered separately, so
		/// changing the protocol does not change the port text.
		/// </summary>
		internal System.Windows.Controls.RadioButton VMP_rbHTTP;
		internal System.Windows.Controls.RadioButton VMP_rbSecHTTP;
		internal System.Windows.Controls.TextBox VMP_txtServer;
		internal System.Windows.Controls.Label label9;
		/// <summary>
		/// Port text is a string. A parsed value is only a usable TCP port within 0–65535, so 70000
		/// or an empty box has to be rejected before connecting. VMwareHP_txtPort and VMP_txtPortXD
		/// behave the same way.
		/// </summary>
		internal System.Windows.Controls.TextBox VMP_txtPort;
		internal System.Windows.Controls.Label label10;
		internal System.Windows.Controls.TextBox VMP_txtUser;
		internal System.Windows.Controls.Label label11;
		internal System.Windows.Controls.PasswordBox VMP_txtPass;
		internal System.Windows.Controls.Button VMP_btnTestConnection;
		internal System.Windows.Controls.GroupBox groupBox6;
		internal System.Windows.Controls.RadioButton VMP_rbRenderCombo;
		internal System.Windows.Controls.RadioButton VMP_rbRenderGrid;
		internal System.Windows.Controls.CheckBox VMP_chkShowGetInfo;
		internal System.Windows.Controls.GroupBox groupBox7;
		/// <summary>
		/// VMP_txtFolderOrPath serves both modes. Its content only means something together with
		/// which of these two buttons is checked, so the pair and the text must be saved and
		/// restored together.
		/// </summary>
		internal System.Windows.Controls.RadioButton VM_FullPath;
		internal System.Windows.Controls.RadioButton VM_FolderID;
		internal System.Windows.Controls.TextBox VMP_txtFolderOrPath;
		internal System.Windows.Controls.CheckBox VMP_chkRecursive;
		internal System.Windows.Controls.CheckBox VMP_chkTemplates;
		internal System.Windows.Controls.GroupBox groupBox5;
		internal System.Windows.Controls.Button VMP_btnGetVMList;
		internal System.Windows.Controls.ComboBox VMP_cmbVMList;
		internal System.Windows.Controls.Label lblAttr;
		internal System.Windows.Controls.TextBox VMP_txtTemplateAttributes;
		internal System.Windows.Controls.Label label14;
		internal System.Windows.Controls.TextBox VMP_txtVMAttr;
		internal MahApps.Metro.Controls.MetroTabItem tabCustomVMHV;
		internal System.Windows.Controls.GroupBox groupBox41;
		internal System.Windows.Controls.Label label81;
		/// <summary>
		/// This set has a server, user and password but no port or protocol fields, unlike the
		/// other two VM picker sets.
		/// </summary>
		internal System.Windows.Controls.TextBox VMP_txtServerHV;
		internal System.Windows.Controls.Label label10HV;
		internal System.Windows.Controls.TextBox VMP_txtUserHV;
		internal System.Windows.Controls.Label label11HV;
		internal System.Windows.Controls.PasswordBox VMP_txtPassHV;
		internal System.Windows.Controls.Button VMP_btnTestConnectionHV;
		internal System.Windows.Controls.GroupBox groupBox6HV;
		internal System.Windows.Controls.RadioButton VMP_rbRenderComboHV;
		internal System.Windows.Controls.RadioButton VMP_rbRenderGridHV;
		internal System.Windows.Controls.CheckBox VMP_chkShowGetInfoHV;
		internal System.Windows.Controls.GroupBox groupBox5HV;
		internal System.Windows.Controls.Button VMP_btnGetVMListHV;
		internal System.Windows.Controls.ComboBox VMP_cmbVMListHV;
		internal System.Windows.Controls.Label lblAttrHV;
		internal System.Windows.Controls.TextBox VMP_txtTemplateAttributesHV;
		internal System.Windows.Controls.Label label14HV;
		internal System.Windows.Controls.TextBox VMP_txtVMAttrHV;
		internal MahApps.Metro.Controls.MetroTabItem tabCustomVMXD;
		internal System.Windows.Controls.GroupBox groupBox4XD;
		internal System.Windows.Controls.Label label8XD;
		internal System.Windows.Controls.TextBox VMP_txtServerXD;
		internal System.Windows.Controls.Label label9XD;
		internal System.Windows.Controls.TextBox VMP_txtPortXD;
		internal System.Windows.Controls.Label label10XD;
		internal System.Windows.Controls.TextBox VMP_txtUserXD;
		internal System.Windows.Controls.Label label11XD;
		internal System.Windows.Controls.PasswordBox VMP_txtPassXD;
		internal System.Windows.Controls.Button VMP_btnTestConnectionXD;
		internal System.Windows.Controls.GroupBox groupBox6XD;
		internal System.Windows.Controls.RadioButton VMP_rbRenderComboXD;
		internal System.Windows.Controls.RadioButton VMP_rbRenderGridXD;
		internal System.Windows.Controls.CheckBox VMP_chkShowGetInfoXD;
		internal System.Windows.Controls.GroupBox groupBox7XD;
		/// <summary>
		/// In this set the full-path choice is a Label, not a RadioButton. VMP_txtFolderOrPathXD
		/// has no folder-ID alternative here.
		/// </summary>
		internal System.Windows.Controls.Label VM_FullPathXD;
		internal System.Windows.Controls.TextBox VMP_txtFolderOrPathXD;
		internal System.Windows.Controls.GroupBox groupBox5XD;
		internal System.Windows.Controls.Button VMP_btnGetVMListXD;
		internal System.Windows.Controls.ComboBox VMP_cmbVMListXD;
		internal System.Windows.Controls.Label lblAttrXD;
		internal System.Windows.Controls.TextBox VMP_txtTemplateAttributesXD;
		internal System.Windows.Controls.Label label14XD;
		internal System.Windows.Controls.TextBox VMP_txtVMAttrXD;
		internal MahApps.Metro.Controls.MetroTabItem tabDateTimePicker;
		internal System.Windows.Controls.GroupBox groupBox9;
		/// <summary>
		/// Default date mode. Only the "specify" choice gives DP_txtDefaultDate a meaning, and that
		/// text is a string. Its reading as a date depends on how it is parsed: 03/04 is 4 March
		/// under a month-first culture and 3 April under a day-first one. TP_txtDefaultDate has the
		/// same property.
		/// </summary>
		internal System.Windows.Controls.RadioButton DP_rbDefault_Current;
		internal System.Windows.Controls.RadioButton DP_rbDefault_Blank;
		internal System.Windows.Controls.RadioButton DP_rbDefault_Specify;
		internal System.Windows.Controls.TextBox DP_txtDefaultDate;
		internal System.Windows.Controls.CheckBox CheckMinMax;
		/// <summary>
		/// Interval bounds are strings with no built-in check that the minimum does not exceed the
		/// maximum, or that either is a number.
		/// </summary>
		internal System.Windows.Controls.TextBox chckMinInterval;
		internal System.Windows.Controls.TextBox chckMaxInterval;
		internal System.Windows.Controls.TextBlock txtValInterval;
		internal System.Windows.Controls.CheckBox chkToday;
		internal System.Windows.Controls.CheckBox chkTime;
		internal System.Windows.Controls.GroupBox groupBox8;
		internal System.Windows.Controls.RadioButton DP_rbRendering_Enabled;
		internal System.Windows.Controls.RadioButton DP_rbRendering_Disabled;
		internal System.Windows.Controls.RadioButton DP_rbRendering_Hidden;
		internal MahApps.Metro.Controls.MetroTabItem tabFileBrowser;
		internal System.Windows.Controls.Label label18;
		internal MahApps.Metro.Controls.MetroTabItem tabLoggedUser;
		internal System.Windows.Controls.CheckBox LU_chkHidden;
		internal MahApps.Metro.Controls.MetroTabItem tabPasswordBox;
		internal System.Windows.Controls.Label label28;
		/// <summary>
		/// The two boxes are compared only by reading both Password values in code, since neither
		/// can be bound.
		/// </summary>
		internal System.Windows.Controls.PasswordBox PB_passPassword;
		internal System.Windows.Controls.Label label29;
		internal System.Windows.Controls.PasswordBox PB_passConfirm;
		internal System.Windows.Controls.CheckBox PB_chkHide;
		internal MahApps.Metro.Controls.MetroTabItem tabCloudParameter;
		internal MahApps.Metro.Controls.MetroTabControl tabCloudParameterSubTab;
		internal System.Windows.Controls.Label lblClientID;
		internal System.Windows.Controls.TextBox txtCPCI;
		internal System.Windows.Controls.Label lblAccessToken;
		internal System.Windows.Controls.TextBox txtCPDropBoxAccessToken;
		internal System.Windows.Controls.Label lblClientGDrive;
		internal System.Windows.Controls.TextBox txtCPCID;
		internal System.Windows.Controls.Label lblClientSecret;
		internal System.Windows.Controls.TextBox txtCPCSE;
		internal MahApps.Metro.Controls.MetroTabItem tabCheckBox;
		internal System.Windows.Controls.Label lblCheckbox;
		/// <summary>
		/// The default checkbox value is picked with a radio pair. Because IsChecked is bool?, a
		/// state where neither is true is possible and has to map to some value.
		/// </summary>
		internal System.Windows.Controls.RadioButton chkRBTrue;
		internal System.Windows.Controls.RadioButton chkRBFalse;
		internal System.Windows.Controls.CheckBox chkCBHidden;
		internal System.Windows.Controls.CheckBox chkCBReadOnly;
		internal MahApps.Metro.Controls.MetroTabItem tabVMwareHostPicker;
		internal System.Windows.Controls.GroupBox VMwareHPConGroup;
		internal System.Windows.Controls.RadioButton VMwareHP_rbHTTP;
		internal System.Windows.Controls.RadioButton VMwareHP_rbSecHTTP;
		internal System.Windows.Controls.TextBox VMwareHP_txtServer;
		internal System.Windows.Controls.TextBox VMwareHP_txtPort;
		internal System.Windows.Controls.Label lblHostPickerUsername;
		internal System.Windows.Controls.TextBox VMwareHP_txtUser;
		internal System.Windows.Controls.Label lblHostPickerPassword;
		internal System.Windows.Controls.PasswordBox VMwareHP_txtPass;
		internal System.Windows.Controls.Button VMwareHP_btnTestConnection;
		internal System.Windows.Controls.Label lblDatacenter;
		internal System.Windows.Controls.TextBox txt_SelectedDatacenter;
		internal System.Windows.Controls.Button VMwareHP_btnGetDatacenters;
		internal System.Windows.Controls.ComboBox VMwareHP_cmbDatacenters;
		internal System.Windows.Controls.Button btn_clearDatacenters;
		internal System.Windows.Controls.Button btn_hostPickerHelp;
		internal MahApps.Metro.Controls.MetroTabItem tabADUsersSelector;
		internal System.Windows.Controls.Label lblDatasourceType;
		internal System.Windows.Controls.ComboBox cmbADUStype;
		/// <summary>
		/// Items referenced through fields stay the same objects if their display text changes in
		/// markup. A test against the field keeps working after a relabel, while a test against the
		/// content string would not.
		/// </summary>
		internal System.Windows.Controls.ComboBoxItem cbi1;
		internal System.Windows.Controls.ComboBoxItem cbi2;
		internal System.Windows.Controls.ComboBoxItem cbi3;
		internal System.Windows.Controls.ComboBoxItem cbi4;
		internal System.Windows.Controls.ComboBoxItem cbi5;
		internal System.Windows.Controls.ComboBoxItem cbi6;
		internal System.Windows.Controls.RadioButton rbADUSMultiple;
		internal System.Windows.Controls.RadioButton rbADUSSingle;
		internal System.Windows.Controls.StackPanel multipleMinMax;
		internal System.Windows.Controls.TextBox adusMin;
		internal System.Windows.Controls.TextBox adusMax;
		internal System.Windows.Controls.CheckBox autoSearch;
		internal System.Windows.Controls.CheckBox allowDuplicates;
		internal System.Windows.Controls.StackPanel stpADSource;
		/// <summary>
		/// Despite the txt prefix this is a ListBox. It holds a list of directory paths, not a
		/// single string like ATB_txtADLDAP or CB_txtADLDAP.
		/// </summary>
		internal System.Windows.Controls.ListBox txtLDAPADUS;
		internal System.Windows.Controls.Button btn_ADUS_LDAPExample;
		internal System.Windows.Controls.Button ADUS_BrowseAD;
		internal System.Windows.Controls.TextBlock btnAddtxt;
		internal System.Windows.Controls.Button ADUS_BrowseRemove;
		internal System.Windows.Controls.TextBlock txtBtnRemove;
		internal System.Windows.Controls.Label lblADUFilter;
		internal System.Windows.Controls.TextBox ADUS_txtADFilter;
		internal System.Windows.Controls.Button btn_ADUS_FilterExample;
		internal System.Windows.Controls.Button ADSUS_Search;
		internal System.Windows.Controls.Label lblSelectedProp;
		internal System.Windows.Controls.ComboBox cmbADUSprop;
		internal System.Windows.Controls.Button btn_ADUS_PropHelper;
		internal System.Windows.Controls.StackPanel stpTextSource;
		internal System.Windows.Controls.TextBox txtAddUser;
		internal System.Windows.Controls.Button btnAddUser;
		internal System.Windows.Controls.Button btnRemoveSelectedADUS;
		/// <summary>
		/// Static user entries for the text source are added from txtAddUser and removed with
		/// btnRemoveSelectedADUS. The list itself is the stored set, so duplicates and empty
		/// entries are whatever those handlers let through.
		/// </summary>
		internal System.Windows.Controls.ListView lbxStaticUsers;
		internal System.Windows.Controls.StackPanel stpPsSource;
		internal System.Windows.Controls.Label labelPSADUS;
		internal System.Windows.Controls.TextBox ADUS_txtPSUser;
		internal System.Windows.Controls.Label labelPSADUS2;
		internal System.Windows.Controls.PasswordBox ADUS_txtPSPass;
		internal System.Windows.Controls.Label labelPSADUS3;
		internal System.Windows.Controls.TextBox ADUS_txtPSMachine;
		internal System.Windows.Controls.Button btnPsHintADUS;
		internal System.Windows.Controls.StackPanel DynamicSizeADUS_txtScript;
		internal ICSharpCode.AvalonEdit.TextEditor ADUS_txtScript;
		internal System.Windows.Controls.ContextMenu avalonADUS;
		internal System.Windows.Controls.MenuItem cutPSADUS;
		internal System.Windows.Controls.MenuItem copyPSADUS;
		internal System.Windows.Controls.MenuItem pastePSADUS;
		internal System.Windows.Controls.StackPanel stpSSHSource;
		internal System.Windows.Controls.Label labelSSHADUS;
		internal System.Windows.Controls.TextBox ADUS_txtSSHUser;
		internal System.Windows.Controls.Label labelSSHADUS2;
		internal System.Windows.Controls.PasswordBox ADUS_txtSSHPass;
		internal System.Windows.Controls.Label labelSSHADUS3;
		internal System.Windows.Controls.TextBox ADUS_txtSSHMachine;
		internal System.Windows.Controls.Button ADUS_btnConnectionSSHHint;
		internal System.Windows.Controls.Button btnConnectionCertificateADUS;
		internal System.Windows.Controls.CheckBox chkFromContentADUS;
		internal System.Windows.Controls.TextBox txtCertContentSSH;
		internal System.Windows.Controls.Button btnTxtBoxSSHHintADUS;
		internal System.Windows.Controls.StackPanel DynamicSizeADUS_txtScriptSSH;
		internal ICSharpCode.AvalonEdit.TextEditor ADUS_txtScriptSSH;
		internal System.Windows.Controls.ContextMenu avalonADUSSSH;
		internal System.Windows.Controls.MenuItem cutSSHADUS;
		internal System.Windows.Controls.MenuItem copySSHADUS;
		internal System.Windows.Controls.MenuItem pasteSSHADUS;
		internal System.Windows.Controls.StackPanel stpDBSource;
		internal System.Windows.Controls.Label labelADUSConnection;
		internal System.Windows.Controls.TextBox ADUS_txtSQLConnection;
		internal System.Windows.Controls.Button ADUS_btnSetSQLCn;
		internal System.Windows.Controls.TextBlock txtComposeADUSDB;
		internal System.Windows.Controls.Button btnSQLHintADUS;
		internal System.Windows.Controls.Label labelADUSCommand;
		internal System.Windows.Controls.TextBox ADUS_txtSQLCmd;
		internal System.Windows.Controls.StackPanel stpWMISource;
		internal System.Windows.Controls.Label labelWMIADUS;
		internal System.Windows.Controls.TextBox ADUS_txtWMIUser;
		internal System.Windows.Controls.Label labelWMIADUS2;
		internal System.Windows.Controls.PasswordBox ADUS_txtWMIPass;
		internal System.Windows.Controls.Label labelWMIADUS3;
		internal System.Windows.Controls.TextBox ADUS_txtWMIMachine;
		internal System.Windows.Controls.Button btnTxtBoxWMIHintADUS;
		internal System.Windows.Controls.StackPanel DynamicSizeADUS_txtScriptWMI;
		internal ICSharpCode.AvalonEdit.TextEditor ADUS_txtScriptWMI;
		internal System.Windows.Controls.ContextMenu avalonADUSWMI;
		internal System.Windows.Controls.MenuItem cutWMIADUS;
		internal System.Windows.Controls.MenuItem copyWMIADUS;
		internal System.Windows.Controls.MenuItem pasteWMIADUS;
		internal System.Windows.Controls.Label lblavusers;
		internal System.Windows.Controls.Label lblselusers;
		/// <summary>
		/// Two lists with add-selected, add-all, remove-selected and remove-all buttons. An item's
		/// place in either list is the only record of whether it is chosen.
		/// </summary>
		internal System.Windows.Controls.ListView lbxAvRoles;
		internal System.Windows.Controls.ListView lbxSelRoles;
		internal System.Windows.Controls.Button btnAddSel;
		internal System.Windows.Controls.TextBlock btnAddSelected;
		internal System.Windows.Controls.Button btnAddSelALL;
		internal System.Windows.Controls.TextBlock btnAddAll;
		internal System.Windows.Controls.Button btnRemSel;
		internal System.Windows.Controls.TextBlock btnRemoveSelected;
		internal System.Windows.Controls.Button btnRemSelALL;
		internal System.Windows.Controls.TextBlock btnRemoveAll;
		internal System.Windows.Controls.StackPanel stpPreviewAD;
		internal System.Windows.Controls.Button btnPreviewADUS;
		internal System.Windows.Controls.Label lblResult;
		internal System.Windows.Controls.ListView lstPreviewADUS;
		internal System.Windows.Controls.StackPanel stpPreviewPS;
		internal System.Windows.Controls.Button btnPreviewPS;
		internal System.Windows.Controls.Button editPSExternal;
		internal System.Windows.Controls.Label lblResPS;
		internal System.Windows.Controls.ListView lstPreviewPS;
		internal System.Windows.Controls.StackPanel stpPreviewSSH;
		internal System.Windows.Controls.Button btnPreviewSSH;
		internal System.Windows.Controls.Button editSSHExternal;
		internal System.Windows.Controls.Label lblResSSH;
		internal System.Windows.Controls.ListView lstPreviewSSH;
		internal System.Windows.Controls.StackPanel stpPreviewDB;
		internal System.Windows.Controls.Button btnPreviewDB;
		internal System.Windows.Controls.Label lblResDB;
		internal System.Windows.Controls.ListView lstPreviewDB;
		internal System.Windows.Controls.StackPanel stpPreviewWMI;
		internal System.Windows.Controls.Button btnPreviewWMI;
		internal System.Windows.Controls.Button editWMIExternal;
		internal System.Windows.Controls.Label lblResWMI;
		internal System.Windows.Controls.ListView lstPreviewWMI;
		internal MahApps.Metro.Controls.MetroTabItem tabSlider;
		internal System.Windows.Controls.StackPanel stpSliderNumeric;
		internal System.Windows.Controls.Label lblMinVal;
		internal System.Windows.Controls.TextBox minVAL;
		internal System.Windows.Controls.Label lblMaxVal;
		internal System.Windows.Controls.TextBox maxVAL;
		internal System.Windows.Controls.Label lblStep;
		internal System.Windows.Controls.TextBox stepVAL;
		internal System.Windows.Controls.StackPanel stpSliderText;
		internal System.Windows.Controls.Label lblSliderDispVal;
		internal System.Windows.Controls.TextBox dispVAL;
		internal System.Windows.Controls.Label lblSliderSentVal;
		internal System.Windows.Controls.TextBox sentVAL;
		internal System.Windows.Controls.Button btnSliderAdd;
		/// <summary>
		/// Text slider entries are moved with the up and down buttons, so their order in this list
		/// is user-set. It has to be kept as-is when saved and loaded, not re-sorted.
		/// </summary>
		internal System.Windows.Controls.ListBox lbxSliderText;
		internal System.Windows.Controls.Button btnSliderMoveUp;
		internal System.Windows.Controls.Button btnSliderMoveDown;
		internal System.Windows.Controls.Button btnSliderRemove;
		internal System.Windows.Controls.Label sliderType;
		internal System.Windows.Controls.ComboBox cmbSlider;
		/// <summary>
		/// Slider kind items, referenced by field like the other combo items.
		/// </summary>
		internal System.Windows.Controls.ComboBoxItem cmb1N;
		internal System.Windows.Controls.ComboBoxItem cmb2T;
		internal MahApps.Metro.Controls.MetroTabItem tabGrid;
		internal System.Windows.Controls.Label gridSeparatorLabel;
		/// <summary>
		/// The grid separator is free text. It can be empty or longer than one character, and code
		/// that splits rows or columns on it has to handle both.
		/// </summary>
		internal System.Windows.Controls.TextBox gridSeparator;
		internal System.Windows.Controls.CheckBox gridReadOnlyChk;
		internal System.Windows.Controls.CheckBox gridAutoSelect;
		internal System.Windows.Controls.TextBox txtMinRowsSelected;
		internal System.Windows.Controls.TextBox txtMaxRowsSelected;
		internal System.Windows.Controls.Button btnHelpColumns;
		internal MahApps.Metro.Controls.MetroTabControl gridtabctrlType;
		internal MahApps.Metro.Controls.MetroTabItem gridtabCustom;
		internal System.Windows.Controls.Label gridLabel3x;
		/// <summary>
		/// Each grid source tab has its own column definition text and flag (gridColumnsStatic,
		/// gridColumnsDatabase, gridColumnsAD, gridColumnsPS, gridColumnsWMI, gridColumnsSSH). A
		/// column layout entered on one tab does not carry over to another.
		/// </summary>
		internal System.Windows.Controls.TextBox gridColumnsStatic;
		internal System.Windows.Controls.CheckBox gridStaticFlag;
		internal System.Windows.Controls.Label gridlabel22;
		internal System.Windows.Controls.Border gridCB_txtCustomValueBorder;
		internal System.Windows.Controls.TextBox gridCB_txtCustomValue;
		internal System.Windows.Controls.Label gridlblnM12;
		internal System.Windows.Controls.Grid gridDynamicSizeCB_lbxCustom;
		/// <summary>
		/// Results grid for static values. Each grid source tab has its own DataGrid
		/// (gridResultsDB, gridResultsAD, gridResultsPS, gridResultsWMI, gridResultsSSH), so
		/// previews from different sources never share rows.
		/// </summary>
		internal System.Windows.Controls.DataGrid gridResults;
		internal System.Windows.Controls.Button gridCB_btnAddCustomValue;
		internal System.Windows.Documents.Run gridprvWADD;
		internal MahApps.Metro.Controls.MetroTabItem gridtabDB;
		internal System.Windows.Controls.Label gridLabel3ssx;
		internal System.Windows.Controls.TextBox gridColumnsDatabase;
		internal System.Windows.Controls.CheckBox gridSDBFlag;
		internal System.Windows.Controls.Label gridLabel3;
		internal System.Windows.Controls.TextBox gridCB_txtSQLConnection;
		internal System.Windows.Controls.Button gridCB_btnSetSQLCn;
		internal System.Windows.Documents.Run gridComposeSQL;
		internal System.Windows.Controls.Label gridLabel2;
		internal System.Windows.Controls.TextBox gridCB_txtSQLCmd;
		internal System.Windows.Controls.Label gridLabel112;
		internal System.Windows.Controls.StackPanel GridDynamicSizeStackPanel_CB_lbxDB;
		internal System.Windows.Controls.DataGrid gridResultsDB;
		internal System.Windows.Controls.Button gridbtnSQLHint;
		internal System.Windows.Controls.Button gridCB_btnPreviewDB;
		internal System.Windows.Documents.Run gridPrevValuesDB;
		internal MahApps.Metro.Controls.MetroTabItem gridtabAD;
		internal System.Windows.Controls.Label gridLabel3ssssx;
		internal System.Windows.Controls.TextBox gridColumnsAD;
		internal System.Windows.Controls.CheckBox gridSADFlag;
		internal System.Windows.Controls.Label gridlabel5;
		internal System.Windows.Controls.Button gridBtn_CBAD_LDAPExample;
		internal System.Windows.Controls.Button gridCB_BrowseAD;
		internal System.Windows.Controls.Label gridlabel4;
		internal System.Windows.Controls.StackPanel GridDynamicSizeCB_txtADLDAP;
		internal System.Windows.Controls.TextBox gridCB_txtADLDAP;
		internal System.Windows.Controls.StackPanel GridDynamicSizeCB_txtADFilter;
		internal System.Windows.Controls.TextBox GridCB_txtADFilter;
		internal System.Windows.Controls.Button gridbtn_CBAD_FilterExample;
		internal System.Windows.Controls.Button gridCB_btnPreviewAD;
		internal System.Windows.Controls.Button gridbtn_DisplayPropertyHelp;
		internal System.Windows.Controls.Label gridlblDispProperty;
		internal System.Windows.Controls.ComboBox gridcmbDispPropFromAd;
		internal System.Windows.Controls.Label gridsentProperty;
		internal System.Windows.Controls.ComboBox gridcmbSentPropFromAd;
		internal System.Windows.Controls.Label gridlabel114;
		internal System.Windows.Controls.StackPanel GridDynamicSizeStackPanel_CB_lbxAD;
		internal System.Windows.Controls.DataGrid gridResultsAD;
		internal MahApps.Metro.Controls.MetroTabItem gridtabPSScript;
		internal System.Windows.Controls.Label gridLabel3vssx;
		internal System.Windows.Controls.TextBox gridColumnsPS;
		internal System.Windows.Controls.CheckBox gridSPSFlag;
		internal System.Windows.Controls.GroupBox gridPSConnection;
		internal System.Windows.Controls.Label gridlabelPS1Combo;
		internal System.Windows.Controls.TextBox gridATB_txtPSUserCombo;
		internal System.Windows.Controls.Label gridlabelPS2Combo;
		internal System.Windows.Controls.PasswordBox gridATB_txtPSPassCombo;
		internal System.Windows.Controls.Label gridlabelPS0Combo;
		internal System.Windows.Controls.TextBox gridATB_txtPSMachineCombo;
		internal System.Windows.Controls.GroupBox psScriptGridPS;
		internal System.Windows.Controls.StackPanel gridDynamicSizePS_txtScript;
		internal ICSharpCode.AvalonEdit.TextEditor gridPS_txtScript;
		internal System.Windows.Controls.ContextMenu gridavalonPSTXT;
		internal System.Windows.Controls.MenuItem gridcutTXTPS;
		internal System.Windows.Controls.MenuItem gridcopyTXTPS;
		internal System.Windows.Controls.MenuItem gridpasteTXTPS;
		internal System.Windows.Controls.Button gridbtnPsHint;
		internal System.Windows.Controls.Button gridbtnPsEdit;
		internal System.Windows.Controls.Label gridtextBlock2;
		internal System.Windows.Controls.StackPanel GridDynamicSizeStackPanel_CB_lbxPS;
		internal System.Windows.Controls.DataGrid gridResultsPS;
		internal System.Windows.Controls.Button gridPS_btnTestScript;
		internal System.Windows.Documents.Run gridtstScriptEx;
		internal MahApps.Metro.Controls.MetroTabItem gridtabWMI;
		internal System.Windows.Controls.Label gridLabel3sdsx;
		internal System.Windows.Controls.TextBox gridColumnsWMI;
		internal System.Windows.Controls.CheckBox gridSWMIFlag;
		internal System.Windows.Controls.GroupBox gridgroupBoxCBWMIConnection;
		internal System.Windows.Controls.Label gridlabelWMI3;
		internal System.Windows.Controls.TextBox gridCB_txtWMIUser;
		internal System.Windows.Controls.Label gridlabelWMI4;
		internal System.Windows.Controls.PasswordBox gridCB_txtWMIPass;
		internal System.Windows.Controls.Label gridlabelWMI5;
		internal System.Windows.Controls.TextBox gridCB_txtWMIMachine;
		internal System.Windows.Controls.Button gridCB_btnConnectionWMIHint;
		internal System.Windows.Controls.GroupBox gridgroupBoxCBWMIQuery;
		internal System.Windows.Controls.Label gridlabelWMI6;
		internal System.Windows.Controls.StackPanel gridDynamicSizeCB_txtWMIQuery;
		internal ICSharpCode.AvalonEdit.TextEditor gridCB_txtWMIQuery;
		internal System.Windows.Controls.ContextMenu gridavalonWMITXT;
		internal System.Windows.Controls.MenuItem gridcutTXTWMI;
		internal System.Windows.Controls.MenuItem gridcopyTXWMI;
		internal System.Windows.Controls.MenuItem gridpasteTXTWMI;
		internal System.Windows.Controls.Button gridbtnWMIHint;
		internal System.Windows.Controls.Button gridbtnWMIEdit;
		internal System.Windows.Controls.Label gridlabelWMI7;
		internal System.Windows.Controls.StackPanel GridDynamicSizeStackPanel_CB_lbxWMI;
		internal System.Windows.Controls.DataGrid gridResultsWMI;
		internal System.Windows.Controls.Button gridCB_btnTestWMIQuery;
		internal System.Windows.Documents.Run gridtstWMIQuery4;
		internal MahApps.Metro.Controls.MetroTabItem gridtabSSH;
		internal System.Windows.Controls.Label gridLabel3ccssx;
		internal System.Windows.Controls.TextBox gridColumnsSSH;
		internal System.Windows.Controls.CheckBox gridSSSHFlag;
		internal System.Windows.Controls.GroupBox gridgroupBoxCBSSHConnection;
		internal System.Windows.Controls.Label gridlabeSSH3;
		internal System.Windows.Controls.TextBox gridCB_txtSSHUser;
		internal System.Windows.Controls.Label gridlabelSSH4;
		internal System.Windows.Controls.PasswordBox gridCB_txtSSHPass;
		internal System.Windows.Controls.Label gridlabelSSH5;
		internal System.Windows.Controls.TextBox gridCB_txtSSHMachine;
		internal System.Windows.Controls.Button gridCB_btnConnectionSSHHint;
		internal System.Windows.Controls.Button gridbtnConnectionCertificate1;
		internal System.Windows.Controls.CheckBox gridchkKeyboardInteractiveCB;
		internal System.Windows.Controls.CheckBox gridchkFromContent1;
		internal System.Windows.Controls.TextBox gridtxtCertContent1;
		internal System.Windows.Controls.GroupBox gridgroupBoxCBSSHQuery;
		internal System.Windows.Controls.Label gridlabelSSH6;
		internal System.Windows.Controls.StackPanel gridDynamicSizeCB_txtSSHQuery;
		internal ICSharpCode.AvalonEdit.TextEditor gridCB_txtSSHQuery;
		internal System.Windows.Controls.ContextMenu gridavalonSSHCBC;
		internal System.Windows.Controls.MenuItem gridcutCBPSSH;
		internal System.Windows.Controls.MenuItem gridcopyCBPSSH;
		internal System.Windows.Controls.MenuItem gridpasteCBSSH;
		internal System.Windows.Controls.Button gridbtSSHHint;
		internal System.Windows.Controls.Button gridbtSSHEdit;
		internal System.Windows.Controls.Label gridlabelSSH7;
		internal System.Windows.Controls.StackPanel GridDynamicSizeStackPanel_CB_lbxSSH;
		internal System.Windows.Controls.DataGrid gridResultsSSH;
		internal System.Windows.Controls.Button gridCB_btnTestSSHQuery;
		internal System.Windows.Documents.Run gridtestSSHQuery1;
		internal MahApps.Metro.Controls.MetroTabItem tabSystemInfo;
		internal System.Windows.Controls.TextBlock txtSysInfoType;
		internal System.Windows.Controls.ComboBox systemInfoCombo;
		/// <summary>
		/// System information kinds as item fields, so the selected kind can be matched by
		/// reference and not by its display text.
		/// </summary>
		internal System.Windows.Controls.ComboBoxItem sysCboxIP;
		internal System.Windows.Controls.ComboBoxItem sysCboxMachine;
		internal System.Windows.Controls.ComboBoxItem sysCboxDomain;
		internal System.Windows.Controls.ComboBoxItem sysCboxOSInfo;
		internal System.Windows.Controls.ComboBoxItem sysCboxPhysicalMem;
		internal System.Windows.Controls.ComboBoxItem sysCboxProcessorId;
		internal System.Windows.Controls.ComboBoxItem sysCPUSpeed;
		internal System.Windows.Controls.ComboBoxItem sysCPUMaker;
		internal System.Windows.Controls.ComboBoxItem sysCboxBoardMaker;
		internal System.Windows.Controls.TextBlock txtSystemInfo;
		internal System.Windows.Controls.CheckBox SI_chkHidden;
		internal MahApps.Metro.Controls.MetroTabItem tabTimePicker;
		internal System.Windows.Controls.GroupBox grpTpDefault;
		internal System.Windows.Controls.RadioButton TP_rbDefault_Current;
		internal System.Windows.Controls.RadioButton TP_rbDefault_Blank;
		internal System.Windows.Controls.RadioButton TP_rbDefault_Specify;
		internal System.Windows.Controls.TextBox TP_txtDefaultDate;
		internal System.Windows.Controls.GroupBox grpRendering;
		internal System.Windows.Controls.RadioButton TP_rbRendering_Enabled;
		internal System.Windows.Controls.RadioButton TP_rbRendering_Disabled;
		internal System.Windows.Controls.RadioButton TP_rbRendering_Hidden;
		internal System.Windows.Controls.Border border_ParamConfig;
		internal System.Windows.Controls.Label lblParamType;
		/// <summary>
		/// Chooses the parameter type shown for the current field. The control-type radio buttons
		/// and the configuration tabs are separate controls, so whatever keeps them in agreement
		/// lives in code, not in the markup types.
		/// </summary>
		internal System.Windows.Controls.ComboBox CmbTabs;
		internal System.Windows.Controls.Label lblDisplayName;
		internal System.Windows.Controls.TextBox txtParamDisplayName;
		internal System.Windows.Controls.CheckBox chkOptional;
		internal System.Windows.Controls.CheckBox chkDescription;
		internal System.Windows.Controls.TextBox txtParamDescription;
		internal System.Windows.Controls.Button btn_editParamHelp;
		internal System.Windows.Controls.StackPanel stpOutput;
		internal System.Windows.Controls.Label lblOutputTo;
		internal System.Windows.Controls.ComboBox cmbJsOutputTo;
		internal System.Windows.Controls.Button btnEditScriptJsOutput;
		internal System.Windows.Controls.StackPanel stpInput;
		internal System.Windows.Controls.Label lblInputFrom;
		internal System.Windows.Controls.ComboBox cmbJsInputFrom;
		internal System.Windows.Controls.Button btnEditScriptJsInput;
		internal System.Windows.Controls.TabControl tabControlVariables;
		internal MahApps.Metro.Controls.MetroTabItem tabItemGV;
		internal System.Windows.Controls.Label lblFilterGV;
		internal System.Windows.Controls.TextBox txtFilterGV;
		internal System.Windows.Controls.TreeView treeGlobalVariables;
		internal System.Windows.Controls.Button btnInsertGlobalVariable;
		internal MahApps.Metro.Controls.MetroTabItem tabItemDependencies;
		internal System.Windows.Controls.ListView lbx_DepList;
		internal System.Windows.Controls.GridViewColumn gridDep;
		internal System.Windows.Controls.GridViewColumn gridVal;
		internal System.Windows.Controls.Button btnInsertDependency;
		/// <summary>
		/// The global regular expression has its own text and test boxes. These are separate from
		/// TB_txtRegEx and TB_txtRegExTest on the text box tab, so the two patterns are held
		/// independently and can differ.
		/// </summary>
		internal System.Windows.Controls.StackPanel StpRegex;
		internal System.Windows.Controls.Label lblRegularExpression;
		internal System.Windows.Controls.TextBox TB_txtRegExGlobal;
		internal System.Windows.Controls.Button btnHelpRegex;
		internal System.Windows.Controls.Label label_txtRegexTestGlobal;
		internal System.Windows.Controls.TextBox TB_txtRegExTestGlobal;
		internal System.Windows.Controls.Button TB_btnTestGlobal;
		internal System.Windows.Controls.Label lblVisExpression;
		/// <summary>
		/// The visibility expression is plain text. Nothing in its type ensures it is well-formed,
		/// so btnTestNcalc is the only check visible here.
		/// </summary>
		internal System.Windows.Controls.TextBox txtVisiblityExpression;
		internal System.Windows.Controls.Button btnHelpNcalc;
		internal System.Windows.Controls.Button btnTestNcalc;
		internal System.Windows.Controls.CheckBox chkPreselection;
		internal System.Windows.Controls.ComboBox cmbPreselectiontype;
		/// <summary>
		/// Preselection source items, referenced by field like cbi1 to cbi6. Each source has its
		/// own panel below (stpPreselectTextSource, stpPanelPsPreselect, stpDBSourcePreselect,
		/// stpPanelADPreselect, stpPanelWMIPreselect, stpGridSSHPreselect).
		/// </summary>
		internal System.Windows.Controls.ComboBoxItem i1;
		internal System.Windows.Controls.ComboBoxItem i2;
		internal System.Windows.Controls.ComboBoxItem i3;
		internal System.Windows.Controls.ComboBoxItem i4;
		internal System.Windows.Controls.ComboBoxItem i5;
		internal System.Windows.Controls.ComboBoxItem i6;
		internal System.Windows.Controls.StackPanel stpPreselectTextSource;
		internal System.Windows.Controls.TextBox txtAddPreselection;
		internal System.Windows.Controls.Button btnAddPreselection;
		internal System.Windows.Controls.Button btnRemoveSelectedPreselection;
		internal System.Windows.Controls.ListView lbxStaticPreselection;
		internal System.Windows.Controls.Grid stpPanelPsPreselect;
		internal System.Windows.Controls.StackPanel stpPsSourcePreselect;
		internal System.Windows.Controls.Label labelPSPreselect;
		internal System.Windows.Controls.TextBox Preselect_txtPSUser;
		internal System.Windows.Controls.Label labelPSPreselect2;
		internal System.Windows.Controls.PasswordBox Preselect_txtPSPass;
		internal System.Windows.Controls.Label labelPSPreselect3;
		internal System.Windows.Controls.TextBox Preselect_txtPSMachine;
		internal System.Windows.Controls.Button btnPsHintPreselect;
		internal System.Windows.Controls.StackPanel DynamicSizePreselect_txtScript;
		internal ICSharpCode.AvalonEdit.TextEditor Preselect_txtScript;
		internal System.Windows.Controls.ContextMenu avalonPreselect;
		internal System.Windows.Controls.MenuItem cutPSPreselect;
		internal System.Windows.Controls.MenuItem copyPSPreselect;
		internal System.Windows.Controls.MenuItem pastePSPreselect;
		internal System.Windows.Controls.StackPanel stpPreviewPSPreselect;
		internal System.Windows.Controls.Button btnPreviewPSPreselect;
		internal System.Windows.Controls.Button btnEditPS;
		internal System.Windows.Controls.Label lblResPSPreselect;
		internal System.Windows.Controls.ListView lstPreviewPSPreselect;
		internal System.Windows.Controls.StackPanel stpDBSourcePreselect;
		internal System.Windows.Controls.Label labelPreselectConnection;
		internal System.Windows.Controls.TextBox Preselect_txtSQLConnection;
		internal System.Windows.Controls.Button Preselect_btnSetSQLCn;
		internal System.Windows.Controls.TextBlock txtComposePreselectDB;
		internal System.Windows.Controls.Button btnSQLHintPreselect;
		internal System.Windows.Controls.Label labelPreselectCommand;
		internal System.Windows.Controls.TextBox Preselect_txtSQLCmd;
		internal System.Windows.Controls.StackPanel stpPreviewDBPreselect;
		internal System.Windows.Controls.Button btnPreviewDBPreselect;
		internal System.Windows.Controls.Label lblResDBPreselect;
		internal System.Windows.Controls.ListView lstPreviewDBPreselect;
		internal System.Windows.Controls.Grid stpPanelADPreselect;
		internal System.Windows.Controls.Label label59Preselect;
		internal System.Windows.Controls.TextBox Preselect_txtADLDAP;
		internal System.Windows.Controls.Button btn_Preselect_LDAPExample;
		internal System.Windows.Controls.Button Preselect_BrowseAD;
		internal System.Windows.Documents.Run btnBrowsePreselecttxt;
		internal System.Windows.Controls.Label label49Preselect;
		internal System.Windows.Controls.TextBox Preselect_txtADFilter;
		internal System.Windows.Controls.Button btn_Preselect_FilterExample;
		internal System.Windows.Controls.Label label26Preselect;
		internal System.Windows.Controls.TextBox Preselect_txtADAttrib;
		internal System.Windows.Controls.Label label126Preselect;
		internal System.Windows.Controls.ListView Preselect_lbxAD;
		internal System.Windows.Controls.Button Preselect_btnPreviewAD;
		internal System.Windows.Documents.Run prvwValue189Preselect;
		internal System.Windows.Controls.Grid stpPanelWMIPreselect;
		internal System.Windows.Controls.StackPanel stpWMISourcePreselect;
		internal System.Windows.Controls.Label labelWMIPreselect;
		internal System.Windows.Controls.TextBox Preselect_txtWMIUser;
		internal System.Windows.Controls.Label labelWMIPreselect2;
		internal System.Windows.Controls.PasswordBox Preselect_txtWMIPass;
		internal System.Windows.Controls.Label labelWMIPreselect3;
		internal System.Windows.Controls.TextBox Preselect_txtWMIMachine;
		internal System.Windows.Controls.Button btnTxtBoxWMIHintPreselect;
		internal System.Windows.Controls.StackPanel DynamicSizePreselect_txtScriptWMI;
		internal ICSharpCode.AvalonEdit.TextEditor Preselect_txtScriptWMI;
		internal System.Windows.Controls.ContextMenu avalonPreselectWMI;
		internal System.Windows.Controls.MenuItem cutWMIPreselect;
		internal System.Windows.Controls.MenuItem copyWMIPreselect;
		internal System.Windows.Controls.MenuItem pasteWMIPreselect;
		internal System.Windows.Controls.StackPanel stpPreviewWMIPreselect;
		internal System.Windows.Controls.Button btnPreviewWMIPreselect;
		internal System.Windows.Controls.Button btnEditWMIPres;
		internal System.Windows.Controls.Label lblResWMIPreselect;
		internal System.Windows.Controls.ListView lstPreviewWMIPreselect;
		internal System.Windows.Controls.Grid stpGridSSHPreselect;
		internal System.Windows.Controls.StackPanel stpSSHSourcePreselect;
		internal System.Windows.Controls.Label labelSSHPreselect;
		internal System.Windows.Controls.TextBox Preselect_txtSSHUser;
		internal System.Windows.Controls.Label labelSSHPreselect2;
		internal System.Windows.Controls.PasswordBox Preselect_txtSSHPass;
		internal System.Windows.Controls.Label labelSSHPreselect3;
		internal System.Windows.Controls.TextBox Preselect_txtSSHMachine;
		internal System.Windows.Controls.Button Preselect_btnConnectionSSHHint;
		internal System.Windows.Controls.Button btnConnectionCertificatePreselect;
		internal System.Windows.Controls.CheckBox chkFromContentPreselect;
		internal System.Windows.Controls.TextBox txtCertContentSSHPreselect;
		internal System.Windows.Controls.Button btnTxtBoxSSHHintPreselect;
		internal System.Windows.Controls.StackPanel DynamicSizePreselect_txtScriptSSH;
		internal ICSharpCode.AvalonEdit.TextEditor Preselect_txtScriptSSH;
		internal System.Windows.Controls.ContextMenu avalonPreselectSSH;
		internal System.Windows.Controls.MenuItem cutSSHPreselect;
		internal System.Windows.Controls.MenuItem copySSHPreselect;
		internal System.Windows.Controls.MenuItem pasteSSHPreselect;
		internal System.Windows.Controls.StackPanel stpPreviewSSHPreselect;
		internal System.Windows.Controls.Button btnPreviewSSHPreselect;
		internal System.Windows.Controls.Button btnTestSSHPreselect;
		internal System.Windows.Controls.Label lblResSSHPreselect;
		internal System.Windows.Controls.ListView lstPreviewSSHPreselect;
		internal System.Windows.Shapes.Rectangle UI_OverlayDisable;
		internal System.Windows.Controls.Button btnCancel;
		internal System.Windows.Controls.TextBlock btnCancelText;
		internal System.Windows.Controls.Button btnSaveClose;
		internal System.Windows.Controls.TextBlock btnSaveTxt;
		internal System.Windows.Controls.CheckBox cb_UpdateProfile;
		internal System.Windows.Controls.CheckBox cb_SaveConfiguration;
		internal System.Windows.Controls.TextBox txt_ProfileName;
		internal System.Windows.Controls.CheckBox cb_saveGUI;
		internal System.Windows.Controls.Button btnEditCustomUI;
		internal System.Windows.Controls.TextBlock customGUI;
		internal System.Windows.Documents.Run editGUI;
		internal System.Windows.Controls.Button btnResetCustomUI;
		internal System.Windows.Documents.Run resetGUI;
		private bool _contentLoaded;
	}
}
