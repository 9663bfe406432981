/*
 * Detaches a vDisk from one target device in a Provisioning Server collection. The session
 * argument is resolved to a CommandSetClient by HelperPVS.CheckPersistanceConnection. A
 * "RemoveDiskLocator" command is run with device, collection, site, disk locator and store names.
 * The resulting message is stored in OutputStatus and tracked only when TrackOutputs is "Yes". The
 * client is then closed through HelperPVS.CloseConnection with the session, and failures are
 * tracked and rethrown only when StopOnError is "Yes".
 */
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using System;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove vDisk from device")]
    [CustomDescription("Removes a specified vDisk from Citrix Provisioning Server farm")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.removeVDiskFromdeviceDesigner))]
    [ShowInToolbox(true)]
    public sealed class removeVDiskFromdevice : RALVIDORActivityBase
    {
        public removeVDiskFromdevice()
        {}

        #region Parameters

        /// <summary>
        /// The device name is sent as the "deviceName" parameter of the command.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Target Device Name")]
        [Description("Enter the target device name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> tdName { get; set; }

        /// <summary>
        /// The vDisk name is sent as "diskLocatorName". It names the disk to detach, not the
        /// device.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the vDisk name that will be removed from the Device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vdName { get; set; }

        /// <summary>
        /// The collection name, together with the site, identifies which device of that name is
        /// meant.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the Collection Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> colName { get; set; }

        /// <summary>
        /// The store name is optional. When unbound, its value is null and is still sent as the
        /// storeName pair.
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
        [Description("Enter the site name of the device ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName { get; set; }

        /// <summary>
        /// This is the connection object output by the connect activity. It is passed both to
        /// CheckPersistanceConnection and later to CloseConnection.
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
            // The activity acts only when Enabled is exactly "Yes"; otherwise it returns without
            // touching the server or setting OutputStatus.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CommandSetClient client = HelperPVS.CheckPersistanceConnection(session.Get(context));

                    // A list is used here, unlike the fixed arrays in the sibling activities. It
                    // is turned into an array just before the call, so the add order below is the
                    // order sent.
                    List<System.Collections.Generic.KeyValuePair<string, string>> pairList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string,string>>();

                    pairList.Add(new System.Collections.Generic.KeyValuePair<string, string>("deviceName", tdName.Get(context)));
                    pairList.Add(new System.Collections.Generic.KeyValuePair<string, string>("collectionName", colName.Get(context)));
                    pairList.Add(new System.Collections.Generic.KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    pairList.Add(new System.Collections.Generic.KeyValuePair<string, string>("diskLocatorName", vdName.Get(context)));
                    // Store is added last and unconditionally, so an unset store name goes through
                    // as a null value.
                    pairList.Add(new System.Collections.Generic.KeyValuePair<string, string>("storeName", storeName.Get(context)));
                    
                    // ExecuteRun invokes the named command, "RemoveDiskLocator", rather than a get
                    // or delete on an object type. Its MapiReturn supplies the status message.
                    MapiReturn lastResult = client.ExecuteRun("RemoveDiskLocator", pairList.ToArray());

                    OutputStatus.Set(context, lastResult.message.ToString());
                    // Unlike the vDisk removal activity, the status here is tracked only when
                    // TrackOutputs is "Yes".
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output Status", OutputStatus.Get(context).ToString(), context);
                    }

                    // The connection is released only after a successful run. An exception from
                    // the command or the status handling skips this call.
                    HelperPVS.CloseConnection(session.Get(context), client);
                }
                catch (Exception activity_exc)
                {
                    string err = "An error has occurred. The error is \"" + activity_exc.Message.ToString() + "\"";
                    if (activity_exc.InnerException != null && activity_exc.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString, with type and stack trace, is
                        // appended on a new line.
                        err = err + "\nAdditional error info: \"" + activity_exc.InnerException.ToString() + "\"";
                    }
                    // The failure is always tracked, with an empty label, before the StopOnError
                    // decision.
                    this.TrackData("", err, context);

                    // When StopOnError is not "Yes", the error is only logged. OutputStatus stays
                    // unset if the command itself failed, and the workflow continues.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }

            }
        }
    }
}
