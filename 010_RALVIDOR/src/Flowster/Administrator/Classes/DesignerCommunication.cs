/*
 * Launches a separate Designer.exe for one workflow timestamp and swaps the workflow with it over
 * a named pipe. StartDesigner optionally registers a checkout flag, then hands its arguments to a
 * new STA thread. That thread starts the process with switch/value arguments and serves a
 * single-instance pipe whose name holds the timestamp ID and a fresh GUID. It writes a
 * BinaryFormatter-serialized WorkflowDetails and, in checkout mode, blocks for the edited copy,
 * stores it through ServiceInterface and raises workflowReceived. A SerializationException on that
 * read counts as closing without saving: the flag is released and the workflow tree refreshed.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Pages;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.Communication;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// Single instance reached through Instance(); the protected constructor keeps other code from
    /// creating more, while the static members also serve callers that have no instance.
    /// </summary>
    public class DesignerCommunication
    {
        #region [   VARIABLES   ]

        /// <summary>
        /// Written by each designer thread when it starts and read when it finishes, as the old
        /// timestamp ID in the check-in event and as the tree item to reselect.
        /// </summary>
        private static int selectedWorkflowId = 0;
        /// <summary>
        /// Processes started by StartDesignerThread, removed again after a save or a close without
        /// saving; stays null until Instance() first runs the constructor.
        /// </summary>
        private static List<Process> designers;
        private static DesignerCommunication _instance;

        #endregion [   VARIABLES   ]

        #region [   PROPERTIES   ]



        #endregion [   PROPERTIES   ]

        #region [   EVENTS   ]

        /// <summary>
        /// Raised from the designer thread after a checked-out workflow has been saved, so handlers
        /// run off the UI thread.
        /// </summary>
        public event EventHandler<workflowReceivedEventArg> workflowReceived;

        #endregion [   EVENTS   ]

        #region [   CONSTRUCTORS   ]

        /// <summary>
        /// Replaces the static process list, so the list is created when Instance() first builds
        /// the object.
        /// </summary>
        protected DesignerCommunication()
        {
            designers = new List<Process>();
        }

        #endregion [   CONSTRUCTORS   ]

        #region [   METHODS   ]

        /// <summary>
        /// Lazily creates the object on first call and returns the same one afterwards;
        /// designers_Openned reports false until this has run once.
        /// </summary>
        public static DesignerCommunication Instance()
        {
            if (_instance == null)
            {
                _instance = new DesignerCommunication();
            }
            return _instance;
        }

        /// <summary>
        /// Returns at once; the launch, the pipe exchange and the save all happen on the thread
        /// started here.
        /// </summary>
        public void StartDesigner(int timestampID, CommandLineArguments type, bool isNewWorkflow, bool isSnippet)
        {
            // Only CheckOut registers a checkout flag with the service and keeps its ID; every
            // other type passes -1 on as the checkout ID.
            int FlagID = type == CommandLineArguments.CheckOut ? ServiceInterface.AddCheckoutFlag(timestampID) : -1;

            var mainView = App.mainView;

            var editorPage = mainView.workflowsPage;

            // Boxed in a fixed order; StartDesignerThread unpacks by index 0 to 4, so both sides
            // must keep the same order and types.
            object[] s = new object[]
            {
                timestampID,
                type,
                isNewWorkflow,
                FlagID,
                isSnippet
            };

            Thread designerThread = new Thread(() => StartDesignerThread(s));
            // The apartment state has to be set before Start, otherwise it no longer applies to
            // the running thread.
            designerThread.SetApartmentState(ApartmentState.STA);
            designerThread.Start();
        }

        /// <summary>
        /// Runs on its own thread and blocks on the pipe connection and, in checkout mode, on the
        /// reply until the designer saves or exits.
        /// </summary>
        private void StartDesignerThread(object[] s)
        {
            var timestampID = (int)s[0];

            selectedWorkflowId = timestampID;

            var type = (CommandLineArguments)s[1];
            var isNewWorkflow = (bool)s[2];
            var checkoutID = (int)s[3];

            bool isSnippet = (bool)s[4];

            // One GUID per launch goes both into the command line and into ExecutionGUID, so the
            // designer can build the same pipe name used below.
            var uniquid = Guid.NewGuid().ToString();

            // Designer.exe is looked up beside the running assembly; unescaping turns encoded
            // characters such as %20 in the code base URI back into a file path.
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string localpath = Uri.UnescapeDataString(uri.Path);
            string designerpath = System.IO.Path.Combine(Path.GetDirectoryName(localpath), "Designer.exe");

            // With a debugger attached, the path comes instead from the INSTALLPATH setting plus
            // the Administrator folder.
            if(Debugger.IsAttached)
            {
                designerpath = Path.Combine(ServiceInterface.GetSettingValue(AdministrationService.SETTING.INSTALLPATH), "Administrator", "Designer.exe");
            }

            // Only the names are handed to the designer; the roles are also sorted alphabetically.
            var designerParameterGroups = ServiceInterface.GetParameterGroups(timestampID).Select(x => x.Name).ToList();

            var designerSnippets = ServiceInterface.GetWorkflowSnippets();

            var designerRoles = ServiceInterface.GetRoles().Select(x => x.Name).OrderBy(x => x).ToList();

            string localSysGuid = ServiceInterface.GetEngineGuid();
            string controllerAddressFromEngineConfig = ServiceInterface.GetControllerBaseAddress();

            // The arguments are switch/value pairs joined by single spaces with no quoting, so
            // each value must be a single space-free token or later pairs shift out of place.
            Process process = Process.Start(new ProcessStartInfo
            (
                designerpath,
                CommandLineArguments.CheckoutMode.ToString() + " " +
                type + " " +
                CommandLineArguments.WorkflowTimestampID.ToString() + " " +
                timestampID.ToString() + " " +
                CommandLineArguments.IsNewWorkflow + " " +
                isNewWorkflow.ToString() + " " +
                CommandLineArguments.Guid.ToString() + " " +
                uniquid.ToString() + " " +
                CommandLineArguments.CheckoutID.ToString() + " " +
                checkoutID.ToString() + " " +
                "TenantID " + GlobalData.Instance.tenantId + " " +
                "AccentName " + GlobalData.Instance.AccentName + " " +
                "EngineGuid " + localSysGuid + " " +
                "ControllerAddressFromEngineConfig " + controllerAddressFromEngineConfig
            ));
            // Tracked so designers_Openned and designers_Close can see this process.
            designers.Add(process);

            try
            {
                // The new PipeSecurity starts empty; its only rule gives the current Windows user
                // full control, and the designer started above runs under that same user.
                PipeSecurity pipeSecurity = new PipeSecurity();
                using (WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent())
                {
                    pipeSecurity.AddAccessRule(new PipeAccessRule(currentIdentity.User, PipeAccessRights.FullControl, AccessControlType.Allow));
                }
                // At most one server instance, byte mode and synchronous I/O; buffer sizes of 0
                // leave the choice to the system.
                NamedPipeServerStream pipeStream = new NamedPipeServerStream("CheckoutWorkflowID_" + timestampID + "_" + uniquid.ToString(), PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.None, 0, 0, pipeSecurity);
                // Blocks this thread until the designer connects; if it never does, the thread
                // waits indefinitely.
                pipeStream.WaitForConnection();

                // Prepare data to be sent
                BinaryWriter br = new BinaryWriter(pipeStream);
                // The same formatter serializes the outgoing details and deserializes the reply,
                // so both sides must share the WorkflowDetails type.
                BinaryFormatter bf = new BinaryFormatter();

                var timestamp = ServiceInterface.GetWorkflowTimestamp(timestampID);

                var finalSource = "";
                // In test mode the designer receives the test-mode source instead of the normal
                // source.
                if (timestamp.IsTestModeEnabled)
                {
                    finalSource = timestamp.SourceTestMode.ToString();
                }
                else
                {
                    finalSource = timestamp.Source.ToString();
                }

                // Whitespace is kept so the document round-trips unchanged, and with no resolver
                // no external resources are fetched while loading.
                XmlDocument xDoc = new XmlDocument();
                xDoc.PreserveWhitespace = true;
                xDoc.XmlResolver = null;
                xDoc.LoadXml(finalSource);
                // When an EncryptedData element is present, the document is decrypted in place
                // with a key obtained from msb, so the designer gets plain XML in Source.
                if (xDoc.GetElementsByTagName("EncryptedData")[0] != null && xDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    Decrypt.RijndaelSymetricKeyDecrypt(xDoc, ServiceInterface.GetString(GlobalData.Instance.msb));
                }
                timestamp.Source = XElement.Load(new XmlNodeReader(xDoc));

                // Version comes from the timestamp's parent, DisplayName from the parent's parent
                // and CategoryName from one level further up.
                WorkflowDetails details = new WorkflowDetails
                {
                    ID = timestamp.ID_Timestamp,
                    Filename = timestamp.Filename,
                    Source = timestamp.Source.ToString(),
                    Version = timestamp.Parent.VersionName,
                    CategoryName = timestamp.Parent.Parent.Parent.Name,
                    DisplayName = timestamp.Parent.Parent.DisplayName,
                    TimeStamp = timestamp.Timestamp.ToString(),
                    LinuxExecutionGroups = ServiceInterface.GetLinuxRuntimeGroups().Values.ToList(),
                    WindowsExecutionGroups = ServiceInterface.GetWindowsRuntimeGroups().Values.ToList(),
                    LanguageType = ServiceInterface.GetLanguageType(),
                    ParameterGroups = designerParameterGroups,
                    IsTestModeEnabled = timestamp.IsTestModeEnabled,
                    Roles = designerRoles,
                    CentralStoragePath = ServiceInterface.GetSettingValue(AdministrationService.SETTING.CentralShare),
                    ExecutionGUID = uniquid,
                    WfSnippets = designerSnippets,
                };

                // Written straight to the pipe; the designer's reply reads from the same stream.
                bf.Serialize(br.BaseStream, details);

                // Only checkout mode waits for a reply; other modes close the pipe right after
                // sending.
                if (type.Equals(CommandLineArguments.CheckOut))
                {
                    // Receive the edited workflow

                    BinaryReader bR = new BinaryReader(pipeStream);
                    // Blocks until the designer writes back; if it exits without writing, this
                    // throws SerializationException and the matching catch below runs.
                    details = (WorkflowDetails)bf.Deserialize(bR.BaseStream);
                    XmlDocument xml3Doc = new XmlDocument();
                    xDoc.PreserveWhitespace = true;
                    // The returned source is loaded into the same document used for sending and,
                    // when it holds an Activity element, encrypted in place, so the stored Source
                    // is the encrypted form.
                    xDoc.LoadXml(details.Source.ToString());
                    if (xDoc.GetElementsByTagName("Activity")[0] != null && xDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
                    {
                        Encrypt.RijndaelSymetricKeyEncrypt(xDoc, ServiceInterface.GetString(GlobalData.Instance.msb));
                    }
                    timestamp.Source = XElement.Load(new XmlNodeReader(xDoc));

                    try
                    {
                        // Built from the plain returned source; if this fails the error is logged
                        // and the save goes on without a new CleanedSource.
                        timestamp.CleanedSource = ServiceInterface.GetAndEncryptCleanedSource(details.Source.ToString());
                    }
                    catch(Exception e)
                    {
                        Logging.LogException(e, "CleanSource Check in error");
                        //  continue saving AS-IS
                    }

                    // Check-in time is local time.
                    timestamp.Timestamp = DateTime.Now;
                    timestamp.Screenshot = details.WfScreenshot;
                    
                    // The flag is released before saving; if a later save call throws, only the
                    // generic catch logs it.
                    ServiceInterface.RemoveCheckoutFlag(checkoutID);

                    // A new workflow's timestamp row already exists, so it is edited in place; the
                    // event carries -1 as the old ID.
                    if (isNewWorkflow)
                    {
                        ServiceInterface.EditWorkflowTimestamp(timestamp);
                        ServiceInterface.InsertParameters(timestamp);

                        if (timestamp.IsSnippet)
                        {
                            ServiceInterface.ChangeDefaultWorkflowTimestamp(timestamp, true);
                        }
                        OnWorkflowReceived(new workflowReceivedEventArg(timestamp.ID_Timestamp, isNewWorkflow, false, -1, true));
                    }
                    else
                    {
                        // An existing workflow is checked in as a new timestamp whose returned ID
                        // replaces ID_Timestamp, so the snippet update, custom GUI rebuild and
                        // event all target the new row.
                        var newTimestamp = ServiceInterface.CheckinWorkflow(timestamp, false);
                        timestamp.ID_Timestamp = newTimestamp;

                        if(timestamp.IsSnippet)
                        {
                            ServiceInterface.ChangeDefaultWorkflowTimestamp(timestamp, true);
                        }

                        string customGUI = ServiceInterface.RebuildCustomGUIAfterCheckIn(timestamp);

                        ServiceInterface.SaveParametersCustomGUI(timestamp.ID_Timestamp, -1, customGUI, "");


                        OnWorkflowReceived(new workflowReceivedEventArg(newTimestamp, isNewWorkflow, false, selectedWorkflowId, true));
                    }

                    // After a save the process is no longer tracked even if it keeps running.
                    designers.Remove(process);

                    pipeStream.Close();
                }
                else
                    pipeStream.Close();
            }
            catch (SerializationException)
            {
                // The designer was closed by 'X' and not by 'Save'
                designers.Remove(process);

                // Closing without saving still releases the checkout flag.
                ServiceInterface.RemoveCheckoutFlag(checkoutID);

                // Nothing was saved, so the timestamp row made for a new workflow is deleted.
                if (isNewWorkflow)
                {
                    ServiceInterface.DeleteWorkflowTimestamp(timestampID);
                }

                var editorPage = App.mainView.workflowsPage;

                //Find you Checked out workflow and refresh
                if (editorPage.Dispatcher.CheckAccess())
                {
                    // If the workflow is found in the tree, its checkout marker and users are
                    // cleared and the view refreshed; otherwise the whole tree is reloaded.
                    var checkedOutWorkflow = WorkflowHelper.FindWorkflow(timestampID, editorPage.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    if (checkedOutWorkflow != null)
                    {
                        checkedOutWorkflow.CheckoutString = "";
                        checkedOutWorkflow.Base.CheckoutUsers.Clear();
                        editorPage.W_treeWorkflows.Items.Refresh();
                    }
                    else
                    {
                        editorPage.InitializeWorkflows();
                    }
                }
                else
                {
                    // Without a running application there is no tree to update, so the thread just
                    // ends.
                    if (System.Windows.Application.Current == null) // Because the main window can be closed meantime 
                    {
                        return;
                    }
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        var checkedOutWorkflow = WorkflowHelper.FindWorkflow(timestampID, editorPage.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                        if (checkedOutWorkflow != null)
                        {
                            checkedOutWorkflow.CheckoutString = "";
                            checkedOutWorkflow.Base.CheckoutUsers.Clear();
                            editorPage.W_treeWorkflows.Items.Refresh();
                            // Only the queued path also reselects the workflow stored in
                            // selectedWorkflowId.
                            editorPage.SelectLastWorkflow(selectedWorkflowId);
                        }
                        else
                        {
                            editorPage.InitializeWorkflows();
                        }

                    }));
                }
            }
            catch (Exception ex)
            {
                // Any other failure is only logged; the process stays in the list and the checkout
                // flag stays set.
                Logging.LogException(ex, "DesignerCommunication.StartDesignerThread()");
            }
        }

        /// <summary>
        /// Raises workflowReceived only when at least one handler is attached.
        /// </summary>
        public virtual void OnWorkflowReceived(workflowReceivedEventArg e)
        {
            if (workflowReceived != null)
                workflowReceived(this, e);
        }

        /// <summary>
        /// True while at least one tracked process has not exited; exited processes still in the
        /// list do not count.
        /// </summary>
        public static bool designers_Openned()
        {
            if (designers == null)
                return false;

            return designers.Count(process => process.HasExited == false) > 0;
        }

        /// <summary>
        /// Kills every tracked process without clearing the list; each failing Kill is swallowed so
        /// the rest are still attempted.
        /// </summary>
        internal static void designers_Close()
        {
            if (designers == null)
                return;

            foreach (Process process in designers)
            {
                try
                {
                    process.Kill();
                }
                catch { }
            }
        }

        #endregion [   METHODS   ]
    }

    /// <summary>
    /// Carries the stored timestamp ID, the ID it replaced and flags for how the receiver should
    /// refresh.
    /// </summary>
    public class workflowReceivedEventArg : EventArgs
    {
        #region [   PROPERTIES   ]

        public int ID_WorkfowTimestamp { get; private set; }

        /// <summary>
        /// The only property with a public setter; -1 unless a previous timestamp was given.
        /// </summary>
        public int ID_OldWorkflowTimestamp { get; set; }

        public bool IsNewWorkflow { get; private set; }

        public bool DisableInit { get; private set; }

        public bool SelectFirst { get; private set; }

        #endregion [   PROPERTIES   ]

        #region [   CONSTRUCTORS   ]

        private workflowReceivedEventArg()
        { }

        /// <summary>
        /// The check-in path always passes false for disableInit and true for SelectFirst, and
        /// passes -1 as the old ID for new workflows.
        /// </summary>
        public workflowReceivedEventArg(int id_timestmap, bool isNewWorkflow, bool disableInit, int old_TimestampId = -1, bool SelectFirst = true)
        {
            this.ID_WorkfowTimestamp = id_timestmap;
            this.DisableInit = disableInit;
            this.IsNewWorkflow = isNewWorkflow;
            ID_OldWorkflowTimestamp = old_TimestampId;
            this.SelectFirst = SelectFirst;
        }

        #endregion [   CONSTRUCTORS   ]
    }
}
