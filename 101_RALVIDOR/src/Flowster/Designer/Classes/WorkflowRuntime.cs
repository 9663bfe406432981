/*
 * Hosts a Windows Workflow Foundation designer and runs the workflow it edits, keeping the
 * workflow file on disk encrypted between uses. Opening, creating, loading, saving and testing
 * each decrypt the file at FileName, read or write it, and encrypt it again, and SaveWorkflowText
 * also writes a backup copy when one is configured. RunWorkflow builds a WorkflowApplication with
 * tracking, script, console and storage extensions. Its Idle handler starts snippet workflows
 * fetched from the server and resumes the parent bookmark with their results, while
 * ResumeIdleWorkflow and DenyIdleWorkflow answer waiting and approval bookmarks. In checkout mode,
 * SetCheckOut fills the files from server details, and CloseWorkflow or CheckIn send them back;
 * run-state changes reach the bound UI through PropertyChanged.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Activities.Presentation;
using System.Activities.XamlIntegration;
using System.Windows.Threading;
using System.Xaml;
using System.IO;
using Microsoft.Win32;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Activities.Hosting;
using ICSharpCode.AvalonEdit;
using System.Activities;
using System.Threading;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Designer.CustomControls;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Designer.Dialogs;
using System.Activities.Core.Presentation;
using System.Activities.Statements;
using System.Activities.Validation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.View;
using System.Xaml.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Common.Communication;
using System.Windows.Media;
using System.Windows.Media.Imaging;
#pragma warning disable 659
#pragma warning disable 1591

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// Raises PropertyChanged for the run-state flags, file name, type, checkout mode and details
    /// so WPF bindings refresh. TrackingGridViewSource is observable, but the console and output
    /// sources are plain lists, so changes to them are signalled by raising their property names by
    /// hand after each batch of adds.
    /// </summary>
    public class WorkflowRuntime : INotifyPropertyChanged
    {
        public enum WorkflowTypeEnum
        {
            Normal,
            Snipet,
            Local
        }

        /// <summary>
        /// Created here rather than injected; ResumeIdleWorkflow uses it to look up parameter
        /// groups and parameters for the current timestamp.
        /// </summary>
        private readonly ParametersService _parametersService = new ParametersService();
        private readonly ScriptsService _scriptsService;
        private readonly GlobalVariablesService _gvService;
        private readonly WfManagementService _wfMngService;
        /// <summary>
        /// Minus one means the workflow has no server timestamp. SetCheckOut sets it, RunWorkflow
        /// passes it to the script lookup, and ResumeIdleWorkflow only queries the server for
        /// parameters when it is greater than zero.
        /// </summary>
        public int WorkflowTimestampID = -1;

        /// <summary>
        /// Signature of the static LanguageRefresher event, which carries a language type string.
        /// </summary>
        public delegate void RefreshLanguageHandler(string languageType);
        /// <summary>
        /// StandAlone starts true and CheckoutMode starts empty, so CloseWorkflow takes the plain
        /// save-prompt path until SetCheckOut switches to checkout mode. Any failure while building
        /// the designer is reported and the file name cleared instead of thrown, so the instance
        /// can exist with Designer still null.
        /// </summary>
        public WorkflowRuntime(ScriptsService scriptsService, GlobalVariablesService globalVariablesService, WfManagementService wfManagementService)
        {
            try
            {
                _scriptsService = scriptsService;
                _gvService = globalVariablesService;
                _wfMngService = wfManagementService;

                StandAlone = true;
                CheckoutMode = string.Empty;
                ConsoleGridViewSource = new List<TrackingRecordModel>();
                OutputGridViewSource = new List<TrackingRecordModel>();
                TrackingGridViewSource = new ObservableCollection<TrackingRecordModel>();
                InitializeDesigner();
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
                ClearData();
            }
        }

        private bool _IsRunning;
        private bool _IsIdle;
        private bool _IsIdleWfDeniable;
        private WorkflowTypeEnum _workflowType;
        private string _filename;
        /// <summary>
        /// Static, so one language type is shared by every instance; only SetCheckOut assigns it,
        /// from the checkout details.
        /// </summary>
        private static string _languageType;
        private bool _TrackingAutoScroll;
        private bool _isValidWF;
        public static string LanguageType { get { return _languageType; } }
        public bool IsRunning { get { return _IsRunning; } set { _IsRunning = value; OnPropertyChanged("IsRunning"); } }
        public bool IsIdle { get { return _IsIdle; } set { _IsIdle = value; OnPropertyChanged("IsIdle"); } }
        public bool IsIdleWfDeniable { get { return _IsIdleWfDeniable; } set { _IsIdleWfDeniable = value; OnPropertyChanged("IsIdleWfDeniable"); } }
        /// <summary>
        /// Holds the text as it stood at open, creation, checkout or the last save that showed a
        /// message; ResetText puts it back into the designer.
        /// </summary>
        public string OriginalWFText { get; set; }
        /// <summary>
        /// Holds the last text written through SaveWorkflowText; CloseWorkflow compares the flushed
        /// designer text with it to decide whether unsaved edits exist.
        /// </summary>
        public string LastWFText { get; set; }
        public string FileName { get { return _filename; } set { _filename = value; OnPropertyChanged("FileName"); } }
        public WorkflowTypeEnum WorkflowType { get { return _workflowType; } set { _workflowType = value; OnPropertyChanged("WorkflowType"); } }
        public bool TrackingAutoScroll { get { return _TrackingAutoScroll; } set { _TrackingAutoScroll = value; OnPropertyChanged("TrackingAutoScroll"); } }
        public bool WorkflowIsValid { get { return _isValidWF; } set { _isValidWF = value; OnPropertyChanged("WorkflowIsValid"); } }
        public WorkflowDesigner Designer { get; set; }
        public bool StandAlone { get; set; }

        /// <summary>
        /// The top-level run, replaced on every RunWorkflow call; Stop, Resume, Deny and the
        /// completion and abort handlers all act on whichever instance is stored here.
        /// </summary>
        private WorkflowApplication _workflowApplication;
        /// <summary>
        /// Child applications started for snippet bookmarks during the current run; WorkflowAborted
        /// aborts them in reverse start order. A new list is created per run.
        /// </summary>
        private List<System.Activities.WorkflowApplication> SnippetWorkflowApplications;
        public string guid;
        public ObservableCollection<TrackingRecordModel> TrackingGridViewSource { get; set; }
        public List<TrackingRecordModel> ConsoleGridViewSource { get; set; }
        public List<TrackingRecordModel> OutputGridViewSource { get; set; }

        /// <summary>
        /// With no path a file dialog picks the file; with a path, the file must exist or the
        /// method just returns false. Returns true only after a file has been loaded, and false on
        /// Cancel, a dismissed dialog, a missing path or any error.
        /// </summary>
        internal bool OpenWorkflow(string fileNamePath = null, string openDirPath = null)
        {
            MessageBoxResult savePrompt;
            try
            {
                if (fileNamePath == null)
                {
                    // Before another file replaces the open one, the designer is flushed and the
                    // user may save; Cancel returns false and leaves the current file and designer
                    // as they are.
                    if (Designer != null && !string.IsNullOrEmpty(FileName))
                    {
                        // Flush runs through SynchronizationContext.Current.Send, which blocks
                        // until it has run on that context; the caller therefore has to be on a
                        // thread that has a synchronization context, in practice the UI thread.
                        SynchronizationContext.Current.Send(z =>
                        {
                            Designer.Flush();
                        }, null);
                        savePrompt = MessageBox.Show("Do you wish to save the current Workflow ?", "Caution", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                        if (savePrompt == MessageBoxResult.Cancel)
                        {
                            return false;
                        }
                        else
                        {
                            if (savePrompt == MessageBoxResult.Yes)
                            {
                                // Yes saves to the current FileName before switching; No drops
                                // unsaved edits and continues.
                                SaveWorkflow("Workflow successfully saved");
                            }
                        }
                    }
                    Microsoft.Win32.OpenFileDialog ofn = new Microsoft.Win32.OpenFileDialog();
                    if (openDirPath != null)
                        ofn.InitialDirectory = openDirPath;
                    ofn.Filter = "Workflow files|*.xaml";
                    if (ofn.ShowDialog() == true)
                    {
                        // ClearData empties the tracking grids and the file name before the new
                        // name is assigned, so an error past this point leaves no stale file name
                        // behind.
                        ClearData();
                        FileName = ofn.FileName;
                        // Decrypt file
                        DecryptDocument();
                        OriginalWFText = System.IO.File.ReadAllText(FileName);
                        // LoadWorkflow decrypts again, which only rewrites an already plain file,
                        // then loads the designer and encrypts the file once more.
                        LoadWorkflow();
                        return true;
                    }
                }
                else
                {
                    if (File.Exists(fileNamePath))
                    {
                        // Same flush and save prompt as the dialog branch, but reached only after
                        // the given path has been confirmed to exist.
                        if (Designer != null && !string.IsNullOrEmpty(FileName))
                        {
                            SynchronizationContext.Current.Send(z =>
                            {
                                Designer.Flush();
                            }, null);
                            savePrompt = MessageBox.Show("Do you wish to save the current Workflow ?", "Caution", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                            if (savePrompt == MessageBoxResult.Cancel)
                            {
                                return false;
                            }
                            else
                            {
                                if (savePrompt == MessageBoxResult.Yes)
                                {
                                    SaveWorkflow("Workflow successfully saved");
                                }
                            }
                        }
                        ClearData();
                        FileName = fileNamePath;
                        // Decrypt file
                        DecryptDocument();
                        OriginalWFText = System.IO.File.ReadAllText(fileNamePath);
                        LoadWorkflow();
                        return true;
                    }
                }
            }
            catch (UnauthorizedAccessException e)
            {
                MessageBox.Show(LMC.Phrase["access_denied_msg"], LMC.Phrase["access_denied"], MessageBoxButton.OK, MessageBoxImage.Hand);
                App.ErrorHasOccurred(e);
                ClearData();
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
                ClearData();
            }
            return false;
        }

        /// <summary>
        /// Parses FileName as XML with whitespace preserved, decrypts it in place when it holds an
        /// EncryptedData element, and writes the document back over the file either way. Throws
        /// when the file is not well-formed XML, so callers wrap it in their own error handling.
        /// </summary>
        private void DecryptDocument()
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;

            xmlDoc.LoadXml(System.IO.File.ReadAllText(FileName));
            // Indexing an empty XmlNodeList yields null, so plain XAML skips decryption; only a
            // document that contains an EncryptedData element is passed to the symmetric
            // decryption with the key taken from Globals.
            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                Globals.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
            }

            // append is false, so the file is truncated and replaced by the serialized document
            // rather than added to.
            using (StreamWriter sw = new StreamWriter(FileName, false))
            {
                xmlDoc.Save(sw);
                sw.Close();
            }
        }
        /// <summary>
        /// Mirror of DecryptDocument for both the working file and the backup file, each handled
        /// only when it exists. After it runs, the copies on disk hold the encrypted form that the
        /// next DecryptDocument call expects.
        /// </summary>
        private void EncryptDocument()
        {
            if (File.Exists(FileName))
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;

                xmlDoc.LoadXml(System.IO.File.ReadAllText(FileName));
                // A document that already contains EncryptedData is left as is, so calling this
                // twice in a row still leaves a single layer of encryption.
                if (xmlDoc.GetElementsByTagName("EncryptedData")[0] == null)
                {
                    Globals.RijndaelSymetricKeyEncrypt(xmlDoc, Globals.GetString(Globals.msb));
                }

                using (StreamWriter sw = new StreamWriter(FileName, false))
                {
                    xmlDoc.Save(sw);
                    sw.Close();
                }
            }


            // File.Exists returns false for a null path, so the backup step only runs once
            // SetCheckOut has set BackupFilePath and the file has been written.
            if (File.Exists(BackupFilePath))
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;

                xmlDoc.LoadXml(System.IO.File.ReadAllText(BackupFilePath));
                if (xmlDoc.GetElementsByTagName("EncryptedData")[0] == null)
                {
                    Globals.RijndaelSymetricKeyEncrypt(xmlDoc, Globals.GetString(Globals.msb));
                }

                using (StreamWriter sw = new StreamWriter(BackupFilePath, false))
                {
                    xmlDoc.Save(sw);
                    sw.Close();
                }
            }
        }
        /// <summary>
        /// Offers to save the open workflow, asks for a new path, checks the name, fills the
        /// embedded template and loads the result. Returns true only when the new file was written
        /// and loaded; Cancel, a dismissed dialog, a bad name or an error give false.
        /// </summary>
        internal bool NewWorkflow(string parentDirectory = null)
        {
            try
            {
                if (Designer != null && !string.IsNullOrEmpty(FileName))
                {
                    SynchronizationContext.Current.Send(z =>
                    {
                        Designer.Flush();
                    }, null);
                    MessageBoxResult savePrompt = MessageBox.Show("Do you wish to save the current Workflow ?", "Caution", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (savePrompt == MessageBoxResult.Cancel)
                    {
                        return false;
                    }
                    else
                    {
                        if (savePrompt == MessageBoxResult.Yes)
                        {
                            SaveWorkflow("Workflow successfully saved in file: " + FileName);
                        }
                    }
                }
                Microsoft.Win32.SaveFileDialog sfn = new Microsoft.Win32.SaveFileDialog();
                sfn.DefaultExt = "xaml";
                sfn.Filter = "Workflow files|*.xaml";
                if (parentDirectory != null)
                    sfn.InitialDirectory = parentDirectory;
                if (sfn.ShowDialog() == true)
                {
                    // ClearData runs before the name check, so a rejected name still leaves the
                    // runtime with an empty FileName and the previous workflow no longer attached
                    // to it.
                    ClearData();
                    // Takes the text before the first dot of the chosen file name: Order_Sync.xaml
                    // gives Order_Sync, while Order.v2.xaml gives only Order, so only the first
                    // segment is validated.
                    string ParseName = sfn.SafeFileName.Split('.').FirstOrDefault();
                    if (!Validate_WF_Name(ParseName))
                    {
                        MessageBox.Show("Workflow name must contain only letters, digits or '_'. Please try again.",
                            "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return false;
                    }
                    // The template is used as a composite format string: {0} receives the file
                    // name without extension, so C:\wf\Order_Sync.xaml produces a workflow named
                    // Order_Sync, and any literal braces in the template must be doubled for
                    // string.Format.
                    using (StreamReader streamReader = new StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Designer.Resources.NewWorkflowTemplate.txt")))
                    {
                        var text = streamReader.ReadToEnd();
                        FileName = sfn.FileName;
                        OriginalWFText = string.Format(text, Path.GetFileNameWithoutExtension(FileName));
                    }
                    // Writes the plain template text, records it as LastWFText and encrypts the
                    // file; LoadWorkflow then decrypts it again for the designer.
                    SaveWorkflowText(OriginalWFText);
                    LoadWorkflow();
                    return true;
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
            return false;
        }

        /// <summary>
        /// Order matters here: the file must be plain while Designer.Load reads it, the designer
        /// view is attached to Parent afterwards, and only then is the file encrypted again. Parent
        /// has to be set beforehand; errors are reported rather than thrown.
        /// </summary>
        internal void LoadWorkflow()
        {
            try
            {
                DecryptDocument();
                SynchronizationContext.Current.Send(z =>
                {
                    Designer.Load(FileName);
                }, null);
                Parent.AppendDesignerUIElement();
                EncryptDocument();
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }

        /// <summary>
        /// Designer.Save writes the XAML to FileName, SaveWorkflowText writes the designer text to
        /// the file and backup and encrypts both, and TestWorkflow validates the result and sets
        /// WorkflowIsValid. An empty message gives a silent save, used by RunWorkflow and CheckIn.
        /// </summary>
        internal void SaveWorkflow(string SuccesfullSaveMessage)
        {
            try
            {
                string errors = "";
                if (Designer != null)
                {
                    if (!string.IsNullOrEmpty(FileName))
                    {
                        SynchronizationContext.Current.Send(z =>
                        {
                            Designer.Save(FileName);
                        }, null);

                        // Going through SaveWorkflowText also refreshes LastWFText and the backup
                        // copy, then encrypts, so nothing plain is left on disk after
                        // Designer.Save.
                        SaveWorkflowText(Designer.Text);
                        // Validation only runs when a designer and file name exist; otherwise
                        // errors stays empty and the success message is shown.
                        errors = TestWorkflow();
                    }
                }

                if (!string.IsNullOrEmpty(SuccesfullSaveMessage))
                {
                    if (!string.IsNullOrWhiteSpace(errors))
                    {
                        MessageBox.Show("The workflow contains errors. Please see the error message bellow: \n\n" + errors, "Validation Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    else
                    {
                        MessageBox.Show(SuccesfullSaveMessage, "Confirmation", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    // OriginalWFText only moves forward on saves that show a message, so ResetText
                    // returns to the last such save, not to a silent one.
                    OriginalWFText = Designer.Text;
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }

        /// <summary>
        /// Writes the designer XAML to a path chosen in a dialog and returns that path, or null on
        /// a dismissed dialog or an error. FileName is left unchanged, so later saves still go to
        /// the original file.
        /// </summary>
        internal string SaveAsWorkflow(string SuccesfullSaveMessage)
        {
            string filePath;
            try
            {
                Microsoft.Win32.SaveFileDialog sfn = new Microsoft.Win32.SaveFileDialog();
                sfn.Filter = "Workflow files|*.xaml";
                sfn.Title = "Save As";
                // Directory.GetParent throws on an empty FileName; that exception is caught below
                // and the method returns null.
                sfn.InitialDirectory = Directory.GetParent(FileName).FullName;
                if (sfn.ShowDialog() == true)
                {
                    filePath = sfn.FileName;
                    SynchronizationContext.Current.Send(z =>
                    {
                        Designer.Save(filePath);
                    }, null);

                    if (!string.IsNullOrEmpty(SuccesfullSaveMessage))
                    {
                        MessageBox.Show(SuccesfullSaveMessage, "Confirmation", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    return filePath;
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
            return null;
        }

        /// <summary>
        /// Writes the text plain to FileName and, when set, to BackupFilePath, records it as
        /// LastWFText and then encrypts both files. FileName must be set and there is no try block
        /// here, so write errors reach the caller.
        /// </summary>
        internal void SaveWorkflowText(string text)
        {
            using (StreamWriter sw = new StreamWriter(FileName, false))
            {
                sw.Write(text);
                sw.Flush();
                sw.Close();
            }

            if (!string.IsNullOrWhiteSpace(BackupFilePath))
            {
                using (StreamWriter sw = new StreamWriter(BackupFilePath, false))
                {
                    sw.Write(text);
                    sw.Flush();
                    sw.Close();
                }
            }

            LastWFText = text;
            EncryptDocument();
        }

        /// <summary>
        /// Returns true only when the user pressed Cancel, which callers can use to abort closing.
        /// Standalone use prompts to save if the text differs from LastWFText, then clears;
        /// checkout mode offers a check-in instead, and read-only checkouts or an empty file name
        /// skip every prompt.
        /// </summary>
        internal async Task<bool> CloseWorkflow(bool skipSave = false)
        {
            bool cancelPressed = false;
            try
            {
                if (StandAlone && string.IsNullOrWhiteSpace(CheckoutMode))
                {
                    if (Designer != null && !string.IsNullOrEmpty(FileName))
                    {
                        SynchronizationContext.Current.Send(z =>
                        {
                            Designer.Flush();
                        }, null);
                        // The comparison runs after Flush so Designer.Text holds the current
                        // edits; skipSave skips the prompt but ClearData still runs.
                        if (Designer.Text != LastWFText && !skipSave)
                        {
                            var savePrompt = MessageBox.Show("Do you wish to save the Workflow ?", "Caution", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                            if (savePrompt != MessageBoxResult.Cancel)
                            {
                                if (savePrompt == MessageBoxResult.Yes)
                                {
                                    SaveWorkflow("Workflow successfully saved in file: " + FileName);
                                }
                            }
                            else
                            {
                                cancelPressed = true;
                                return cancelPressed;
                            }
                        }
                        ClearData();
                    }
                }
                else
                {
                    if (!ReadOnly && !string.IsNullOrEmpty(FileName))
                    {
                        var result = MessageBox.Show("Do you wish to Check In the Workflow ?", "Caution", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                        switch (result)
                        {
                            case MessageBoxResult.Yes:
                                // Yes hands over to CheckIn, which saves, uploads and deletes the
                                // temporary file itself.
                                await CheckIn();
                                break;
                            case MessageBoxResult.No:
                                // No calls RemoveCheckoutFlag with CheckoutId and then deletes the
                                // local temporary copy, discarding the edits.
                                await new DesignerCommunication().RemoveCheckoutFlag(CheckoutId);
                                File.Delete(FileName);
                                break;
                            case MessageBoxResult.Cancel:
                                cancelPressed = true;
                                return cancelPressed;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
            return cancelPressed;
        }

        /// <summary>
        /// Only the designer is changed; the file on disk stays as last written until the next
        /// save.
        /// </summary>
        internal void ResetText()
        {
            Designer.Text = OriginalWFText;
            SynchronizationContext.Current.Send(z =>
            {
                Designer.Flush();
            }, null);
        }

        /// <summary>
        /// Clears tracking and saves silently, which also validates, then builds and starts the
        /// application; validation errors only set WorkflowIsValid and do not stop the run. Returns
        /// true once Run has been called; completion and failure arrive later through the handlers.
        /// False only when loading or setup throws.
        /// </summary>
        public async Task<bool> RunWorkflow()
        {
            ClearTracking();
            SaveWorkflow("");

            try
            {

                #region Snippets

                // ActivityXamlServices.Load reads from the path, so the file must be plain at that
                // moment and is encrypted again right after loading.
                DecryptDocument();

                object obj = ActivityXamlServices.Load(FileName);

                EncryptDocument();

                _workflowApplication = new WorkflowApplication((Activity)obj);
                SnippetWorkflowApplications = new List<WorkflowApplication>();

                // Bound to Parent so tracking records reach the working area; handleIdleOperation
                // later adds this same participant to every snippet application of the run.
                CustomTrackingParticipant _trackingParticipant = new CustomTrackingParticipant(Parent);

                _workflowApplication.Extensions.Add(_trackingParticipant);

                try
                {
                    // Skipped for the basic designer edition, and a failure here is only reported,
                    // so the run continues without scripts and global variables.
                    if (!App.IsDesignerBasic)
                    {
                        // Uses WorkflowTimestampID, which is minus one for a file opened from
                        // disk.
                        List<CScriptVersionDto> allScripts = await _scriptsService.GetAllScriptsForTimestamp(WorkflowTimestampID);
                        List<Tuple<string, string, object>> scriptsExtension = new List<Tuple<string, string, object>>();

                        foreach (var script in allScripts)
                        {
                            // Each script becomes a tuple of name, type and value, with the value
                            // AES-encrypted using the key from Globals; the whole list is added as
                            // a single extension that activities can look up by its type.
                            scriptsExtension.Add(new Tuple<string, string, object>(script.Name, script.Type, Encrypt.WithAES(script.Value, Globals.GetString(Globals.lsb))));
                        }

                        _workflowApplication.Extensions.Add(scriptsExtension);

                        await _workflowApplication.SetGlobalVariables();
                    }
                }
                catch (Exception ex)
                {
                    App.ErrorHasOccurred(ex);
                }

                // Collects console output of the run; WorkflowCompleted and WorkflowAborted look
                // it up among the instance extensions as a StringWriter.
                TextWriter tw = new StringWriter();
                _workflowApplication.Extensions.Add(tw);

                // Central storage is attached only when a path is configured, tagged with this
                // application's Id.
                if (!string.IsNullOrEmpty(GlobalData.Instance.CentralizedStorage))
                {
                    CentralStorageExtension stExt = new CentralStorageExtension
                    {
                        Path = GlobalData.Instance.CentralizedStorage,
                        WfExtension = _workflowApplication.Id.ToString()
                    };
                    _workflowApplication.Extensions.Add(stExt);
                }

                _workflowApplication.Completed = WorkflowCompleted;
                _workflowApplication.Aborted = WorkflowAborted;
                _workflowApplication.OnUnhandledException = WorkflowUnhandledException;
                // The top-level handler passes false and no override, so each snippet activity's
                // own TrackOutputs setting applies at this level.
                _workflowApplication.Idle = async (e) =>
                {
                    await handleIdleOperation(_workflowApplication, e, false);
                };
                // All handlers are wired before Run so no event of the run is missed; IsRunning is
                // cleared again by the completion, abort and unhandled-exception handlers.
                IsRunning = true;

                _workflowApplication.SynchronizationContext = new CustomSynchronizationContext();
                // The WF extension carries the application Id as a string for the activities of
                // this run.
                WF _wfEx = new WF();
                _wfEx.Id = _workflowApplication.Id.ToString();
                _workflowApplication.Extensions.Add(_wfEx);
                _workflowApplication.Run();

                return true;
                #endregion

            }
            catch (Exception ex)
            {
                IsRunning = false;
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            return false;
        }


        /// <summary>
        /// Runs on every Idle of the top-level application and, recursively, of each snippet
        /// application. It flags the UI for waiting or approval bookmarks, and for each
        /// snippet-start bookmark it fetches the active snippet from the server, runs it as a child
        /// application with the activity's parameters, and resumes the parent bookmark with
        /// serialized tracking and outputs, or with an error text when no snippet exists, it aborts
        /// or it fails.
        /// </summary>
        async Task handleIdleOperation(WorkflowApplication parentWfApp, WorkflowApplicationIdleEventArgs e, bool isFromSnippet, bool? trackOutputsFromParent = null /* override the activity's tracking property */)
        {
            // Only the first matching bookmark is examined; these flags are only set here and are
            // cleared by the completion, abort and unhandled-exception handlers.
            var bookmarkInfo = e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORWaitingBookmark") || x.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark") || x.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark") || x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload") || x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithoutUnload") || x.BookmarkName.StartsWith("RALVIDORPersistUntil") || x.BookmarkName.StartsWith("RALVIDORWaitingForEvent"));
            var snippetBookmarks = e.Bookmarks.Where(x => x.BookmarkName.StartsWith("RALVIDORActivityStartSnippetBookmark"));
            if (bookmarkInfo != null)
            {
                IsIdle = true;
                if (bookmarkInfo.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark") || bookmarkInfo.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))
                {
                    IsIdleWfDeniable = true;
                }
            }

            if (snippetBookmarks.Any())
            {
                foreach (var snippetBookmark in snippetBookmarks)
                {
                    List<NameObjectValuePair> specifiedParams = new List<NameObjectValuePair>();
                    try
                    {
                        // Caches metadata so WorkflowInspectionServices can walk the definition in
                        // FindActivity; failures are ignored and the search may then return null.
                        WorkflowInspectionServices.CacheMetadata(parentWfApp.WorkflowDefinition);
                    }
                    catch { }

                    // The activity id is the text between the first opening and first closing
                    // brace: a name ending in _<bookmark id>{Act_5}_S{42} gives Act_5.
                    var iStart = snippetBookmark.BookmarkName.IndexOf("{") + 1;
                    var iEnd = snippetBookmark.BookmarkName.IndexOf("}");
                    var id = snippetBookmark.BookmarkName.Substring(iStart, iEnd - iStart);

                    // Both the bookmark's owner display name and the id must match, so two
                    // activities sharing a display name are still told apart.
                    var activity = FindActivity(parentWfApp.WorkflowDefinition, snippetBookmark.OwnerDisplayName, id);
                    bool trackOutputs = false;
                    try
                    {
                        // The cast fails for activities that do not derive from the base class,
                        // and for a null activity; the catch leaves trackOutputs false.
                        trackOutputs = ((RALVIDORActivityBase)activity).TrackOutputs == "Yes";
                    }
                    catch
                    {
                    }

                    // A non-null override from the parent wins: at the top level null is passed
                    // and an activity set to Yes gives true, while a nested snippet inherits the
                    // parent's value even if its own activity differs.
                    trackOutputs = trackOutputsFromParent.GetValueOrDefault(trackOutputs);

                    int displayNameID = 0;
                    // Captures the bookmark Guid before the first brace, the id inside it, and the
                    // digits in S{...}: a name ending in {Act_5}_S{42} gives displayNameID 42, and
                    // missing or non-numeric digits give 0.
                    Regex snippetBookmarkRegex = new Regex(@"RALVIDORActivityStartSnippetBookmark_(?<BookmarkID>(.*?)*){(?<IdVal>(.*?)*)}_S{(?<DisplayNameID>[0-9]*)}");
                    Guid bookmarkID = new Guid();
                    try
                    {
                        var match = snippetBookmarkRegex.Match(snippetBookmark.BookmarkName);
                        // An unparsable Guid leaves bookmarkID at its default value, which then
                        // usually misses in _params below, so the first parameter list is used
                        // instead.
                        Guid.TryParse(match.Groups["BookmarkID"].Value, out bookmarkID);
                        if (!int.TryParse(match.Groups["DisplayNameID"].Value, out displayNameID))
                            displayNameID = 0;
                    }
                    catch
                    {
                    }

                    if (activity != null)
                    {
                        try
                        {
                            // Reads the activity's private _params dictionary by reflection, keyed
                            // by Guid; the list for this bookmark is taken if present, otherwise
                            // the first entry. A missing field or an empty dictionary throws, and
                            // the catch leaves specifiedParams empty.
                            var _params = (Dictionary<System.Guid, List<NameObjectValuePair>>)activity.GetType().GetField("_params", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(activity);
                            specifiedParams = _params.ContainsKey(bookmarkID) ? _params[bookmarkID] : _params.First().Value;
                        }
                        catch
                        {

                        }

                    }


                    // Asks the server for the currently active timestamp of the snippet with this
                    // display-name id; null means no active snippet.
                    var activeTimestamp = await _wfMngService.GetActiveWorkflowTimestampForDisplayName(displayNameID);

                    // With no active snippet, the parent bookmark is resumed with a text message
                    // on a BackgroundWorker thread, away from the current idle callback.
                    if (activeTimestamp == null)
                    {
                        using (System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker())
                        {
                            worker.DoWork += (a, b) =>
                            {
                                parentWfApp.ResumeBookmark(snippetBookmark.BookmarkName, (object)"No active Snippet with this name could be found");
                            };
                            worker.RunWorkerAsync();
                        }
                    }

                    // The participant comes from the idle instance's extensions; because the same
                    // object is added to every child, this is the participant created in
                    // RunWorkflow.
                    CustomTrackingParticipant _trackingParticipant = e.GetInstanceExtensions<CustomTrackingParticipant>().First();

                    if (activeTimestamp != null)
                    {
                        try
                        {
                            // Switched to snippet mode before the child runs; the completion,
                            // abort and failure paths restore IsFromSnippet to the caller's own
                            // value.
                            _trackingParticipant.IsFromSnippet = true;
                            _trackingParticipant.TrackOutputs = trackOutputs;

                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.PreserveWhitespace = true;

                            string data = "";

                            // CleanedSource is preferred when it is not blank; otherwise the raw
                            // Source is parsed.
                            if (!string.IsNullOrWhiteSpace(activeTimestamp.CleanedSource?.ToString()))
                            {
                                data = activeTimestamp.CleanedSource.ToString();
                            }
                            else
                            {
                                data = activeTimestamp.Source;
                            }

                            xmlDoc.LoadXml(data);

                            // Decrypts in memory only; nothing is written to disk for snippets.
                            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                            {
                                Globals.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
                            }

                            object snippetWf = ActivityXamlServices.Load(XElement.Load(new XmlNodeReader(xmlDoc)).CreateReader());

                            Dictionary<string, object> inputs = new Dictionary<string, object>();
                            // The first value wins for a repeated name: parameters a=1 then a=2
                            // give the input a=1.
                            foreach (NameObjectValuePair inputItem in specifiedParams)
                            {
                                if (!inputs.ContainsKey(inputItem.Name))
                                    inputs.Add(inputItem.Name, inputItem.Value);
                            }
                            WorkflowApplication wfapp = new WorkflowApplication(snippetWf as Activity, inputs);
                            // SnippetName records the nesting path: a first snippet sets Child, a
                            // nested one makes it Child->Grandchild, and on finish the last ->
                            // segment is removed, so Child->Grandchild returns to Child and Child
                            // becomes null.
                            if (string.IsNullOrWhiteSpace(_trackingParticipant.SnippetName))
                            {
                                _trackingParticipant.SnippetName = activeTimestamp.Parent.Parent.DisplayName;
                            }
                            else
                            {
                                _trackingParticipant.SnippetName = _trackingParticipant.SnippetName + "->" + activeTimestamp.Parent.Parent.DisplayName;
                            }
                            wfapp.Extensions.Add(_trackingParticipant);

                            if (!App.IsDesignerBasic)
                            {

                                // Scripts are fetched for the snippet's own timestamp Id, not the
                                // parent's, and encrypted the same way as in RunWorkflow.
                                List<CScriptVersionDto> allScripts = activeTimestamp != null ? await _scriptsService.GetAllScriptsForTimestamp(activeTimestamp.Id) : new List<CScriptVersionDto>();
                                List<Tuple<string, string, object>> scriptsExtension = new List<Tuple<string, string, object>>();

                                foreach (var script in allScripts)
                                {
                                    scriptsExtension.Add(new Tuple<string, string, object>(script.Name, script.Type, Encrypt.WithAES(script.Value, Globals.GetString(Globals.lsb))));
                                }

                                wfapp.Extensions.Add(scriptsExtension);

                                await wfapp.SetGlobalVariables();
                            }

                            // On completion the child's tracking and outputs are packed into a
                            // dictionary, serialized and used to resume the parent bookmark, then
                            // the participant's snippet state is popped one level.
                            wfapp.Completed += ea =>
                            {
                                var resultArg = new Dictionary<string, object>();
                                resultArg.Add("Tracking", _trackingParticipant.GetTrackingForSnippet());
                                resultArg.Add("Output", ea.Outputs.Select(o => new KeyValuePair<string, object>(o.Key, o.Value)).ToList());
                                parentWfApp.ResumeBookmark(snippetBookmark.BookmarkName, RALVIDOR.Helpers.Serialization.SerializeObject(resultArg, false));
                                _trackingParticipant.IsFromSnippet = isFromSnippet;
                                if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
                                    _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                                else
                                    _trackingParticipant.SnippetName = null;
                            };
                            // An unhandled exception in a snippet is rethrown from inside the
                            // handler instead of returning an UnhandledExceptionAction.
                            wfapp.OnUnhandledException += ea =>
                            {
                                throw ea.UnhandledException;
                            };

                            // An aborted snippet pops the participant state and resumes the parent
                            // with Snippet aborted followed by the reason.
                            wfapp.Aborted += ea =>
                            {
                                _trackingParticipant.IsFromSnippet = isFromSnippet;
                                if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
                                    _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                                else
                                    _trackingParticipant.SnippetName = null;

                                parentWfApp.ResumeBookmark(snippetBookmark.BookmarkName,"Snippet aborted " + ea.Reason.ToString());
                            };
                            // Nested snippets come back to this method with isFromSnippet true and
                            // this level's trackOutputs as the override, so the setting flows down
                            // the whole chain.
                            wfapp.Idle = async another_e =>
                            {
                                await handleIdleOperation(wfapp, another_e, true, trackOutputs);
                            };

                            wfapp.SynchronizationContext = new CustomSynchronizationContext();
                            WF _wfEx = new WF();
                            // The WF extension of a child carries the top-level application's Id,
                            // not the child's own Id.
                            _wfEx.Id = _workflowApplication.Id.ToString();
                            wfapp.Extensions.Add(_wfEx);
                            wfapp.Run();
                            // Registered so WorkflowAborted can abort every child started during
                            // the run.
                            SnippetWorkflowApplications.Add(wfapp);
                        }
                        catch (Exception ex)

                        {
                            // Any failure while starting the snippet is reported, the participant
                            // state is popped, and the parent bookmark is resumed with the
                            // exception text on a background thread.
                            App.ErrorHasOccurred(ex);

                            using (System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker())
                            {
                                worker.DoWork += (a, b) =>
                                {
                                    _trackingParticipant.IsFromSnippet = isFromSnippet;
                                    if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
                                        _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                                    else
                                        _trackingParticipant.SnippetName = null;

                                    parentWfApp.ResumeBookmark(snippetBookmark.BookmarkName, ex.ToString());
                                };
                                worker.RunWorkerAsync();
                            }
                        }
                    }
                    else
                    {
                        // Pops the participant state, then resumes the parent with the same
                        // no-active-snippet message on a background thread.
                        using (System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker())
                        {
                            worker.DoWork += (a, b) =>
                            {
                                _trackingParticipant.IsFromSnippet = isFromSnippet;
                                if (_trackingParticipant.SnippetName.Contains("->"))
                                    _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                                else
                                    _trackingParticipant.SnippetName = null;

                                parentWfApp.ResumeBookmark(snippetBookmark.BookmarkName,(object)"No active Snippet with this name could be found");
                            };
                            worker.RunWorkerAsync();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first activity whose DisplayName and Id
        /// both match, or null. It relies on metadata having been cached so GetActivities can list
        /// the children.
        /// </summary>
        private Activity FindActivity(Activity root, string displayName, string id)
        {
            var items = WorkflowInspectionServices.GetActivities(root).GetEnumerator();

            if (root != null && root.DisplayName == displayName && root.Id == id)
            {
                return root;
            }

            while (items.MoveNext())
            {
                var found = FindActivity(items.Current, displayName, id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Decrypts, loads and validates the whole tree with SingleLevel false, adding a
        /// display-name warning constraint to every Activity; the finally block encrypts again even
        /// when loading throws. Any error or warning sets WorkflowIsValid false, but only errors go
        /// into the returned text, so a warnings-only workflow returns an empty string while still
        /// being invalid.
        /// </summary>
        public string TestWorkflow()
        {
            var msg = "";
            try
            {
                DecryptDocument();

                var workflowDefinition = ActivityXamlServices.Load(FileName);

                // The empty lists for Sequence and Flowchart add no constraints; only the Activity
                // entry contributes the display-name check.
                ValidationSettings validationSettings = new ValidationSettings()
                {
                    AdditionalConstraints =
                    {
                        { typeof(Sequence), new List<Constraint>() },
                        { typeof(Flowchart), new List<Constraint>() },
                        { typeof(Activity), new List<Constraint>() { CustomConstraints.ActivityDisplayNameIsNotSetWarning() } },
                    },
                    SingleLevel = false
                };
                ValidationResults errors = ActivityValidationServices.Validate(workflowDefinition, validationSettings);

                if (errors.Errors.Count > 0 || errors.Warnings.Count > 0)
                {
                    WorkflowIsValid = false;
                    // An error with a property name becomes Validation error for property: X plus
                    // a newline, any other error uses its message, and the entries are joined with
                    // newlines.
                    msg = string.Join("\n", errors.Errors.Select(x => !string.IsNullOrWhiteSpace(x.PropertyName) ? "Validation error for property: " + x.PropertyName + "\n" : x.Message));
                }
                else
                {
                    WorkflowIsValid = true;
                }
            }
            catch (Exception ex)
            {
                WorkflowIsValid = false;
                msg = ex.Message;
            }
            finally
            {
                EncryptDocument();
            }
            return msg;
        }

        /// <summary>
        /// Abort runs on a thread-pool thread with a reason text, and true is returned once the
        /// call comes back; the cleanup itself happens in WorkflowAborted. False when nothing has
        /// been run.
        /// </summary>
        internal async Task<bool> StopWorkflow()
        {
            try
            {
                if (_workflowApplication != null)
                {
                    await Task.Run(() =>
                    {
                        _workflowApplication.Abort("canceled by user");
                    });

                    return true;
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            return false;
        }

        /// <summary>
        /// Waits up to five seconds for the bookmark list and answers the first waiting, approval,
        /// approval-with-values, persist or wait-for-event bookmark. Waiting and
        /// approval-with-values bookmarks open the ResumeIdleWf dialog, a plain approval is resumed
        /// as approved, and any other match is resumed with null. Returns true only when a dialog
        /// is accepted or a resumption succeeds.
        /// </summary>
        internal async Task<bool> ResumeIdleWorkflow()
        {
            bool result = false;
            try
            {
                if (_workflowApplication != null)
                {

                    var bookmarks = _workflowApplication.GetBookmarks(new TimeSpan(0, 0, 5));
                    BookmarkInfo selectedBookmark = bookmarks.FirstOrDefault(x =>
                    x.BookmarkName.StartsWith("RALVIDORWaitingBookmark") ||
                    x.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark") ||
                    x.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark") ||
                    x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload") ||
                    x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithoutUnload") ||
                    x.BookmarkName.StartsWith("RALVIDORPersistUntil") ||
                    x.BookmarkName.StartsWith("RALVIDORWaitingForEvent")
                    );

                    if (selectedBookmark != null)
                    {
                        if (selectedBookmark.BookmarkName.StartsWith("RALVIDORWaitingBookmark"))
                        {
                            // The parameter selection is read from the bookmark name and, for
                            // server workflows, refined below from the stored parameter groups.
                            var selectedParams = await WorkflowHelper.GetSelectedParametersFromBookmark(selectedBookmark.BookmarkName);
                            // Local files have a timestamp id of minus one and keep the names
                            // taken from the bookmark.
                            if (WorkflowTimestampID > 0)
                            {
                                var parameterGroups = await _parametersService.GetParameterGroups(WorkflowTimestampID);

                                // A group named like the bookmark's selection supplies its
                                // parameter names, for example group Deploy with A and B gives [A,
                                // B]; when no group matches, the parameters without a group id are
                                // used, and an empty result keeps the bookmark's own names.
                                var selectedParGroup = parameterGroups.FirstOrDefault(x => x.Name == selectedParams.SelectedParameterGroup);

                                if (selectedParGroup != null)
                                {
                                    var parameters = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, selectedParGroup.Id);
                                    if (parameters.Any())
                                    {
                                        selectedParams.SelectedParameters = parameters.Select(x => x.Name).ToArray();
                                    }
                                }
                                else
                                {
                                    var parameters = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, -1);
                                    if (parameters.Any(x => !x.IdWfParameterGroup.HasValue))
                                    {
                                        selectedParams.SelectedParameters = parameters.Where(x => !x.IdWfParameterGroup.HasValue).Select(x => x.Name).ToArray();
                                    }
                                }
                            }

                            ResumeIdleWf resumeIdleWf = new ResumeIdleWf(_workflowApplication, _wfMngService, selectedBookmark.BookmarkName, selectedParams);
                            if (resumeIdleWf.ShowDialog() == true)
                            {
                                return true;
                            }
                        }
                        else if (selectedBookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark"))
                        {
                            // The vote is approved, signed as domain backslash user from
                            // GlobalData, and asks the workflow to resume.
                            byte[] serializedMessage = RALVIDOR.Helpers.Serialization.SerializeObject(new ActivityVoteDetails() { Approved = true, User = GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser, ResumeWf = true, Comment = "" }, false);

                            BookmarkResumptionResult resumeResult = _workflowApplication.ResumeBookmark(selectedBookmark.BookmarkName, serializedMessage);

                            result = resumeResult == BookmarkResumptionResult.Success;
                        }
                        else if (selectedBookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))
                        {
                            var selectedParams = await WorkflowHelper.GetSelectedParametersFromBookmark(selectedBookmark.BookmarkName);
                            if (WorkflowTimestampID > 0)
                            {
                                var parameterGroups = await _parametersService.GetParameterGroups(WorkflowTimestampID);

                                var selectedParGroup = parameterGroups.FirstOrDefault(x => x.Name == selectedParams.SelectedParameterGroup);

                                if (selectedParGroup != null)
                                {
                                    var parameters = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, selectedParGroup.Id);
                                    if (parameters.Any())
                                    {
                                        selectedParams.SelectedParameters = parameters.Select(x => x.Name).ToArray();
                                    }
                                }
                                else
                                {
                                    var parameters = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, -1);
                                    if (parameters.Any(x => !x.IdWfParameterGroup.HasValue))
                                    {
                                        selectedParams.SelectedParameters = parameters.Where(x => !x.IdWfParameterGroup.HasValue).Select(x => x.Name).ToArray();
                                    }
                                }
                            }
                            ResumeIdleWf resumeIdleWf = new ResumeIdleWf(_workflowApplication, _wfMngService, selectedBookmark.BookmarkName, selectedParams);
                            if (resumeIdleWf.ShowDialog() == true)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // Persist and event bookmarks carry no payload, so they are resumed
                            // with null.
                            BookmarkResumptionResult resumeResult = _workflowApplication.ResumeBookmark(selectedBookmark.BookmarkName, null);
                            result = resumeResult == BookmarkResumptionResult.Success;
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            return result;
        }

        /// <summary>
        /// Handles only the two approval bookmark kinds. The continue flag parsed from the bookmark
        /// name decides the outcome: the vote is a denial with Abort set to the inverse of that
        /// flag, and after resumption the application either continues or is aborted. Returns true
        /// when the resumption reports success.
        /// </summary>
        internal async Task<bool> DenyIdleWorkflow()
        {
            bool result = false;
            try
            {
                if (_workflowApplication != null)
                {

                    var bookmarks = _workflowApplication.GetBookmarks(new TimeSpan(0, 0, 5));
                    BookmarkInfo selectedBookmark = bookmarks.FirstOrDefault(x =>
                     x.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark") ||
                     x.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark")
                    );
                    bool continueExecution = false;


                    if (selectedBookmark != null)
                    {
                        byte[] serializedMessage;
                        if (selectedBookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark"))
                        {
                            // Layout is _..{id}_{role}_{days}_{continue}: a name ending in
                            // {Act}_{Ops}_{3}_{True} gives continueExecution true. bool.Parse
                            // ignores case, and a failed parse leaves it false, so the workflow is
                            // aborted.
                            Regex bookmark = new Regex(@"RALVIDORActivityApprovalBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<RoleVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\w]*)}");
                            var match = bookmark.Matches(selectedBookmark.BookmarkName);
                            try
                            {
                                foreach (Match m in match)
                                {
                                    continueExecution = bool.Parse(m.Groups["ContinueVal"].Value);
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // The values variant reads {id}_{days}_{continue}_{behaviour 0 to
                            // 2}_{delay count}; only the continue group is used here.
                            Regex bookmark = new Regex(@"RALVIDORActivityApprovalWithValuesBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\w]*)}_{(?<ApprovalBehavior>[0-2])}_{(?<DelayCount>[0-9]*)}(.*?)");
                            var match = bookmark.Matches(selectedBookmark.BookmarkName);
                            foreach (Match m in match)
                            {
                                try
                                {
                                    continueExecution = bool.Parse(m.Groups["ContinueVal"].Value);
                                    break;
                                }
                                catch
                                {
                                }
                            }
                        }

                        serializedMessage = RALVIDOR.Helpers.Serialization.SerializeObject(new ActivityVoteDetails() { Approved = false, User = GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser, Comment = "Workflow denied from Designer", Abort = !continueExecution }, false);
                        // The callback runs once the denial has been delivered: a continuing
                        // values bookmark also resumes its Resumed counterpart with null, and a
                        // non-continuing one aborts the whole application.
                        var waitHandle = _workflowApplication.BeginResumeBookmark(selectedBookmark.BookmarkName, serializedMessage, x =>
                        {
                            if (continueExecution)
                            {
                                if (selectedBookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))
                                {
                                    _workflowApplication.ResumeBookmark(selectedBookmark.BookmarkName.Replace("RALVIDORActivityApprovalWithValuesBookmark", "RALVIDORActivityApprovalWithValuesBookmarkResumed"), null);
                                }
                            }
                            else
                            {
                                _workflowApplication.Abort();
                            }
                        }, null);

                        // Blocks until the asynchronous resumption finishes, so the result
                        // reflects the denial itself.
                        BookmarkResumptionResult resumeResult = _workflowApplication.EndResumeBookmark(waitHandle);
                        result = resumeResult == BookmarkResumptionResult.Success;
                    }

                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            return result;
        }

        /// <summary>
        /// Only tracking data and the file name are cleared; the designer keeps showing its last
        /// content.
        /// </summary>
        internal void ClearData()
        {
            ClearTracking();
            FileName = string.Empty;
        }
        /// <summary>
        /// TrackingGridViewSource notifies by itself, but the two plain lists need the raised
        /// property names so bound views re-read them after Clear.
        /// </summary>
        internal void ClearTracking()
        {
            TrackingGridViewSource.Clear();
            OutputGridViewSource.Clear();
            ConsoleGridViewSource.Clear();
            OnPropertyChanged("TrackingGridViewSource");
            OnPropertyChanged("OutputGridViewSource");
            OnPropertyChanged("ConsoleGridViewSource");
        }

        /// <summary>
        /// Builds a new designer on the calling thread's dispatcher and waits for the operation. It
        /// registers the standard activity designers, targets .NET Framework 4.5.2, enables
        /// auto-surround with Sequence, multi-item menus and drag-drop and loading from untrusted
        /// sources, then applies the styling. SetCheckOut calls it again, which replaces the
        /// previous Designer.
        /// </summary>
        public void InitializeDesigner()
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                Designer = new WorkflowDesigner();
                DesignerMetadata dm = new DesignerMetadata();
                dm.Register();
                Designer.Context.Services.GetService<DesignerConfigurationService>().TargetFrameworkName = new System.Runtime.Versioning.FrameworkName(".NETFramework", new Version(4, 5, 2));
                Designer.Context.Services.GetService<DesignerConfigurationService>().AutoSurroundWithSequenceEnabled = true;
                Designer.Context.Services.GetService<DesignerConfigurationService>().MultipleItemsContextMenuEnabled = true;
                Designer.Context.Services.GetService<DesignerConfigurationService>().MultipleItemsDragDropEnabled = true;
                Designer.Context.Services.GetService<DesignerConfigurationService>().LoadingFromUntrustedSourceEnabled = true;
                SetStyle();

            })).Wait();
        }
        /// <summary>
        /// Loads the embedded styling ResourceDictionary, copies every key and value into a
        /// Hashtable and serializes that as XAML into PropertyInspectorFontAndColorData. Parsing
        /// failures are swallowed, so the designer keeps its default colours.
        /// </summary>
        private void SetStyle()
        {
            using (Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Designer.Resources.Templates.WorkflowDesignerStyling.xaml"))
            {
                using (StreamReader sr = new StreamReader(s))
                {
                    try
                    {
                        ResourceDictionary resourceDict = (ResourceDictionary)System.Windows.Markup.XamlReader.Load(XmlReader.Create(new StringReader(sr.ReadToEnd())));

                        Hashtable ht = new Hashtable();
                        foreach (object color_key in resourceDict.Keys)
                        {
                            ht.Add(color_key, resourceDict[color_key]);
                        }
                        Designer.PropertyInspectorFontAndColorData = XamlServices.Save(ht);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// The first character must be a letter or underscore and the rest letters, digits or
        /// underscores: Order_Sync1 passes, while 2Order, Order-Sync and an empty string fail.
        /// </summary>
        internal bool Validate_WF_Name(string name)
        {
            return Regex.IsMatch(name, "^([_a-zA-Z][_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase);
        }

        private string _CheckoutMode;
        /// <summary>
        /// Holds a CommandLineArguments name as text; empty means standalone use, which
        /// CloseWorkflow checks to choose between a save prompt and a check-in prompt.
        /// </summary>
        public string CheckoutMode
        {
            get
            {
                return _CheckoutMode;
            }
            set
            {
                _CheckoutMode = value;
                OnPropertyChanged("CheckoutMode");
            }
        }

        /// <summary>
        /// Set for read-only checkouts; CloseWorkflow then closes without offering a check-in.
        /// </summary>
        public bool ReadOnly { get; set; }

        public bool IsNewWorkflow { get; set; }
        private WorkflowDetails _details;
        public WorkflowDetails details
        {
            get
            {
                return _details;
            }
            set
            {
                _details = value;
                OnPropertyChanged("details");
            }
        }

        /// <summary>
        /// The working area hosting the designer; LoadWorkflow, the tracking participant and the
        /// completion and abort handlers all need it set before use.
        /// </summary>
        public GridWorkingArea Parent { get; internal set; }
        private bool _waitingForCheckin;
        /// <summary>
        /// Armed by FocusAndExpandRootForScreenshot; the first later property change of the root
        /// implementation clears it and starts CheckIn.
        /// </summary>
        public bool waitingForCheckin
        {
            get
            {
                return _waitingForCheckin;
            }
            set
            {
                _waitingForCheckin = value;
            }
        }

        /// <summary>
        /// Only SetCheckOut sets it; it stays null for standalone files, and the backup steps then
        /// do nothing.
        /// </summary>
        public string BackupFilePath { get; private set; }

        public WorkflowExecutionAgent Agent { get; internal set; }

        /// <summary>
        /// Passed to RemoveCheckoutFlag when the user closes a checkout without checking in.
        /// </summary>
        public int CheckoutId { get; internal set; }

        /// <summary>
        /// The sender is a boxed bool: false when the user backs out of checking in an invalid
        /// workflow, true after an attempted upload.
        /// </summary>
        public event EventHandler FinishedCheckin;
        public static event RefreshLanguageHandler LanguageRefresher;

        /// <summary>
        /// A silent save refreshes WorkflowIsValid first, and an invalid workflow needs
        /// confirmation. The screenshot is best effort, then the source and cleaned source are
        /// uploaded. The finally block deletes the temporary file, clears FileName and raises
        /// FinishedCheckin with true even when the upload threw; exceptions other than IOException
        /// still propagate after it.
        /// </summary>
        internal async Task CheckIn()
        {
            SaveWorkflow(string.Empty);
            if (!WorkflowIsValid)
            {
                var result = MessageBox.Show("You are about to check in a workflow with errors or warnings. Do you want to continue?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Hand);
                if (result == MessageBoxResult.No)
                {
                    // Returning here keeps the temporary file and FileName, so the user can go on
                    // editing.
                    FinishedCheckin?.Invoke(false, new EventArgs());
                    return;
                }
            }

            try
            {
                var image = await CreateScreenShot();
                details.WfScreenshot = SaveScreenshotToStream(image);
            }
            catch
            {
            }

            try
            {
                details.Source = Designer.Text;
                // The cleaned source is derived from the designer text just saved, so both fields
                // describe the same version.
                details.CleanedSource = DesignerCommunication.GetAndDecryptCleanedSource(details.Source);
                await new DesignerCommunication().CheckinWorkflow(this, details);
            }
            catch (System.IO.IOException e)
            {
                MessageBox.Show("An error has occured: " + e.Message + ". A temporary file was created in the following path: " + FileName + ". It will be deleted after this message.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                File.Delete(FileName);
                FileName = string.Empty;
                details.Source = Designer.Text;
                FinishedCheckin?.Invoke(true, new EventArgs());
            }
        }

        /// <summary>
        /// Clears the clipboard and repeatedly queues the designer's copy-as-image command at
        /// Background priority until the clipboard returns an image. If that path throws, the root
        /// designer is rendered into a bitmap instead.
        /// </summary>
        private async Task<BitmapFrame> CreateScreenShot()
        {
            BitmapFrame frame;
            try
            {
                Clipboard.Clear();
                BitmapSource screenShot = null;
                var menuservice = Designer.Context.Services.GetService<DesignerView>();
                while(screenShot == null)
                {
                    await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        if (((System.Windows.Input.RoutedCommand)DesignerView.CopyAsImageCommand).CanExecute(null, menuservice))
                        {
                            ((System.Windows.Input.RoutedCommand)DesignerView.CopyAsImageCommand).Execute(null, menuservice);
                            screenShot = Clipboard.GetImage();
                        }                       
                    }));
                }
               

                frame = BitmapFrame.Create(screenShot);
                return frame;
            }
            catch
            {

            }

            UIElement objectToWriteOrNull = ((DesignerView)VisualTreeHelper.GetChild(Designer.View, 0)).RootDesigner as UIElement;
            Rect rect = VisualTreeHelper.GetDescendantBounds(objectToWriteOrNull);
            // The bitmap size is the root designer's descendant bounds rounded up: Right 812.3 and
            // Bottom 540 give 813 by 540 pixels at 96 DPI.
            int width = (int)Math.Ceiling(rect.Right);
            int height = (int)Math.Ceiling(rect.Bottom);

            System.Windows.Shapes.Rectangle rectangle = new System.Windows.Shapes.Rectangle
            {
                Fill = new SolidColorBrush(WorkflowDesignerColors.DesignerViewBackgroundColor),
                Width = width,
                Height = height
            };
            rectangle.Arrange(new Rect(0, 0, width, height));
            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(width, height, 96.0, 96.0, PixelFormats.Pbgra32);
            // The filled rectangle is rendered first so transparent areas of the designer end up
            // in the designer's background colour.
            renderTargetBitmap.Render(rectangle);
            renderTargetBitmap.Render(objectToWriteOrNull);
            frame = BitmapFrame.Create(renderTargetBitmap);
            return frame;
        }
        /// <summary>
        /// Encodes the frame as JPEG into a memory stream and returns the stream's buffer, which is
        /// stored as the workflow screenshot.
        /// </summary>
        private byte[] SaveScreenshotToStream(BitmapFrame image)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                BitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(image));
                encoder.Save(stream);
                return stream.GetBuffer();
            }
        }

        /// <summary>
        /// Parameterless delegate used to marshal collection updates through Dispatcher.Invoke.
        /// </summary>
        private delegate void MethodInvoker();

        /// <summary>
        /// CheckOut (a write checkout) and CheckoutReadOnly copy the workflow from the details into a
        /// temporary file and a backup file, then load it. Other modes only set the ids and the
        /// new-workflow flag. ReadOnly is set after loading. A failure while reading the arguments
        /// is shown, and the method goes on.
        /// </summary>
        public void SetCheckOut(WorkflowDetails wfDetails, bool isNewWorkflow, CommandLineArguments type)
        {
            try
            {
                // type is stored as text, so the later comparisons use the enum names via
                // ToString.
                CheckoutMode = type.ToString();
                WorkflowTimestampID = wfDetails.ID;
                // The static execution agent gets the same timestamp id as this instance.
                WorkflowExecutionAgent.WorkflowTimestampID = wfDetails.ID;
                IsNewWorkflow = isNewWorkflow;

            }
            catch (Exception e)
            {
                MessageBox.Show("Cannot read commandline arguments. Error was: " + e.Message);
            }

            if (CheckoutMode == CommandLineArguments.CheckOut.ToString() || CheckoutMode == CommandLineArguments.CheckoutReadOnly.ToString())
            {
                // The checkout details feed the shared GlobalData singleton, including the central
                // storage path that RunWorkflow reads, and set the static language type and LMC
                // before the designer is recreated.
                details = wfDetails;
                GlobalData.Instance.WindowsExecutionGroups = details.WindowsExecutionGroups;
                GlobalData.Instance.CentralizedStorage = details.CentralStoragePath;
                GlobalData.Instance.ExecutionGUID = details.ExecutionGUID;
                _languageType = details.LanguageType;
                LMC.LanguageType = _languageType;
                InitializeDesigner();

                // Both paths append a day, month, year, hour and minute suffix, so Order becomes
                // Order_<day>_<month>_<year>_<hour>_<minute>.xaml in the temporary and backup
                // folders.
                FileName = Path.Combine(App.TemporaryTaskPath, details.Filename + System.DateTime.Now.ToString("_dd_MM_yyyy_hh_mm") + ".xaml");
                BackupFilePath = Path.Combine(App.BackupTemporaryTaskPath, details.Filename + System.DateTime.Now.ToString("_dd_MM_yyyy_hh_mm") + ".xaml");
                OriginalWFText = details.Source;

                // FileName and BackupFilePath must already be set, since SaveWorkflowText writes
                // and encrypts both before LoadWorkflow decrypts the working copy.
                SaveWorkflowText(details.Source);
                LoadWorkflow();
            }

            if (CheckoutMode == CommandLineArguments.CheckoutReadOnly.ToString())
            {
                ReadOnly = true;
            }
        }

        /// <summary>
        /// Clears the run flags and returns Abort, which makes the runtime abort the instance so
        /// WorkflowAborted runs next.
        /// </summary>
        private UnhandledExceptionAction WorkflowUnhandledException(WorkflowApplicationUnhandledExceptionEventArgs e)
        {
            IsRunning = false;
            IsIdle = false;
            IsIdleWfDeniable = false;
            return UnhandledExceptionAction.Abort;
        }
        /// <summary>
        /// Runs on a workflow thread. Records bound to the observable tracking grid are added
        /// through the list view's dispatcher, while the plain console and output lists are added
        /// directly. Afterwards processes matching the application Id are terminated and their
        /// files removed, with errors ignored.
        /// </summary>
        private void WorkflowCompleted(WorkflowApplicationCompletedEventArgs e)
        {
            IsRunning = false;
            IsIdle = false;
            IsIdleWfDeniable = false;
            try
            {
                var sw = e.GetInstanceExtensions<StringWriter>().First();
                // TrimEnd drops trailing newlines written by the console output.
                TrackingRecordModel TRM = new TrackingRecordModel() { Sender = "Workflow Console", Data = sw.ToString().TrimEnd(), TimeStamp = DateTime.Now };
                Dispatcher.FromThread(Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread).Invoke(new MethodInvoker(() =>
                {
                    TrackingGridViewSource.Add(TRM);
                }));
                ConsoleGridViewSource.Add(TRM);
                if (TrackingAutoScroll)
                    WpfHelpers.InvokeScrollToLast(Parent.ui_listviewWorkflowTrackingData);
                // Outputs whose value is null are skipped, so an out argument left unset produces
                // no row.
                foreach (var key in e.Outputs.Keys)
                {
                    if (e.Outputs[key] != null)
                    {
                        var output = new TrackingRecordModel() { Sender = key, Data = e.Outputs[key].ToString(), TimeStamp = DateTime.Now };
                        OutputGridViewSource.Add(output);
                        Dispatcher.FromThread(Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread).Invoke(new MethodInvoker(() =>
                        {
                            TrackingGridViewSource.Add(output);
                        }));
                        if (TrackingAutoScroll)
                            WpfHelpers.InvokeScrollToLast(Parent.ui_listviewWorkflowTrackingData);
                    }
                }
                OnPropertyChanged("ConsoleGridViewSource");
                OnPropertyChanged("OutputGridViewSource");

                string wfguid = _workflowApplication.Id.ToString();
                try
                {
                    KillProcessByWfguid(wfguid);
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }

        /// <summary>
        /// A WMI query selects Win32_Process entries whose name contains the workflow id, and each
        /// one is terminated; the finally block removes the related files whether or not the query
        /// succeeded.
        /// </summary>
        private static void KillProcessByWfguid(string wfguid)
        {
            try
            {
                System.Management.ManagementObjectSearcher mos = new System.Management.ManagementObjectSearcher(String.Format("SELECT * FROM Win32_Process WHERE Name LIKE '%{0}%'", wfguid));

                foreach (System.Management.ManagementObject mo in mos.Get())
                {
                    mo.InvokeMethod("Terminate", null);
                }
                mos.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cleanFolder(wfguid);
            }
        }

        /// <summary>
        /// Both placeholders are {0}, so the search pattern is WF&lt;id&gt;_Activity&lt;id&gt; with
        /// the id twice, for example id abc gives WFabc_Activityabc. The folder under the roaming
        /// application data is created first so GetFiles has a directory to read.
        /// </summary>
        private static void cleanFolder(string wfguid)
        {
            string activityName = "Activity{0}";
            var fileName = string.Format("WF{0}_" + activityName, wfguid, "*");
            string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            try
            {
                if (!System.IO.Directory.Exists(Path.Combine(dataFolder, "powershellprocs\\")))
                {
                    System.IO.Directory.CreateDirectory(Path.Combine(dataFolder, "powershellprocs\\"));
                }

                var wfFiles = System.IO.Directory.GetFiles(Path.Combine(dataFolder, "powershellprocs\\"), fileName);

                foreach (string wfFile in wfFiles)
                {
                    System.IO.File.Delete(wfFile);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Terminates the run's processes first, then clears the run flags and aborts any snippet
        /// applications. The abort reason and the console text are written to the tracking grid on
        /// the UI thread, and all activity designers are reset to black 12-point text.
        /// </summary>
        private void WorkflowAborted(WorkflowApplicationAbortedEventArgs e)
        {
            KillProcessByWfguid(_workflowApplication.Id.ToString());

            IsRunning = false;
            IsIdle = false;
            IsIdleWfDeniable = false;

            try
            {
                if (SnippetWorkflowApplications.Any())
                {
                    CustomTrackingParticipant _trackingParticipant = e.GetInstanceExtensions<CustomTrackingParticipant>().First();
                    _trackingParticipant.IsFromSnippet = false;
                    _trackingParticipant.SnippetName = null;
                    // A reversed copy makes the most recently started snippet abort first, working
                    // back up to the earliest.
                    List<WorkflowApplication> tmp = SnippetWorkflowApplications.ToList();
                    tmp.Reverse();
                    tmp.ForEach(x => x.Abort());
                }
                // Without a console writer nothing is logged, but the flags and snippet aborts
                // above have already been handled.
                var sws = e.GetInstanceExtensions<StringWriter>();
                if (sws.Any())
                {
                    var writer = sws.First();
                    Dispatcher.FromThread(Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread).Invoke(new MethodInvoker(() =>
                    {
                        TrackingGridViewSource.Add(new TrackingRecordModel() { Sender = "WorkflowAborted", Data = "Reason: " + e.Reason.Message, TimeStamp = DateTime.Now });
                        TrackingGridViewSource.Add(new TrackingRecordModel() { Sender = "WorkflowAborted", Data = writer.ToString(), TimeStamp = DateTime.Now });
                    }));

                    OnPropertyChanged("TrackingGridViewSource");
                    if (TrackingAutoScroll)
                        WpfHelpers.InvokeScrollToLast(Parent.ui_listviewWorkflowTrackingData);

                    Dispatcher.FromThread(Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread).Invoke(new MethodInvoker(() =>
                    {
                        WpfHelpers.GetChildrenOfType<ActivityDesigner>(Designer.View).ForEach(a =>
                        {
                            a.Foreground = new SolidColorBrush(Colors.Black);
                            a.FontSize = 12;
                        });
                    }));
                    ConsoleGridViewSource.Add(new TrackingRecordModel() { Sender = "WorkflowAborted", Data = writer.ToString(), TimeStamp = DateTime.Now });
                    OnPropertyChanged("ConsoleGridViewSource");
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler to a local before the null check, so an unsubscribe on another thread
        /// between check and call cannot cause a null invocation.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Prepares the designer for a screenshot and an automatic check-in. It makes the model
        /// root the root designer, expands everything, waits a second, scrolls each ScrollViewer
        /// down in steps so content is realized, and focuses the root. Finally it subscribes to the
        /// root implementation's property changes and arms waitingForCheckin; errors are swallowed.
        /// </summary>
        internal async Task FocusAndExpandRootForScreenshot()
        {
            try
            {
                var menuservice = Designer.Context.Services.GetService<DesignerView>();

                ModelService wfDesignerMs = Designer.Context.Services.GetService<ModelService>();
                var rootWfNodeModelItem = wfDesignerMs.Root;
                Designer.Context.Services.GetService<DesignerView>().MakeRootDesigner(rootWfNodeModelItem);

                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    ((System.Windows.Input.RoutedCommand)DesignerView.ExpandAllCommand).Execute(null, menuservice);
                }));

                await Task.Delay(1000);

                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(async () =>
                {
                    var scrollViewers = WpfHelpers.GetChildrenOfType<System.Windows.Controls.ScrollViewer>(Designer.View);
                    foreach (var x in scrollViewers)
                    {
                        double scrollableHeight = 0;
                        int count = 0;
                        while (scrollableHeight < x.ScrollableHeight)
                        {
                            // Steps of 150 capped at the maximum: a ScrollableHeight of 400
                            // scrolls to 150, 300 and then 400, pausing 100 ms after each step.
                            scrollableHeight += 150;
                            scrollableHeight = scrollableHeight > x.ScrollableHeight ? x.ScrollableHeight : scrollableHeight;
                            x.ScrollToVerticalOffset(scrollableHeight);
                            await Task.Delay(100);
                        }
                        // Waits at most ten times 100 ms for a viewer that is not yet loaded.
                        while (x.IsLoaded == false && count < 10)
                        {
                            count++;
                            await Task.Delay(100);
                        }
                    }

                    ModelItem rootModelItem = rootWfNodeModelItem;
                    if (rootModelItem != null)
                    {
                        rootModelItem.Focus();
                    }
                    else
                    {
                        Designer.Context.Items.SetValue(new Selection());
                    }

                }));
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Throws if the root has no Implementation property; the outer catch then
                    // swallows it and check-in is never armed.
                    var modelItem = Designer.Context.Services.GetService<ModelService>().Root.Properties["Implementation"].Value;
                    modelItem.PropertyChanged += root_PropertyChanged;
                    Selection.Union(Designer.Context, modelItem);
                    // Set between the two Union calls, so only property changes raised after this
                    // point start CheckIn.
                    waitingForCheckin = true;
                    Selection.Union(Designer.Context, modelItem);
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clearing the flag before awaiting CheckIn means a burst of property changes starts only
        /// one check-in.
        /// </summary>
        private async void root_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (waitingForCheckin)
            {
                waitingForCheckin = false;
                await CheckIn();
            }
        }
    }
}
