/*
 * Finds .iso files on each datastore attached to one ESX host and returns them as pairs of
 * labelled strings. Execute resolves the host either directly from a managed-object ID or by an IP
 * lookup, then reads the host's datastore system to list its datastores. For each datastore it
 * starts a SearchDatastoreSubFolders task filtered to "*.iso" and repeatedly requests the task's
 * TaskInfo until it reaches success or error. Every folder result with at least one match adds one
 * inner collection holding "File: name" and "Path: folder". A datastore whose task ends in error
 * adds nothing, and an empty overall result is tracked but not treated as a failure.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List ISO files")]
    [CustomDescription("Lists all the existing ISO files for all the Datastores existing on the specified host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(ListISOFilesFromDatastoreDesigner))]
    public sealed class ListISOFilesFromDatastore : RALVIDORActivityBase
    {
        #region ListISOFilesFromDatastore
        public ListISOFilesFromDatastore()
            : base()
        {
        }
        #endregion

        #region Public properties
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Used for an IP lookup only when HostID is null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Takes priority over HostIP; the value is used directly as the Value of a HostSystem
        /// reference, for example "host-22".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Each inner collection holds exactly two strings, the "File: " entry first and the "Path:
        /// " entry second.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of sub-collections containing all the ISO files")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>> Output { get; set; }
        #endregion

        #region Protected methods
        protected override void Execute(NativeActivityContext context)
        {
            // Disabled activities do nothing and leave Output unset; the flag is compared as a
            // string against "Yes".
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect sic = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>> result = new System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>();
                    ManagedObjectReference searchIndex = new ManagedObjectReference();
                    ManagedObjectReference mor_host = new ManagedObjectReference();

                    searchIndex = sic.sic.searchIndex;

                    // Find the host
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        // The reference is built locally from the ID without a server lookup, so
                        // this branch never yields null and the existence of the host is not
                        // checked here.
                        mor_host.type = "HostSystem";
                        mor_host.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                        {
                            // FindByIp with a null datacenter searches the whole inventory, and
                            // false selects a host search rather than a virtual machine search; it
                            // returns null when no host has that IP, which the check below
                            // handles.
                            mor_host = sic.service.FindByIp(searchIndex, null, Location.Get(context), false);
                        }
                        else
                        {
                            // Neither HostID nor HostIP was supplied.
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                    }

                    // Only the IP lookup path can reach here with null.
                    if (mor_host == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // get the datastore manager for the host
                    ManagedObjectReference storMgr = ((HostConfigManager)VMwareSVC.getObjectProperty(sic, mor_host, "configManager")).datastoreSystem;
                    // Every datastore returned here gets its own browser and its own search task
                    // in the loop below.
                    ManagedObjectReference[] stores = (ManagedObjectReference[])VMwareSVC.getObjectProperty(sic, storMgr, "datastore");
                    foreach (var itStore in stores)
                    {
                        // get the datastore's browser
                        ManagedObjectReference dsBrowser = (ManagedObjectReference)VMwareSVC.getObjectProperty(sic, itStore, "browser");

                        // The flags ask only for file type details; fileOwnerSpecified is set so
                        // the XML serializer actually sends fileOwner = false, and the same
                        // Specified pattern applies to the two search options below.
                        HostDatastoreBrowserSearchSpec searchSpec = new HostDatastoreBrowserSearchSpec();
                        FileQueryFlags fileQueryFlags = new FileQueryFlags();
                        fileQueryFlags.fileOwnerSpecified = true;
                        fileQueryFlags.fileOwner = false;
                        fileQueryFlags.fileSize = false;
                        fileQueryFlags.modification = false;
                        fileQueryFlags.fileType = true;
                        searchSpec.details = fileQueryFlags;
                        // Matching is case-sensitive, so "*.iso" matches "setup.iso" but not
                        // "SETUP.ISO".
                        searchSpec.searchCaseInsensitive = false;
                        searchSpec.searchCaseInsensitiveSpecified = true;
                        searchSpec.sortFoldersFirst = false;
                        searchSpec.sortFoldersFirstSpecified = true;
                        string[] matchpattern = { "*.iso" };
                        searchSpec.matchPattern = matchpattern;

                        string storageName = VMwareSVC.getObjectProperty(sic, itStore, "name") as string;
                        // A path of only "[name]" points at the datastore's root, so the subfolder
                        // search covers the whole datastore, e.g. "[datastore1]".
                        ManagedObjectReference searchTask = sic.service.SearchDatastoreSubFolders_Task(dsBrowser, "[" + storageName + "]", searchSpec);
                        TaskInfo taskInfo = new TaskInfo();
                        // Seeding the state as running makes the loop fetch TaskInfo at least
                        // once; the loop polls with no delay and keeps going while the task is
                        // queued or running.
                        taskInfo.state = TaskInfoState.running;
                        while (taskInfo.state != TaskInfoState.success && taskInfo.state != TaskInfoState.error)
                        {
                            taskInfo = VMwareSVC.getTaskInfo(sic, searchTask);
                        }
                        // A task that ended in error contributes nothing and is not tracked; the
                        // loop moves on to the next datastore.
                        if (taskInfo.state == TaskInfoState.success)
                        {
                            // The task result is an array with one entry per searched folder that
                            // was returned.
                            foreach (HostDatastoreBrowserSearchResults itResult in (HostDatastoreBrowserSearchResults[])taskInfo.result)
                            {
                                if (itResult.file != null && itResult.file.Any())
                                {
                                    // Only the first matching file of each folder is recorded; a
                                    // folder containing a.iso and b.iso yields one pair, "File:
                                    // a.iso" with that folder's path.
                                    string myfileName = itResult.file[0].path;
                                    result.Add(new Collection<string> { "File: " + myfileName, "Path: " + itResult.folderPath });
                                }
                            }
                        }
                    }

                    // Set the result and track output
                    Output.Set(context, result);
                    // Each pair is preceded by a separator line and tracked as Output[i][0] and
                    // Output[i][1].
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Unlike the host listing, finding no ISO files is only reported when
                        // tracking is on and never throws.
                        if (result.Count == 0)
                        {
                            TrackData("", "No ISO files could be found on the datastore", context);
                        }
                        else
                        {
                            for (int i = 0; i < result.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < result[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "]["+j.ToString()+"]", result[i][j].ToString(), context);
                                }
                            }
                        }
                    }

                    // Close the Web Service Connection if it's not persistent.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), sic);
                }
                catch (Exception ex)
                {
                    // The inner exception is appended through its full ToString, including its
                    // type and stack trace.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    // With StopOnError other than Yes the error is only tracked and the workflow
                    // carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
        #endregion
    }
}
