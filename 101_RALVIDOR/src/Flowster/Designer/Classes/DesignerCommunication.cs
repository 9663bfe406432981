/*
 * Handles the designer's round trip with the workflow management services. CheckoutWorkflow loads
 * a timestamp's source, decrypts it when it holds an EncryptedData element, gathers parameter
 * groups, roles and settings into a WorkflowDetails and opens it in the main window.
 * CheckinWorkflow encrypts the edited source and stores it either in place or as a new timestamp,
 * then FinishCheckin updates the toolbox tree, profile, approval mappings and global variables.
 * Services and the WorkflowsToolbox are static and shared by every instance. On a
 * SerializationException both paths roll back the checkout and reset the tree node's checkout
 * marker.
 */
using RALVIDOR.Flowster.Common.Communication;
using RALVIDOR.Flowster.Designer.CustomControls;
using RALVIDOR.Flowster.Designer.Dialogs;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class DesignerCommunication
    {
        /// <summary>
        /// Created once per process and shared by all instances, including ones made through the
        /// public constructor.
        /// </summary>
        private static readonly WfManagementService _wfManagementService = new WfManagementService();
        private static readonly SettingsService _settingsService = new SettingsService();
        private static readonly ParametersService _parametersService = new ParametersService();
        private static readonly GlobalVariablesService _globalVariablesService = new GlobalVariablesService();
        /// <summary>
        /// Assigned only by the first Instance call; CheckinWorkflow, FinishCheckin and both
        /// rollback paths read it, so Instance must have run with a toolbox before they do.
        /// </summary>
        private static WorkflowsToolbox _workflowsToolbox;

        private static DesignerCommunication _instance;
        public DesignerCommunication() { }
        /// <summary>
        /// The first call creates the instance and stores the toolbox; every later call returns
        /// that same instance and ignores its argument.
        /// </summary>
        public static DesignerCommunication Instance(WorkflowsToolbox workflowsToolbox)
        {

            if (_instance == null)
            {
                _instance = new DesignerCommunication();
                _workflowsToolbox = workflowsToolbox;
            }
            return _instance;
        }
        /// <summary>
        /// Returns true once the details reach the main window. The service calls before the try
        /// block are not caught here, so their exceptions reach the caller.
        /// </summary>
        public async Task<bool> CheckoutWorkflow(WorkflowTimestampDto workflowTimestamp, CommandLineArguments type, bool isNewWorkflow, bool isSnippet)
        {
            // When the passed source is blank, the full timestamp is fetched by id and replaces
            // the argument for the rest of the method.
            if (string.IsNullOrWhiteSpace(workflowTimestamp.Source))
                workflowTimestamp = await _wfManagementService.GetWorkflowTimestamp(workflowTimestamp.Id);

            // Only CheckOut mode sets a server-side flag. Other modes keep -1, which is passed on
            // to OpenCheckedOutTask and, on rollback, to RemoveCheckoutFlag.
            int checkoutID = (type == CommandLineArguments.CheckOut ? await _wfManagementService.AddCheckoutFlag(workflowTimestamp.Id) : -1);
            // A new GUID per call becomes the ExecutionGUID of the opened details.
            string guid = Guid.NewGuid().ToString();

            List<WorkflowParameterGroupDto> resultGroups = await _parametersService.GetParameterGroups(workflowTimestamp.Id);
            List<string> paramGroups = resultGroups.Select(x => x.Name).ToList();

            List<ApprovalRoleDto> result = await _wfManagementService.GetApprovalRoles();
            List<string> allRoles = result.Select(x => x.Name).OrderBy(x => x).ToList();
            // The App-wide lists are replaced and the refresh notification raised before the
            // source is parsed, so they are updated even if opening fails later.
            App.ParamGroups = paramGroups;
            App.Roles = allRoles;
            App.RefreshParamGroupsAndRolesFinished(null);

            int error = 0;
            try
            {
                string srcToParse = "";

                // Test mode opens SourceTestMode rather than the live Source.
                if (workflowTimestamp.IsTestModeEnabled)
                {
                    srcToParse = workflowTimestamp.SourceTestMode.ToString();
                }
                else
                {
                    srcToParse = workflowTimestamp.Source;
                }

                XmlDocument srcDoc = new XmlDocument();
                // PreserveWhitespace keeps the document's whitespace text nodes through decryption
                // and re-serialization.
                srcDoc.PreserveWhitespace = true;
                srcDoc.LoadXml(srcToParse);

                // Only sources containing an EncryptedData element are decrypted, using a key
                // string taken from Globals; plain sources pass through unchanged.
                if (srcDoc.GetElementsByTagName("EncryptedData")[0] != null && srcDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    Globals.RijndaelSymetricKeyDecrypt(srcDoc, Globals.GetString(Globals.msb));
                }

                // The document is rebuilt as an XElement and its text overwrites Source, so the
                // details below carry the decrypted form.
                workflowTimestamp.Source = XElement.Load(new XmlNodeReader(srcDoc)).ToString();

                // Parent is the version, Parent.Parent the display name and Parent.Parent.Parent
                // the category. Two more service calls run while the object is built, and their
                // failures land in the catch blocks below.
                WorkflowDetails details = new WorkflowDetails()
                {
                    ID = workflowTimestamp.Id,
                    Filename = workflowTimestamp.Filename,
                    Source = workflowTimestamp.Source.ToString(),
                    Version = workflowTimestamp.Parent.VersionName,
                    CategoryName = workflowTimestamp.Parent.Parent.Parent.Name,
                    DisplayName = workflowTimestamp.Parent.Parent.DisplayName,
                    TimeStamp = workflowTimestamp.Timestamp.ToString(),
                    WindowsExecutionGroups = (await _wfManagementService.GetWindowsRuntimeGroups()).Values.ToList(),
                    LanguageType = await Models.LMC.GetLanguageType(),
                    IsTestModeEnabled = workflowTimestamp.IsTestModeEnabled,
                    CentralStoragePath = await _settingsService.GetSettingValue(SettingEnum.CentralShare),
                    ExecutionGUID = guid,
                    Roles = allRoles,
                    ParameterGroups = paramGroups
                };

                await WorkflowsToolbox.mainWin.OpenCheckedOutTask(details, isNewWorkflow, type, checkoutID);
                return true;
            }
            catch (SerializationException exSerialization)
            {
                error = 1;
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            if (error == 1)
            {
                // Rollback removes the checkout flag and, for a new workflow, deletes its
                // timestamp.
                await _wfManagementService.RemoveCheckoutFlag(checkoutID);
                if(isNewWorkflow){
                    await _wfManagementService.DeleteWorkflowTimestamp(workflowTimestamp.Id);
                }

                var page = _workflowsToolbox;
                // if we are in the main thread
                if (page.Dispatcher.CheckAccess())
                {
                    // If the node is still in the tree, its checkout marker and users are cleared
                    // and the view refreshed; if not, the whole tree is reloaded.
                    var currentWf = WorkflowHelper.FindWorkflow(workflowTimestamp.Id, page.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    if (currentWf != null)
                    {
                        //When new wf is made from Action for the first time and when this is the message that's sent we don't want to create new wf 
                        //since it was already created when the wf was created for the first time from action. 
                        currentWf.CheckoutString = "";
                        currentWf.Base.CheckoutUsers.Clear();
                        page.W_treeWorkflows.Items.Refresh();
                    }
                    else
                    {
                        await page.InitializeWorkflows();
                    }
                }
                else
                {
                    // if we are not in the main thread
                    if (Application.Current == null)
                        return false;
                    // The lambda is async, so the awaited dispatcher operation completes at the
                    // lambda's first await and not when InitializeWorkflows finishes. Unlike the
                    // UI-thread branch, this one also reselects the workflow.
                    await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(async () =>
                    {
                        var currentWf = WorkflowHelper.FindWorkflow(workflowTimestamp.Id, page.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                        if (currentWf != null)
                        {
                            //When new wf is made from Action for the first time and when this is the message that's sent we don't want to create new wf 
                            //since it was already created when the wf was created for the first time from action. 
                            currentWf.CheckoutString = "";
                            currentWf.Base.CheckoutUsers.Clear();
                            page.W_treeWorkflows.Items.Refresh();
                            page.SelectLastWorkflow(workflowTimestamp.Id);
                        }
                        else
                        {
                            await page.InitializeWorkflows();
                        }
                    }));
                }
            }

            return false;
        }
        /// <summary>
        /// Only the CheckOut (write) mode saves anything; other modes return true with nothing
        /// written. A new workflow overwrites its existing timestamp in place, while an existing
        /// one is saved as a new timestamp under the version picked in the dialog.
        /// </summary>
        public async Task<bool> CheckinWorkflow(WorkflowRuntime workflowRuntime, WorkflowDetails details)
        {
            int error = 0;

            try
            {
                // The runtime stores the mode as a string, so it is compared with the enum's name.
                if (workflowRuntime.CheckoutMode == CommandLineArguments.CheckOut.ToString())
                {
                    // The stored timestamp is refetched and then updated field by field from the
                    // edited details.
                    WorkflowTimestampDto timestamp = await _wfManagementService.GetWorkflowTimestamp(workflowRuntime.WorkflowTimestampID);

                    XmlDocument srcDoc = new XmlDocument();
                    srcDoc.PreserveWhitespace = true;
                    srcDoc.LoadXml(details.Source);

                    // Only sources with an Activity element are encrypted, with the same Globals
                    // key string used for decryption at checkout.
                    if (srcDoc.GetElementsByTagName("Activity")[0] != null && srcDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
                    {
                        Globals.RijndaelSymetricKeyEncrypt(srcDoc, Globals.GetString(Globals.msb));
                    }
                    timestamp.Source = XElement.Load(new XmlNodeReader(srcDoc)).ToString();


                    try
                    {
                        // CleanedSource is built from the unencrypted details.Source. A failure
                        // here is reported but does not stop the checkin.
                        timestamp.CleanedSource = GetAndEncryptCleanedSource(details.Source);
                    }
                    catch (Exception ex)
                    {
                        App.ErrorHasOccurred(ex);
                    }


                    // Local time, not UTC.
                    timestamp.Timestamp = DateTime.Now;

                    timestamp.Screenshot = details.WfScreenshot;

                    // Remove checkout flag
                    await _wfManagementService.RemoveCheckoutFlag(workflowRuntime.CheckoutId);

                    //If the wf is simple, just add new timestamp
                    if (workflowRuntime.IsNewWorkflow)
                    {
                        // The new workflow's timestamp already exists, the same one a failed
                        // checkout would delete, so it is overwritten in place and its parameters
                        // inserted.
                        await _wfManagementService.EditWorkflowTimestamp(timestamp);

                        await _parametersService.InsertParameters(timestamp);

                        // A snippet is made active and App's snippet list reloaded.
                        if (timestamp.IsSnippet)
                        {
                            await _wfManagementService.MakeTimestampActive(timestamp.Id);
                            await App.RefreshWorkflowSnippets();
                        }

                        // isNewWorkflow is true here, so FinishCheckin creates the tree node
                        // instead of adding a version entry.
                        await FinishCheckin(timestamp.Id, workflowRuntime.IsNewWorkflow, false);

                        await _globalVariablesService.AssignTimestampSourceVariables(timestamp.Id);

                    }
                    else
                    {//If the workflow we are editing is not action (saving as new workflow)

                        // Versions of this display name, deduplicated by VersionName, fill the
                        // save-as dialog's version list.
                        List<WorkflowVersionDto> wfVersionsUnique = (await _wfManagementService.GetVersionsForDisplayName(timestamp.Parent.Parent.Parent.Name, timestamp.Parent.Parent.DisplayName))
                            .DistinctBy(x => x.VersionName).Select(x => new WorkflowVersionViewModel(x)).Select(v => v.Base).ToList();

                        WorkflowDisplayNameViewModel newOrExistingWorkflow = new WorkflowDisplayNameViewModel(timestamp.Parent.Parent);
                        newOrExistingWorkflow.Base.WorkflowVersions = wfVersionsUnique.ToList();

                        dlgVersionSaveAs newVersion = new dlgVersionSaveAs(_wfManagementService, newOrExistingWorkflow.Base, timestamp.Parent.IdWorkflowVersion, ref _workflowsToolbox.W_treeWorkflows);
                        // When the dialog is confirmed with a version the view model does not yet
                        // hold, that version is added and the tree refreshed.
                        if (newVersion.ShowDialog().GetValueOrDefault())
                        {
                            if (newOrExistingWorkflow == null)
                            {
                                _workflowsToolbox.W_treeWorkflows.Items.Refresh();//something went wrong while trying to create the new wf so just refresh the treeview
                            }
                            else
                            {

                                if (!newOrExistingWorkflow.WorkflowVersionsViewModel.Any(x => x.Base.IdWorkflowVersion == ((WorkflowVersionDto)newVersion.cbVersion.SelectedItem).IdWorkflowVersion))
                                {
                                    newOrExistingWorkflow.AddVersion((WorkflowVersionDto)newVersion.cbVersion.SelectedItem);
                                    _workflowsToolbox.W_treeWorkflows.Items.Refresh();
                                }
                            }

                        }

                        // Comment and target version are read from the dialog's controls after it
                        // closes.
                        timestamp.Comment = newVersion.txtComment.Text.ToString();
                        timestamp.Parent = (WorkflowVersionDto)newVersion.cbVersion.SelectedValue;
                        // The service stores a new timestamp and returns its id. That id replaces
                        // timestamp.Id, while the old id is kept so FinishCheckin can clear the
                        // checkout marker on the node that was edited.
                        int workflowTimestampID = await _wfManagementService.CheckinWorkflow(timestamp, false);
                        int oldTimestampId = timestamp.Id;
                        timestamp.Id = workflowTimestampID;

                        if (timestamp.IsSnippet)
                        {
                            await _wfManagementService.MakeTimestampActive(timestamp.Id);
                            await App.RefreshWorkflowSnippets();
                        }

                        await _globalVariablesService.AssignTimestampSourceVariables(timestamp.Id);

                        await FinishCheckin(workflowTimestampID, workflowRuntime.IsNewWorkflow, false, oldTimestampId);
                    }
                }

                return true;
            }
            catch (SerializationException exSerialization)
            {
                error = 1;
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            if (error == 1)
            {
                await _wfManagementService.RemoveCheckoutFlag(workflowRuntime.CheckoutId);
                if (workflowRuntime.IsNewWorkflow)
                {
                    await _wfManagementService.DeleteWorkflowTimestamp(workflowRuntime.WorkflowTimestampID);
                }
                

                var page = _workflowsToolbox;
                // if we are in the main thread
                if (page.Dispatcher.CheckAccess())
                {
                    var currentWf = WorkflowHelper.FindWorkflow(workflowRuntime.WorkflowTimestampID, page.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    if (currentWf != null)
                    {
                        //When new wf is made from Action for the first time and when this is the message that's sent we don't want to create new wf 
                        //since it was already created when the wf was created for the first time from action. 
                        currentWf.CheckoutString = "";
                        currentWf.Base.CheckoutUsers.Clear();
                        page.W_treeWorkflows.Items.Refresh();
                    }
                    else
                    {
                        await page.InitializeWorkflows();
                    }
                }
                else
                {
                    // if we are not in the main thread
                    if (Application.Current == null)
                        return false;
                    // As in CheckoutWorkflow, the awaited operation completes at the lambda's
                    // first await.
                    await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(async () =>
                    {
                        var currentWf = WorkflowHelper.FindWorkflow(workflowRuntime.WorkflowTimestampID, page.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                        if (currentWf != null)
                        {
                            //When new wf is made from Action for the first time and when this is the message that's sent we don't want to create new wf 
                            //since it was already created when the wf was created for the first time from action. 
                            currentWf.CheckoutString = "";
                            currentWf.Base.CheckoutUsers.Clear();
                            page.W_treeWorkflows.Items.Refresh();
                            page.SelectLastWorkflow(workflowRuntime.WorkflowTimestampID);
                        }
                        else
                        {
                            await page.InitializeWorkflows();
                        }
                    }));
                }
            }

            return false;
        }

        /// <summary>
        /// Runs after the source is stored. It repairs and reads the persistable state, then either
        /// adds a timestamp node under an existing version or creates a tree node for a new
        /// workflow. AssignGVsFromDataSourceToTimestamp runs last on both paths.
        /// </summary>
        private async Task FinishCheckin(int timestampId, bool isNewWorkflow, bool disableInit, int oldTimestampId = -1, bool selectFirst = true)
        {
            await _wfManagementService.RepairPersistableWfs(timestampId);

            bool newVal = await _wfManagementService.GetPersistableState(timestampId);

            if (!isNewWorkflow)
            {
                // The timestamp is refetched and PersistableValue set on this copy, which becomes
                // the new tree node.
                WorkflowTimestampDto timestamp = await _wfManagementService.GetWorkflowTimestamp(timestampId);
                timestamp.PersistableValue = newVal;
                //Saving wf as NEW (not creating a version)

                WorkflowVersionViewModel existingVersionModel = WorkflowHelper.FindVersion(timestamp.Parent.IdWorkflowVersion, _workflowsToolbox.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());//getting the existing version

                // If the version is not in the tree, no node is added, but the checkout cleanup,
                // profile and mapping steps still run.
                if (existingVersionModel != null)
                {
                    //hide the existing snippet
                    if (timestamp.IsSnippet)
                    {
                        // For a snippet, each existing timestamp node in the version has IsDefault
                        // cleared, so none of the older ones stays marked default.
                        foreach (var wfTimestamp in existingVersionModel.WorkflowTimestampsViewModel)
                        {
                            wfTimestamp.Base.IsDefault = false;
                        }
                    }

                    existingVersionModel.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(timestamp));
                }

                // -1 is the parameter's default, meaning no earlier timestamp to clean up.
                if (oldTimestampId != -1)
                {
                    //Remove the checkout flag for the old wf
                    WorkflowTimestampViewModel oldTimestampModel = WorkflowHelper.FindWorkflow(oldTimestampId, _workflowsToolbox.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    if (oldTimestampModel != null)
                    {
                        oldTimestampModel.Base.CheckoutUsers.Clear();
                        oldTimestampModel.CheckoutString = string.Empty;
                    }
                }

                _workflowsToolbox.W_treeWorkflows.Items.Refresh();

                //Selecting the  new version, if exists
                _workflowsToolbox.SelectLastWorkflow(timestamp.Id);

                //Finding the profile with the same name as the workflow and matching version
                WorkflowProfileDto profile = await _parametersService.GetLastProfileForWorkflow(timestamp.Parent.Parent.DisplayName, timestamp.Parent.VersionName);
                // The latest profile matched by display name and version name is pointed at the
                // new timestamp id before being applied.
                if (profile != null)
                {
                    profile.TimestampId = timestampId;
                    await _parametersService.ApplyProfile(profile);
                }

                //Attach approval mapping from old wf to a new version (if it's an action)
                bool found = false;
                // For actions, the approval mapping of each timestamp under the display name's
                // versions is looked up, and a mapping found is pointed at the new timestamp and
                // saved.
                if (timestamp.Type == "action")
                {
                    foreach (var version in (await _wfManagementService.GetWorkflowDisplayName(timestamp.Parent.Parent.IdWorkflowDisplayName)).WorkflowVersions)
                    {
                        foreach (var wfTstamp in version.WorkflowTimestamps)
                        {
                            ApprovalMappingDto appMapping = await _wfManagementService.GetApprovalMapping(wfTstamp.Id);
                            if (appMapping != null)
                            {
                                appMapping.ActionTimestamp = timestamp;
                                await _wfManagementService.SetApprovalMapping(appMapping);
                                found = true;
                                break;
                            }
                            if (found) break;
                        }
                    }
                }
            }
            else
            {
                //Saving the reference between a new workflow and new variables
                if (timestampId > -1)
                {
                    await _wfManagementService.AssignGVsToTimestamp(timestampId);

                    await WorkflowHelper.CreateTreeViewWorkflow(timestampId, _workflowsToolbox.W_treeWorkflows);

                    if (selectFirst)
                        _workflowsToolbox.SelectWorkflowOrFirst(timestampId, null, _workflowsToolbox.W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                }
            }

            // Runs on both branches for whatever id was passed, including negative ones.
            await _wfManagementService.AssignGVsFromDataSourceToTimestamp(timestampId);
        }

        /// <summary>
        /// The source is run through DoSomething inside an Isolated&lt;WorkflowHelper.Work&gt;, and
        /// the returned SentValue is parsed with whitespace preserved into the result. The using
        /// block disposes the wrapper after parsing. A parse failure throws, and CheckinWorkflow
        /// reports it and goes on.
        /// </summary>
        public static XElement GetAndEncryptCleanedSource(string originalSource)
        {
            using (var work = new Common.ActivityLibrary.Classes.Isolated<WorkflowHelper.Work>())
            {
                WorkflowHelper.OriginalSource result = work.Value.DoSomething(new WorkflowHelper.OriginalSource(){ Value = originalSource});
                string cleanedSource = result.SentValue;

                XmlDocument srcDoc = new XmlDocument { PreserveWhitespace = true };
                srcDoc.LoadXml(cleanedSource);

                return XElement.Load(new XmlNodeReader(srcDoc));
            }
        }

        /// <summary>
        /// Same cleaning as GetAndEncryptCleanedSource, then decrypts an EncryptedData element with
        /// the Globals key string if one is present, and returns the XML as text.
        /// </summary>
        public static string GetAndDecryptCleanedSource(string originalSource)
        {
            using (var work = new Common.ActivityLibrary.Classes.Isolated<WorkflowHelper.Work>())
            {
                WorkflowHelper.OriginalSource result = work.Value.DoSomething(new WorkflowHelper.OriginalSource(){ Value = originalSource});
                string cleanedSource = result.SentValue;
                XmlDocument srcDoc = new XmlDocument();
                srcDoc.PreserveWhitespace = true;
                srcDoc.LoadXml(cleanedSource);

                if (srcDoc.GetElementsByTagName("EncryptedData")[0] != null && srcDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    Globals.RijndaelSymetricKeyDecrypt(srcDoc, Globals.GetString(Globals.msb));
                }


                return XElement.Load(new XmlNodeReader(srcDoc)).ToString();
            }
        }

        /// <summary>
        /// Lets callers outside this class clear a checkout flag through the shared service and
        /// returns its result.
        /// </summary>
        internal async Task<bool> RemoveCheckoutFlag(int checkoutId)
        {
           return await _wfManagementService.RemoveCheckoutFlag(checkoutId);
        }
    }
}
