/*
 * Lists the multipath state of every LUN on one host as one collection of labeled strings per LUN.
 * The host is chosen as in GetHostAdvancedOptions: a HostID reference value takes precedence over
 * an IP looked up through the connection. Execute reads the host's storage device multipath
 * information, picks the first active path of each LUN, and writes one entry per LUN to Output
 * before tracking it. Failures go to the catch block, which tracks them and rethrows only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// This is the Get Multipath Config activity.
    /// </summary>
    
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Multipaths")]
    [CustomDescription("Gets and returns all the multipath names for a specified Host")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetMultiPathsConfigDesigner))]
    public sealed partial class GetMultiPathsConfig : RALVIDORActivityBase
    {
        #region Constructor

        public GetMultiPathsConfig() : base() { }

        #endregion

        #region Properties

        #region Input
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Only consulted when LocationID is null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }
        #endregion

        #region Output
        /// <summary>
        /// Entries come in two shapes, described at the loop below, so consumers should read values
        /// by their label prefix rather than by position.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of sub-collections containing all the paths values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }
        #endregion

        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string form of YesNo.Yes skips the whole body,
            // leaving Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    Collection<Collection<string>> output = new Collection<Collection<string>>();

                    ManagedObjectReference hMoref = new ManagedObjectReference();

                    #region User Code
                    //Using ID
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        // Null and empty HostID both fall through to the IP branch, and with
                        // neither value set the run fails before any server call. A given ID
                        // becomes a HostSystem reference directly; whether it exists is only
                        // tested when GetView is called on it.
                        hMoref.Type = "HostSystem";
                        hMoref.Value = LocationID.Get(context);
                    }
                    //Using IP
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        hMoref = VMwareSVC.findByIp(connObj.client, null, Location.Get(context), false);
                    }
                    else
                        throw new Exception("The specified location is invalid or it was not found.");

                    // Only the IP branch can produce null here, since the ID branch fills the
                    // non-null placeholder.
                    if (hMoref == null)
                    {
                        // For tracking and logging
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The host view is fetched once, and its
                    // Config.StorageDevice.MultipathInfo.Lun array drives the loop; each LUN gives
                    // exactly one output entry.
                    foreach (var lun in ((HostSystem)connObj.client.GetView(hMoref, null)).Config.StorageDevice.MultipathInfo.Lun)
                    {
                        // PathState is compared with "active" by exact, case-sensitive equality,
                        // and only the first such path is kept, so a LUN with several active paths
                        // reports just one of them.
                        var pathName = lun.Path.Where(x => x.PathState.Equals("active")).FirstOrDefault();
                        if (pathName != null)
                        {
                            // With an active path the entry has five strings: Path Name, ID, Path
                            // State, Policy, StorageArrayTypePolicy.
                            output.Add(new Collection<string> { "Path Name: " + pathName.Name, "ID: " + lun.Id, "Path State: " + pathName.PathState, "Policy: " + lun.Policy.Policy, "StorageArrayTypePolicy: " + lun.StorageArrayTypePolicy.Policy });
                        }
                        else
                        {
                            // Without one it has four, in a different order: ID, Policy, a fixed
                            // no-active-path note, StorageArrayTypePolicy. ID is therefore index 1
                            // in the first shape and index 0 here.
                            output.Add(new Collection<string> { "ID: " + lun.Id, "Policy: " + lun.Policy.Policy, "Path: No path with active path state","StorageArrayTypePolicy: " + lun.StorageArrayTypePolicy.Policy });
                        }
                        
                    }

                    // Set the otuput
                    Output.Set(context, output);

                    //For tracking/logging
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each LUN entry is tracked after a separator line, with labels
                        // Output[j][i] matching its position in Output.
                        for (int j = 0; j < output.Count; j++)
                        {
                            TrackData("", "***************************************", context);

                            for (int i = 0; i < output[j].Count; i++)
                            {
                                TrackData("Output[" + j + "][" + i + "]", output[j][i].ToString(), context);
                            }
                        }
                    }
                    #endregion

                    //close the connection
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);

                }
                catch (Exception ex)
                {
                    // Same message format as the other host activities; CloseConnection is not
                    // reached once this catch runs, and Output stays unset.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Track data:
                    TrackData("", msg, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        #endregion
    }
}
