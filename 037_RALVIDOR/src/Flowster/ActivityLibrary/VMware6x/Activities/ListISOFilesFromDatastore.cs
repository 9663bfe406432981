/*
 * Workflow activity that finds ISO files on every datastore of one host. It resolves the host
 * either from a host ID or from an IP lookup, with the ID taking precedence. It gets the host's
 * datastore system and, for each datastore, starts a datastore-browser search of all subfolders
 * for "*.iso". It polls each search task until it succeeds or fails. Each matching folder becomes
 * a two-string entry in Output. Optional tracking and error handling follow the same Enabled,
 * TrackOutputs and StopOnError switches as the other activities.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List ISO files")]
    [CustomDescription("Lists all the existing ISO files for all the Datastores existing on the specified host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers.ListISOFilesFromDatastoreDesigner))]
    public sealed class ListISOFilesFromDatastore : RALVIDORActivityBase
    {

        public ListISOFilesFromDatastore()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of sub-collections containing all the ISO files")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not "Yes", nothing runs and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect currentConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    Collection<Collection<string>> finalOutput = new Collection<Collection<string>>();
                    ManagedObjectReference objref = new ManagedObjectReference();
                    // A non-empty LocationID is used directly as the managed object value with
                    // type "HostSystem". It is not checked against the server at this point, so a
                    // wrong ID only fails at GetView below.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        objref.Type = "HostSystem";
                        objref.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        // The IP lookup is used only when no ID was given; its null result is
                        // handled by the check below.
                        objref = VMwareSVC.findByIp(currentConnection.client, null, Location.Get(context), false);
                    }
                    else
                    {
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    // Only the IP branch can yield null here, because the ID branch always fills a
                    // new reference.
                    if (objref == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    HostSystem hs = (HostSystem)currentConnection.client.GetView(objref, null);

                    HostConfigManager cfgMgr = hs.ConfigManager;
                    // Datastores are reached through the host's configuration manager, so only
                    // datastores attached to this host are searched.
                    HostDatastoreSystem hds = (HostDatastoreSystem)currentConnection.client.GetView(cfgMgr.DatastoreSystem, null);
                    foreach (ManagedObjectReference datastoreObj in hds.Datastore)
                    {
                        Datastore store = (Datastore)currentConnection.client.GetView(datastoreObj, null);
                        HostDatastoreBrowser hdb = (HostDatastoreBrowser)currentConnection.client.GetView(store.Browser, null);
                        HostDatastoreBrowserSearchSpec hdbss = new HostDatastoreBrowserSearchSpec();
                        // Of the file details, only the file type is requested; owner, size and
                        // modification time are switched off.
                        hdbss.Details = new FileQueryFlags();
                        hdbss.Details.FileOwner = false;
                        hdbss.Details.FileSize = false;
                        hdbss.Details.Modification = false;
                        hdbss.Details.FileType = true;
                        hdbss.SearchCaseInsensitive = false;
                        hdbss.SortFoldersFirst = false;
                        // SearchCaseInsensitive is false, so this pattern is matched case
                        // sensitively.
                        hdbss.MatchPattern = new string[] { "*.iso" };
                        string store_name = store.Name;
                        // The datastore root is given in bracket form, for example a store named
                        // ds1 gives "[ds1]", and the search then covers all its subfolders.
                        ManagedObjectReference task = hdb.SearchDatastoreSubFolders_Task("[" + store_name + "]", hdbss);
                        // The state is seeded as running so that the polling loop queries the task
                        // at least once.
                        TaskInfo ti = new TaskInfo();
                        ti.State = TaskInfoState.running;
                        // The loop polls continuously with no delay, and it leaves only once the
                        // task reports success or error.
                        while ((ti.State != TaskInfoState.success) && (ti.State != TaskInfoState.error))
                        {
                            ti = VMwareSVC.getTaskInfo(currentConnection, task);
                        }
                        // A failed search is skipped without a message, and the remaining
                        // datastores are still searched.
                        if (ti.State == TaskInfoState.success)
                        {
                            // The task result holds one entry per folder that was searched.
                            HostDatastoreBrowserSearchResults[] results = (HostDatastoreBrowserSearchResults[])ti.Result;
                            foreach (HostDatastoreBrowserSearchResults result in results)
                            {
                                // Only the first matching file of each folder is recorded; a
                                // folder holding a.iso and b.iso adds an entry for a.iso alone.
                                if (result.File != null && result.File.Any())
                                {
                                    string fileName = result.File[0].Path;
                                    // Each entry has the file at index 0 and its folder at index
                                    // 1, both with a text label, for example "File: a.iso" and
                                    // "Path: [ds1] isos/".
                                    finalOutput.Add(new Collection<string>()
                                    {
                                        "File: "+fileName,
                                        "Path: "+result.FolderPath
                                    });
                                }
                            }
                        }
                    }
                    Output.Set(context, finalOutput);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Unlike the host listing, an empty result is not an error here; Output is
                        // still set, to an empty collection.
                        if (finalOutput.Count == 0)
                        {
                            TrackData("", "No ISO files could be found on the Datastore", context);
                        }
                        else
                        {
                            for (int i = 0; i < finalOutput.Count; i++)
                            {
                                // A separator line is tracked between entries, and each value is
                                // labelled by both indexes, for example "Output[0][1]" for the
                                // first entry's path.
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < finalOutput[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", finalOutput[i][j].ToString(), context);
                                }
                            }
                        }

                    }
                    // Reached only after every datastore has been searched and Output has been
                    // set.
                    Classes.Utils.CloseConnection(connection.Get(context), currentConnection);
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception's full ToString when there is one,
                    // as in the host listing.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);
                    // Without StopOnError set to "Yes", the error is only tracked, and Output may
                    // be left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
