/*
 * Creates a maintenance version of a Provisioning Server vDisk as a workflow step, and does
 * nothing unless Enabled is "Yes". It turns the session argument into a CommandSetClient and sends
 * one "CreateMaintenanceVersion" run command with the disk locator, site and store names. The
 * returned message goes to OutputStatus, and the connection is closed afterwards. Any exception is
 * caught, tracked as a message, and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add vDisk Maintenance Version")]
    [CustomDescription("Add a new Maintenance Version to a Disk")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(AddVDiskMaintenanceVersionDesigner))]
    [ShowInToolbox(true)]
    public sealed class AddVDiskMaintenanceVersion : RALVIDORActivityBase
    {
        public AddVDiskMaintenanceVersion()
        {
        }
                
        #region Arguments

        #region In Arguments
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> diskLocatorName { get; set; }

        /// <summary>
        /// Not marked required, but it is still sent as "storeName" even when unset, so the server
        /// receives a null or empty value in that case.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the vDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName { get; set; }

        /// <summary>
        /// Typed as object so it can take whatever the connect activity outputs; the same value is
        /// given to both CheckPersistanceConnection and CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        #endregion

        #region Out Arguments

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }


        #endregion
        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", nothing runs and OutputStatus is left
            // unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Every command below goes through this client, so a bad or expired session
                    // fails here and ends in the catch block.
                    CommandSetClient cmd = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    List<KeyValuePair<string, string>> mapiParameters;
                    mapiParameters = new List<KeyValuePair<string, string>>();

                    mapiParameters.Add(new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));
                    string outputGUID;
                    // ExecuteRunWithReturn requires an out value, but the returned string is not
                    // used by this activity.
                    MapiReturn status = cmd.ExecuteRunWithReturn(out outputGUID, "CreateMaintenanceVersion", mapiParameters.ToArray());
                    OutputStatus.Set(context, status.message.ToString());

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Status", status.message.ToString(), context);
                    }
                    // Reached only when every earlier step succeeded; an exception jumps to the
                    // catch block and skips this call.
                    HelperPVS.CloseConnection(session.Get(context), cmd);
                }
                catch (Exception err)
                {
                    // The outer message is quoted, and the inner exception's full ToString text
                    // (type, message and stack) is added on a new line when present.
                    string msg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";

                    // An empty key is used so the error shows as a plain tracked message rather
                    // than a named output.
                    TrackData("", msg, context);

                    // With StopOnError not "Yes", the workflow continues past a failure with
                    // OutputStatus unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(msg);
                }
            }
        }

        #endregion
    }
}
