/*
 * Removes a vDisk (disk locator) from a Provisioning Server site through the SOAP command client.
 * The session argument, which comes from a connect activity, is turned into a CommandSetClient by
 * HelperPVS.CheckPersistanceConnection. A delete on the "DiskLocator" object is then issued with
 * name, site, store and a delete-file flag. The server's reply message goes to OutputStatus and is
 * tracked, after which the client is handed to HelperPVS.CloseConnection together with the
 * session. Errors are tracked and rethrown only when StopOnError is "Yes".
 */
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using System;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove vDisk")]
    [CustomDescription("Removes a specified vDisk from Citrix Provisioning Server farm")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.RemoveVdiskDesigner))]
    [ShowInToolbox(true)]
    public sealed class RemoveVdisk : RALVIDORActivityBase
    {
        public RemoveVdisk()
        { 
            // The constructor seeds the delete-file choice with "No", so a newly dropped activity
            // keeps the file on disk unless the designer switches it.
            deleteFromDisk = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
        }

        #region Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> diskLocatorName { get; set; }

        /// <summary>
        /// The store name is not marked required. If it is left unbound, its value is read as null
        /// and still sent as the storeName pair.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the vDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName { get; set; }

        /// <summary>
        /// The server name is collected as a required argument, but Execute builds its request
        /// without it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Server Name")]
        [Description("Enter the Server Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> serverName { get; set; }

        /// <summary>
        /// This is a plain string set through the Yes/No editor rather than a workflow argument, so
        /// it is fixed at design time and cannot be bound to a variable.
        /// </summary>
        [DefaultValue(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No)]
        [Category("Parameters")]
        [DisplayName("Delete from Disk")]
        [Description("Permanently delete file from disk")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(PropertyValueEditor))]
        public string deleteFromDisk { get; set; }

        /// <summary>
        /// This holds the connection object output by the connect activity. Its runtime type is
        /// whatever HelperPVS.CheckPersistanceConnection accepts.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        #endregion

        #region Output parameters

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact text "Yes" enables the activity. Otherwise OutputStatus is left
            // unset.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CommandSetClient client = HelperPVS.CheckPersistanceConnection(session.Get(context));

                    string deleteFromDiskAddon = "0";
                    // This is an exact, case-sensitive match on "Yes". For example, "Yes" sends
                    // "1" while "No", "yes" or an empty value all send "0".
                    if (deleteFromDisk == "Yes")
                    {
                        deleteFromDiskAddon = "1";
                    }

                    // The pair keys are the parameter names that the PVS command expects, so they
                    // must keep this exact spelling. Values come straight from the bound
                    // arguments, with no trimming or null check.
                    System.Collections.Generic.KeyValuePair<string, string>[] collection = new System.Collections.Generic.KeyValuePair<string, string>[] {
                        new System.Collections.Generic.KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)), 
                        new System.Collections.Generic.KeyValuePair<string, string>("siteName", siteName.Get(context)), 
                        new System.Collections.Generic.KeyValuePair<string, string>("storeName", storeName.Get(context)),
                        new System.Collections.Generic.KeyValuePair<string, string>("deleteDiskFile", deleteFromDiskAddon)
                    };
                    // ExecuteDelete targets the "DiskLocator" object type with the four pairs
                    // above. Its MapiReturn carries the status text used next.
                    MapiReturn lastResult = client.ExecuteDelete("DiskLocator", collection);

                    OutputStatus.Set(context, lastResult.message.ToString());
                    // The status is tracked on every successful run, regardless of TrackOutputs.
                    this.TrackData("Output Status", OutputStatus.Get(context).ToString(), context);
                    // Closing through HelperPVS with both the session and the client happens only
                    // after a successful delete. An exception anywhere above jumps to the catch
                    // block before this line runs.
                    HelperPVS.CloseConnection(session.Get(context), client);
                }
                catch (Exception activity_exc)
                {
                    string err = "An error has occurred. The error is \"" + activity_exc.Message.ToString() + "\"";
                    if (activity_exc.InnerException != null && activity_exc.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString, including type and stack trace, is
                        // appended on a new line.
                        err = err + "\nAdditional error info: \"" + activity_exc.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", err, context);

                    // Without StopOnError set to "Yes", the failure is only tracked, and
                    // OutputStatus may be left unset.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }

            }
        }
    }
}
