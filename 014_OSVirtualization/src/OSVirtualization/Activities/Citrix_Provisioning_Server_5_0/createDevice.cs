/*
 * Creates one Device record on a Provisioning Server by calling ExecuteAdd with object type
 * "Device" and five name/value pairs taken from the activity's arguments. Execute obtains the
 * command client from the session argument and writes empty strings back over five null string
 * arguments, so every pair has a value. It sends the add, stores the server's message in
 * OutputStatus, tracks that message, and closes the connection. Errors are tracked and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using System.Activities.Presentation;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Device")]
    [CustomDescriptionAttribute("Creates a Device in a Citrix Provisioning Server Farm")]
    [ActivityTreePathAttribute("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(createDeviceDesigner))]
    [ShowInToolbox(true)]

    public sealed class createDevice : RALVIDORActivityBase
    {
        public createDevice()
            : base()
        {
        }

        #region Parameters
        // the mac is the Mac address of the device that will be created
        [DefaultValue("")]
        [RequiredArgument] //Mac Address is an mandatory parameter
        [Category("Parameters")]
        [DisplayName("MAC")]
        [Description("Enter the mac address of the device that will be created")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> mac
        {
            get;
            set;
        }
        // the description of the device
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device description")]
        [Description("Enter the description of the device that will be created")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceDescription
        {
            get;
            set;
        }
        [DefaultValue("")]
        [RequiredArgument] //Device Name is mandatory in order to create a device
        [Category("Parameters")]
        [DisplayName("Device Name")]
        [Description("Enter the Device Name that will be created")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> deviceName
        {
            get;
            set;
        }
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Domain")]
        [Description("Enter the Domain Name to which the Device will be added. If not included, the first Domain Controler found on the Server will be used.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> domain
        {
            get;
            set;
        }
        // The Device Collection where the Device will be placed on the server is mandatory
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the Collection Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> colName
        {
            get;
            set;
        }
        [DefaultValue("")]
        [RequiredArgument] //site name is mandatory for a server side update
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the device that will be created")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName
        {
            get;
            set;
        }
        /// <summary>
        /// Passed to HelperPVS both to obtain the command client and, on success, to close it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument] //the connection is mandatory in order to contact PVS server
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection.The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }
        #endregion

        #region Outputs
        /// <summary>
        /// Holds the server's message text. It stays unset when the activity is disabled or an
        /// exception occurs before the add returns.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus
        {
            get;
            set;
        }
        #endregion

        #region Activity Logic

        /// <summary>
        /// Does nothing unless Enabled equals the text of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.CommandSetClient ws = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    // Filled by ExecuteAdd through its out parameter.
                    string recordId;
                    // The array has exactly five slots, one per pair filled below. Sending another
                    // pair means enlarging this size; otherwise writing index 5 throws
                    // IndexOutOfRangeException inside the try.
                    KeyValuePair<string, string>[] listOfAddParameters = new KeyValuePair<string, string>[5];

                    // Null arguments are written back as empty strings through Set, so the
                    // ToString calls below cannot throw. A bound argument that evaluates to null
                    // therefore reaches the server as an empty value rather than failing here.
                    if (deviceDescription.Get(context) == null)
                        deviceDescription.Set(context, "");
                    if (deviceName.Get(context) == null)
                        deviceName.Set(context, "");
                    if (mac.Get(context) == null)
                        mac.Set(context, "");
                    if (colName.Get(context) == null)
                        colName.Set(context, "");
                    if (siteName.Get(context) == null)
                        siteName.Set(context, "");
                        
                    // The sent keys differ from the property names: mac goes as "deviceMac",
                    // colName as "collectionName" and deviceDescription as "description".
                    listOfAddParameters[0] = new KeyValuePair<string, string>("deviceName", deviceName.Get(context).ToString());
                    listOfAddParameters[1] = new KeyValuePair<string, string>("description", deviceDescription.Get(context).ToString());
                    listOfAddParameters[2] = new KeyValuePair<string, string>("deviceMac", mac.Get(context).ToString());
                    listOfAddParameters[3] = new KeyValuePair<string, string>("collectionName", colName.Get(context).ToString());
                    listOfAddParameters[4] = new KeyValuePair<string, string>("siteName", siteName.Get(context).ToString());

                    // Sends the five pairs as a single add of object type "Device".
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.MapiReturn ret = ws.ExecuteAdd(out recordId, "Device", listOfAddParameters);
                        // ToString on a null message throws into the catch, leaving OutputStatus
                        // unset. Otherwise the message is tracked next under an empty label,
                        // whether or not TrackOutputs is Yes.
                        OutputStatus.Set(context, ret.message.ToString());

                        //Write the output to the tracking record
                        TrackData("", OutputStatus.Get(context).ToString(), context);

                        // Reached only when the add and tracking succeed; exceptions bypass it.
                        HelperPVS.CloseConnection(session.Get(context), ws);

                    }
                    catch (Exception ex)
                    {
                        // ex.Message is quoted. An inner exception's full ToString is appended on
                        // a new line when present.
                        string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        {
                            ExceptionMessage = ExceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }

                    // The error is tracked with an empty label in every case.
                    TrackData("", ExceptionMessage, context);

                    // Only StopOnError equal to Yes rethrows, as a new Exception carrying just the
                    // built text. Otherwise the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw new Exception(ExceptionMessage);
                        }
                    }
                }
            }

        #endregion



    }
}
