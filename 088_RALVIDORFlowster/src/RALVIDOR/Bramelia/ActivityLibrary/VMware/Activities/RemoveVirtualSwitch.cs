/*
 * Removes a virtual switch from a VMware host, first removing a named virtual NIC when one is
 * given. Execute validates the switch name, gets a connection, and finds the host either from a
 * host ID or by IP through the search index. It then reads the host's network system and makes the
 * remove calls. Unlike the add activity, the network-system lookup sits inside the inner try, so
 * its failure becomes a "False" status rather than an outer error. The connection is handed to
 * CloseConnection before the outcome is tracked.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove Virtual Switch")]
    [CustomDescription("Removes the specified virtual switch")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Network")]
    [ShowInToolbox(false)]
	[Designer(typeof(RemoveVirtualSwitchDesigner))]
    public sealed class RemoveVirtualSwitch : RALVIDORActivityBase
    {
        public RemoveVirtualSwitch()
            : base()
        {
        }

     
        /// <summary>
        /// Any object is accepted; it goes to PersistanceConnectionCheck at the start of Execute
        /// and to CloseConnection before tracking.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Read only when LocationID is null or empty, and looked up with FindByIp as a host (last
        /// argument false).
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Takes precedence over Location: any non-empty value, spaces included, becomes a
        /// HostSystem reference with no lookup, so a wrong ID shows up only as a failed
        /// configManager read, reported through Output.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }
                
        /// <summary>
        /// Checked with IsNullOrWhiteSpace before connecting; a blank name goes straight to the
        /// outer handler.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VSwitch Name")]
        [Description("Specify the name for the Virtual Switch to be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VSwitchName { get; set; }
                
        /// <summary>
        /// When set, this NIC is removed before the switch; when blank, only the switch removal is
        /// attempted.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Name")]
        [Description("Specify the name for the network adapter associated with the virtual switch (it can not delete the virtual switch if it is in use by a virtual network adapter)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeviceName { get; set; }

        /// <summary>
        /// "True" when the removal calls returned, "False" when any step in the inner block threw;
        /// it is unset after an outer failure.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the result status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is the text "Yes", nothing runs and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    if (String.IsNullOrWhiteSpace(VSwitchName.Get(context))) 
                    {
                        throw new Exception("Please specify a valid virtual switch name");
                    }


                    //Set outputs
                    bool bolComplete = false;                    
                    String outputError = String.Empty;

                    //Get connection
                    VMwareSVC.Connect rc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    
                    ManagedObjectReference hostReference = new ManagedObjectReference();
                    ManagedObjectReference searchRoot = new ManagedObjectReference();

                    searchRoot = rc.sic.searchIndex;                   

                    //Get host 
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        hostReference.type = "HostSystem";
                        hostReference.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != String.Empty)
                    {
                        // FindByIp returns a reference or null; null is turned into an error just
                        // below.
                        hostReference = rc.service.FindByIp(searchRoot, null, Location.Get(context), false);
                    }
                    else
                    {
                        // With neither an ID nor an IP given, Execute fails before any host call.
                        throw new Exception("The specified location is invalid or it was not found.");
                    }


                    // Only the IP path can leave this null.
                    if (hostReference == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }                    

                    //Remove virtual switch
                    try 
                    {
                        //Get host network system
                        ManagedObjectReference networkSystem = ((HostConfigManager)RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getObjectProperty(rc, hostReference, "configManager")).networkSystem;

                        // The NIC is removed first because it sits on the switch. If that removal
                        // throws, the switch removal is skipped and the status is "False".
                        if (!String.IsNullOrWhiteSpace(DeviceName.Get(context)))
                        {
                            //Remove vNic if provided
                            rc.service.RemoveVirtualNic(networkSystem, DeviceName.Get(context));
                        }

                        rc.service.RemoveVirtualSwitch(networkSystem, VSwitchName.Get(context));
                        // Set only after the switch removal returned; a removed NIC stays removed
                        // even when the switch removal fails.
                        bolComplete = true;
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept; it is tracked when TrackOutputs is Yes.
                        outputError = ex.Message;
                    }
                    

                    //Set outputs
                    Output.Set(context, bolComplete.ToString());
                    
                    //Close connectiion
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), rc);


                    //Track outputs
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (bolComplete)
                        {
                            TrackData("Output", "The virtual switch has been deleted", context);
                        }
                        else
                        {
                            TrackData("Output", outputError, context);
                        }
                        
                    }


                }
                catch (Exception ex)
                {
                    // For an exception with message "x" this gives: An error has occurred. The
                    // error is "x"; any inner exception text follows on a new line.
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMsg, context);

                    // Otherwise the error is only tracked, and the workflow goes on with Output
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }

            }
        }
    }
}
