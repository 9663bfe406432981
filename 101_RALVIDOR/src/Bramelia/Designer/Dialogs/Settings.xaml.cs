/*
 * Lets the user edit designer settings: a snippets folder, four default application paths and
 * three checkboxes. The constructor fills the text boxes from MainWindow's static values and the
 * engine checkbox from a new Properties.Settings instance. MetroWindow_Loaded fills the other two
 * checkboxes from App.GetSettings. The browse handlers only change text boxes, and nothing is
 * stored until ok_btn_Click validates the folder, copies the texts into the public properties,
 * saves the engine flag and writes the other two flags to App.SettingsPath. The caller reads the
 * public properties once DialogResult is true.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    public partial class SettingsDlg
    {
        // the designer holds two extra configs, which are not used in any Settings Window,
        // so we need to load them "manually" again
        private Properties.Settings defaultInstance;

        public SettingsDlg()
        {
            InitializeComponent();

            #region Update UI with available settings
            // The snippets path shown here is also the value OK falls back to when the entered
            // path fails validation.
            this.wfsnippetsPath_txt.Text = MainWindow.WorkflowsSnippetsPath;
            this.PSDefaultApp_txt.Text = MainWindow.PSDefaultApp;
            this.SSHDefaultApp_txt.Text = MainWindow.SSHDefaultApp;
            this.CMDDefaultApp_txt.Text = MainWindow.CMDDefaultApp;
            this.OtherDefaultApp_txt.Text = MainWindow.OtherApp;

            //Workaround translations
            browse_btn.Content = LMC.Phrase["browse"];
            PSAppBrowse_btn.Content = SSHAppBrowse_btn.Content = CMDAppBrowse_btn.Content = OtherAppBrowse_btn.Content = LMC.Phrase["browse"];
            img_QB_helpIco.ToolTip = LMC.Phrase["qbtooltip"];
            img_chooseEngine_helpIco.ToolTip = LMC.Phrase["choose_engine_tooltip"];
            img_StaticHttpConnection.ToolTip = LMC.Phrase["static_http_connection_tooltip"];
            Title = LMC.Phrase["settings"];

            // additional configs
            defaultInstance = (Properties.Settings)Properties.Settings.Synchronized(new Properties.Settings());
            cb_chooseEngine.IsChecked = defaultInstance.ChooseEngineStartup;
            #endregion
        }

        private void browse_btn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog1.ShowNewFolderButton = true;

            // Only an existing path seeds the dialog, and it is seeded with that folder's parent;
            // for C:\a\b the dialog opens at C:\a.
            if (!string.IsNullOrWhiteSpace(wfsnippetsPath_txt.Text) &&
                        Directory.Exists(wfsnippetsPath_txt.Text))
            {
                folderBrowserDialog1.SelectedPath = Directory.GetParent(wfsnippetsPath_txt.Text).FullName;
            }

            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string newPath = folderBrowserDialog1.SelectedPath;

                // A picked folder is accepted only if it exists and a test subfolder can be
                // created and deleted in it; otherwise the text box keeps its old value.
                if (newPath != null && Directory.Exists(newPath) && HasWritePermission(newPath))
                {
                    wfsnippetsPath_txt.Text = newPath;
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["the_selected_path_will_not_be_saved._please_choose_a_valid_path_with_write_access"],
                        LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Tests write access by actually creating and removing a subfolder, returning false on any
        /// exception from either step, including a folder that was created but could not be
        /// deleted.
        /// </summary>
        private bool HasWritePermission(string newPath)
        {
            try
            {
                DirectoryInfo info = new DirectoryInfo(newPath);
                string permissionTestSubfolder = Path.Combine(newPath, "FlowsterPermissionTest");
                // Appends "1" until the name is unused, so an existing folder is never deleted.
                // For example: FlowsterPermissionTest, then FlowsterPermissionTest1, then
                // FlowsterPermissionTest11.
                while (Directory.Exists(permissionTestSubfolder))
                {
                    permissionTestSubfolder += "1";
                }
                Directory.CreateDirectory(permissionTestSubfolder);
                Directory.Delete(permissionTestSubfolder);

                return true;
            }
            catch
            {
                return false;
            }
        }

        // Save is initiated using the OK key
        private void ok_btn_Click(object sender, RoutedEventArgs e)
        {
            // The same three checks used by browse_btn_Click are applied to whatever the text box
            // holds at OK.
            if (this.wfsnippetsPath_txt.Text != null && Directory.Exists(this.wfsnippetsPath_txt.Text)
                        && HasWritePermission(this.wfsnippetsPath_txt.Text))
            {
                this.workflowsSnippetsPath = this.wfsnippetsPath_txt.Text;
            }
            else
            {
                // OK on this prompt resets to the path the dialog opened with; Cancel returns with
                // nothing saved and the dialog still open.
                if (MessageBox.Show(LMC.Phrase["the_selected_WorkflowsSnippetsPath_is_invalid_and_will_be_reset._do_you_wish_to_proceed?"],
                    LMC.Phrase["error"], MessageBoxButton.OKCancel, MessageBoxImage.Error) == MessageBoxResult.OK)
                {
                    this.workflowsSnippetsPath = MainWindow.WorkflowsSnippetsPath;
                }
                else
                {
                    return;
                }
            }

            // These texts are copied without checks, so an empty box stores an empty string.
            this.PSDefaultApp = this.PSDefaultApp_txt.Text;
            this.SSHDefaultApp = this.SSHDefaultApp_txt.Text;
            this.CMDDefaultApp = this.CMDDefaultApp_txt.Text;
            this.OtherApp = this.OtherDefaultApp_txt.Text;
            // An indeterminate (null) checkbox state counts as false.
            defaultInstance.ChooseEngineStartup = this.cb_chooseEngine.IsChecked == true;
            // The engine flag is saved before the settings file is written, so it stays saved even
            // if the write below throws.
            defaultInstance.Save();

            try
            {
                using (MemoryStream mem = new MemoryStream())
                {
                    using (var reader = new StreamReader(mem))
                    {
                        // Besides registering Settings as a known type, the arguments allow
                        // unlimited objects in the graph, keep extension data and preserve object
                        // references.
                        DataContractSerializer dcs = new DataContractSerializer(typeof(Settings),
                                                        new List<Type>() { typeof(Settings) }, int.MaxValue, false, true, null);
                        Settings settings = new Settings();
                        // The written object is a new Settings with only these two flags assigned,
                        // not the instance MetroWindow_Loaded read.
                        settings.QBFilterByType = cb_quickBindingFilter.IsChecked == true;
                        settings.UseStaticHttpConnection = cb_StaticHttpConnection.IsChecked == true;
                        dcs.WriteObject(mem, settings);

                        // DataContractSerializer writes XML into the stream; rewinding to position
                        // 0 lets the reader return that text, which then replaces the settings
                        // file.
                        mem.Position = 0;
                        string json = reader.ReadToEnd();

                        File.WriteAllText(App.SettingsPath, json);
                        // Called only after the file has been written.
                        HttpClientService.RefreshSettings();
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                // The exception is rethrown after the message, so DialogResult is never set on
                // this path.
                MessageBox.Show(LMC.Phrase["access_denied_settings_msg"],
                    LMC.Phrase["access_denied"], MessageBoxButton.OK, MessageBoxImage.Error);
                throw uae;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Reached only when every save step succeeded; setting DialogResult closes the dialog
            // with a true result.
            this.DialogResult = true;
        }

        public string workflowsSnippetsPath { get; set; }
        public string PSDefaultApp { get; set; }
        public string SSHDefaultApp { get; set; }
        public string CMDDefaultApp { get; set; }
        public string OtherApp { get; set; }

        private void DefaultAppBrowse_btn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Application files (*.exe)|*.exe";
            // One handler serves all four application browse buttons. The sender's Name decides
            // which text box gets the chosen .exe path, and a sender that is not a Button changes
            // nothing.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && sender is Button controlName)
            {
                string controlname = controlName.Name;
                if (controlname == PSAppBrowse_btn.Name)
                {
                    this.PSDefaultApp_txt.Text = openFileDialog.FileName;
                }
                else if (controlname == SSHAppBrowse_btn.Name)
                {
                    this.SSHDefaultApp_txt.Text = openFileDialog.FileName;
                }
                else if (controlname == CMDAppBrowse_btn.Name)
                {
                    this.CMDDefaultApp_txt.Text = openFileDialog.FileName;
                }
                else if (controlname == OtherAppBrowse_btn.Name)
                {
                    this.OtherDefaultApp_txt.Text = openFileDialog.FileName;
                }
            }
        }

        public string LanguageType { get; set; }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // These two flags are read here rather than in the constructor, and ok_btn_Click
            // writes them back from the same checkboxes.
            Settings settings = App.GetSettings();
            cb_quickBindingFilter.IsChecked = settings.QBFilterByType;
            cb_StaticHttpConnection.IsChecked = settings.UseStaticHttpConnection;

            DesignerThemeManager.ApplyTheme(this);
        }
    }
}
