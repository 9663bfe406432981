/*
 * Asks a provisioning server to add a new version to an existing disk. The session argument is
 * passed to HelperPVS.CheckPersistanceConnection to obtain a channel. The disk locator, site and
 * store names are then sent as named string pairs to the remote "AddDiskVersion" command, and the
 * returned message is written to OutputStatus. The session is meant to be the Output of
 * ConnectToPVS, which holds either a CommandSetClient or a PersistanceConnection. Any exception
 * becomes a tracked message and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Description;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using System.Activities.Presentation.PropertyEditing;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{

    [CustomDescription(@"Add one or more new Versions to a Disk. A manifest file for the new Disk Version(s) must exist in the Store")]
    [DisplayName("Add vDisk Version")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.AddVDiskVersionDesigner))]
    [ShowInToolbox(true)]
    public sealed class AddVDiskVersion : RALVIDORActivityBase
    {
        public AddVDiskVersion()
            : base()
        {
        }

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
        /// Unlike the other inputs this one is not marked RequiredArgument, so a workflow can run
        /// without binding it.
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
        /// Typed as Object because ConnectToPVS can output either a live client or a stored
        /// connection description.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        /// <summary>
        /// Does nothing at all, not even set OutputStatus, unless Enabled is exactly the string
        /// form of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var channel = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    
                    // The pairs are built in this order (diskLocatorName, siteName, storeName) and
                    // handed to ExecuteRun as an array, with the key strings used as the remote
                    // parameter names.
                    List<KeyValuePair<string, string>> soapArgs = new List<KeyValuePair<string, string>>();
                    soapArgs.Add(new KeyValuePair<string,string>("diskLocatorName", diskLocatorName.Get(context)));
                    soapArgs.Add(new KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    soapArgs.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));

                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.MapiReturn result = channel.ExecuteRun("AddDiskVersion", soapArgs.ToArray());

                    // If result or its message is null, this line throws, and the catch block
                    // reports it like any other failure.
                    OutputStatus.Set(context, result.message.ToString());
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output Status", result.message.ToString(), context);
                    }

                    // Reached only when the remote call and the output steps complete without
                    // throwing.
                    HelperPVS.CloseConnection(session.Get(context), channel);
                }
                catch (System.Exception e)
                {
                    // The outer message is quoted, and when an inner exception exists its full
                    // ToString text, stack trace included, is appended on a new line.
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", msg, context);

                    // When StopOnError is not Yes the error is only tracked, and the workflow
                    // continues with OutputStatus left unset.
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }
}
