/*
 * Collects a new script's name, type, body and description for a given version and sends it to the
 * administration service. The constructor keeps the version and translates the captions. Loading
 * the window applies the theme and selects the first script type, and a change of type swaps the
 * editor's syntax highlighting between definitions embedded in the assembly. The OK handler checks
 * the name, builds the script from the inputs and the stored version, encrypts a body that is not
 * blank, and closes with DialogResult true after AddScript returns; Cancel closes with false.
 */
using static RALVIDOR.Flowster.Administrator.Classes.LMC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.IO;
using Microsoft.Win32;
using RALVIDOR.Helpers.Cryptography;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Xml;
using System.Reflection;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddScript.xaml
    /// </summary>
    public partial class dlgAddScript : MetroWindow
    {
        /// <summary>
        /// Replaced by the constructor argument; its FolderID and ID become the new script's
        /// FolderID and VersionID.
        /// </summary>
        CScriptVersion vrs = new CScriptVersion();
        /// <summary>
        /// Built up field by field in the OK handler and passed whole to
        /// ServiceInterface.AddScript.
        /// </summary>
        CScript script = new CScript();

        #region Fields

        /// <summary>
        /// Public, so a caller can fill these lists before the dialog is shown; the OK handler
        /// copies both onto the script.
        /// </summary>
        public List<GroupContainer> _AssignedAdminGroupsObj = new List<GroupContainer>();
        public List<int> _AssignedAdminGroups = new List<int>();

        #endregion

        #region Constructor

        public dlgAddScript(CScriptVersion version)
        {
            vrs = version;

            // Focus is set only after InitializeComponent, because the text box exists only once
            // the XAML has been loaded.
            InitializeComponent();
            txtSettingName.Focus();

            TranslateAddScript();

        }

        #endregion

        #region Methods

        /// <summary>
        /// Each caption is looked up by key in the LMC phrase or word tables, and a colon is
        /// appended to the field labels.
        /// </summary>
        private void TranslateAddScript()
        {
            this.Title = LMC.Phrase["Add version"];
            lblScriptName.Content = LMC.Phrase["Version Name"] + ":";
            lblScriptType.Content = LMC.Phrase["Version Type"] + ":";
            lblScriptValue.Content = LMC.Phrase["Version value"] + ":";
            lblScriptDescription.Content = LMC.Phrase["Version description"] + ":";
            btnCancel.Text = LMC.Word["cancel", TranslateTypes.OnlyFirst];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty name is rejected; a name of spaces passes this check.
            if (txtSettingName.Text == "")
            {
                MessageBox.Show(LMC.Phrase["Version name cannot be empty!"], LMC.Word["warning", TranslateTypes.UpperFirstLetters]);
                return;
            }

            // The comparison lowercases both sides, so "Backup" is refused when a script named
            // "backup" already exists among all scripts returned by GetScripts.
            if (ServiceInterface.GetScripts().Any(x => x.Name.ToLower().Equals(txtSettingName.Text.ToLower())))
            {
                MessageBox.Show(LMC.Phrase["Version name already exists. Please choose another!"], LMC.Word["warning", TranslateTypes.UpperFirstLetters]);
                return;
            }

            script.Description = txtSettingDescription.Text;
            script.Name = txtSettingName.Text; ;
            script.FolderID = vrs.FolderID;
            script.VersionID = vrs.ID;
            script.Timestamp = System.DateTime.Now;
            // A blank or whitespace-only body is stored as an empty string without encryption; any
            // other body is encrypted with TripleDES, using the string the service returns for
            // GlobalData.Instance.lsb as the key.
            if (String.IsNullOrWhiteSpace(txtScript.Text))
            {
                script.Value = "";
            }
            else
            {
                script.Value = Encrypt.TripleDES(txtScript.Text, ServiceInterface.GetString(GlobalData.Instance.lsb));
            }

            // Only the exact text "SSH" gives type "ssh"; every other selection, including
            // "Powershell", is saved as "powershell".
            if (cbx_ScriptType.Text == "SSH")
            {
                script.Type = "ssh";
            }
            else
            {
                script.Type = "powershell";
            }

            if (!ServiceInterface.UserIsSuperAdmin())
            {
                List<GroupUserBase> groups = ServiceInterface.GetGroupsForUser();

                List<GroupContainer> gcs = new List<GroupContainer>();
                foreach (GroupUserBase gp in groups)
                {
                    if ((gp.GetType() == typeof(GroupContainer)) && (((GroupContainer)gp).GroupType == GroupTypeEnum.AdminGroup))
                    {
                        gcs.Add((GroupContainer)gp);
                    }
                }

                script.AssignedGroupAdmins = gcs.Select(a => a.ID).ToList();
                script.AssignedAdminGroupsObj = gcs;
            }

            script.AssignedAdminGroupsObj = _AssignedAdminGroupsObj;
            script.AssignedGroupAdmins = _AssignedAdminGroups;

            ServiceInterface.AddScript(script);

            this.DialogResult = true;
            this.Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        #endregion

        #region Events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // Selecting index 0 makes sure the type box has a value before the user edits
            // anything.
            cbx_ScriptType.SelectedIndex = 0;

        }

        /// <summary>
        /// The selected item's Content chooses the highlighting; the match is case-sensitive, so
        /// only "SSH" and "Powershell" load a definition and anything else clears it.
        /// </summary>
        void uiLanguageCmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem typeItem = (ComboBoxItem)cbx_ScriptType.SelectedItem;
            string value = "";
            if (typeItem.Content != null)
                value = typeItem.Content.ToString();
            else
                value = "";
            switch (value)
            {
                case "SSH":
                    Assembly ssh = Assembly.GetExecutingAssembly();
                    string resNameSSH = "RALVIDOR.Flowster.Administrator.Resources.BashScript.xshd";

                    // The using blocks dispose the resource stream and the reader once the XSHD
                    // definition has been loaded into the editor.
                    using (Stream s = ssh.GetManifestResourceStream(resNameSSH))
                    using (StreamReader reader = new StreamReader(s))
                    {
                        XmlTextReader xmlReader = new XmlTextReader(reader);
                        this.txtScript.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlReader, HighlightingManager.Instance);
                        xmlReader.Close();
                    }
                    break;
                case "Powershell":
                    Assembly pwsh = Assembly.GetExecutingAssembly();
                    string resNamePowershell = "RALVIDOR.Flowster.Administrator.Resources.PowerShell.xshd";
                    using (Stream s = pwsh.GetManifestResourceStream(resNamePowershell))
                    using (StreamReader reader = new StreamReader(s))
                    {
                        XmlTextReader xmlReader = new XmlTextReader(reader);
                        this.txtScript.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlReader, HighlightingManager.Instance);
                        xmlReader.Close();
                    }
                    break;

                default:
                    this.txtScript.SyntaxHighlighting = null;
                    break;
            }
        }

        #endregion
    }
}
