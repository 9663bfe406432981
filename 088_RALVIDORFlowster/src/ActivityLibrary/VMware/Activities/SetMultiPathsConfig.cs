/*
 * Changes the path selection policy of one multipath logical unit on a host. The policy is
 * validated first: the fixed policy needs a preferred path name. The host is then resolved from
 * LocationID or, failing that, by IP, exactly as GetMultiPathsConfig does. The host's storage
 * system is read from its configManager and given either a fixed-policy object that carries the
 * preferred path or a plain policy object. Output becomes true only after the server call returns;
 * errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;
using System.Security.Principal;
using System.Windows.Controls;
using System.Xaml;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Uses a separate edit icon and SetMultiPathsConfigDesigner but sits in the same Host tree
    /// branch as the read activities.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Multipaths")]
    [CustomDescriptionAttribute("Updates the selected multipath for a specified Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(SetMultiPathsConfigDesigner))]
    public sealed class SetMultiPathsConfig : RALVIDORActivityBase
    {

        //VMware Connection
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Optional because LocationID can be used instead; at least one of the two must be
        /// non-empty at run time.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Location { get; set; }

        /// <summary>
        /// Wins over Location whenever it is non-null and non-empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LocationID { get; set; }

        //MultipathID
        [Category("Parameters")]
        [DisplayName("Multipath ID")]
        [Description("Specify the ID of the multipath")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> MultipathID { get; set; }

        //PreferedPath
        [Category("Parameters")]
        [DisplayName("Prefered Path")]
        [Description("Specify the name of the prefered path")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PreferedPath { get; set; }

        //LogicalUnitPolicy
        [Category("Parameters")]
        [DisplayName("Multipath Policy")]
        [Description("Select the logical unit policy of the multipath. The following parameters are available: \r\n'VMW_PSP_FIXED'-Use a preferred path whenever possible (in order to use this option you must enter a prefered path name)\r\n'VMW_PSP_RR'-Load balance\r\n'VMW_PSP_MRU'-Use the most recently used path")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(MultipathInfoLogicalUnitPolicyEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<String> MultipathPolicy { get; set; }

        // Additional Outputs

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }


        /// <summary>
        /// Defaults the policy to VMW_PSP_FIXED through InArgument's implicit conversion from a
        /// string, so PreferedPath must be set unless the policy is changed.
        /// </summary>
        public SetMultiPathsConfig() : base()
        {
            MultipathPolicy = MultipathInfoLogicalUnitPolicyEditor.policy.VMW_PSP_FIXED.ToString();
        }


        protected override void Execute(NativeActivityContext context)
        {
            //Check if profile is enabled for this activity
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Handle Guid Persistance and override credentials
                    //First persistance gets higher prio.
                    VMwareSVC.Connect clientSessionObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference servInstance = new ManagedObjectReference();

                    ManagedObjectReference hostmor = new ManagedObjectReference();

                    servInstance = clientSessionObj.sic.searchIndex;
                    // A null policy makes ToString throw, which lands in the catch block like any
                    // other error.
                    String logicalUnitPolicy = MultipathPolicy.Get(context).ToString();

                    // The preferred path is checked before the host is resolved, so a missing path
                    // fails without any host lookup.
                    if (logicalUnitPolicy.Equals(MultipathInfoLogicalUnitPolicyEditor.policy.VMW_PSP_FIXED.ToString()) && String.IsNullOrEmpty(PreferedPath.Get(context)))
                    {
                        throw new Exception("You must enter a prefered path name in order to set the fixed policy");
                    }

                    // As in GetMultiPathsConfig, a given ID becomes a HostSystem reference without
                    // contacting the server.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        hostmor.type = "HostSystem";
                        hostmor.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != String.Empty)
                    {
                        // A null datacenter searches the whole inventory, and false limits the
                        // match to hosts.
                        hostmor = clientSessionObj.service.FindByIp(servInstance, null, Location.Get(context), false);
                    }
                    else
                        throw new Exception("The specified location is invalid or it was not found.");

                    // Only the IP route can yield null here; a bad LocationID surfaces later as a
                    // server error instead.
                    if (hostmor == null)
                    {
                        TrackData(String.Empty, "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The storageSystem reference from the host's configManager is the object on
                    // which SetMultipathLunPolicy is called.
                    HostConfigManager configMgr = (HostConfigManager)VMwareSVC.getObjectProperty(clientSessionObj, hostmor, "configManager");
                    ManagedObjectReference storSys = configMgr.storageSystem;

                    // An exact, case-sensitive string match on the enum name: for example
                    // "VMW_PSP_RR" or "VMW_PSP_MRU" takes the else branch.
                    if (logicalUnitPolicy.Equals(MultipathInfoLogicalUnitPolicyEditor.policy.VMW_PSP_FIXED.ToString()))
                    {
                        // The fixed policy uses this subtype because it carries the prefer field
                        // holding the preferred path name.
                        HostMultipathInfoFixedLogicalUnitPolicy hlup = new HostMultipathInfoFixedLogicalUnitPolicy();
                        hlup.policy = MultipathPolicy.Get(context);
                        hlup.prefer = PreferedPath.Get(context);
                        // The multipath ID is passed as the LUN id, the same value
                        // GetMultiPathsConfig reports in its "ID:" entries.
                        clientSessionObj.service.SetMultipathLunPolicy(storSys, MultipathID.Get(context).ToString(), hlup);
                    }
                    else
                    {
                        // Other policies need only the policy name, so the base policy type is
                        // sent and the preferred path is ignored.
                        HostMultipathInfoLogicalUnitPolicy hlup = new HostMultipathInfoLogicalUnitPolicy();
                        hlup.policy = MultipathPolicy.Get(context);
                        clientSessionObj.service.SetMultipathLunPolicy(storSys, MultipathID.Get(context).ToString(), hlup);
                    }


                    // True means the server call returned without an error; after a caught error
                    // Output stays unset rather than false.
                    Output.Set(context, true);


                    // The success message is tracked only when output tracking is on; Output
                    // itself is never tracked here.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(String.Empty, "The set operation succeeded", context);
                    }

                    //Close the VMware Client connection
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), clientSessionObj);

                }
                catch (Exception e)
                {
                    // The error text combines the exception message with the full inner exception,
                    // when there is one.
                    String message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData(String.Empty, message, context);


                    // Rethrowing is optional; with StopOnError off, the workflow continues after a
                    // failed update.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }

            }

        }

    }

}
