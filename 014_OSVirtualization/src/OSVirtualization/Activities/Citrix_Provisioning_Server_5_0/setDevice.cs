/*
 * Workflow activity that updates the description, boot source and stream port of an existing
 * Provisioning Server device, found by its name. It takes the CommandSetClient from the session
 * passed in and converts the boot label into a numeric code. It then replaces null text inputs
 * with defaults and sends one set command on the Device object, using the device name as the only
 * lookup parameter. The returned message goes to OutputStatus, and also to tracking when
 * TrackOutputs is Yes. The connection is then handed back to HelperPVS. Any exception becomes a
 * tracked message and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Validation;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.power_16x16.png")]
    [DisplayName("Set Device")]
    [CustomDescription("Sets existing Device properties in a Citrix Provisioning Server Farm")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.setDeviceDesigner))]
    [ShowInToolbox(true)]

    public sealed class setDevice : RALVIDORActivityBase
    {
            /// <summary>
            /// A null value is replaced by an empty string in Execute, so an unset description is
            /// sent as "".
            /// </summary>
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Device description")]
            [Description("Change the description of the existing device")]
            [Browsable(true)]
            [ShowDropDownAttribute(true)]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<string> deviceDescription { get; set; }

            /// <summary>
            /// Used twice in the same call, as the lookup key and as a property value. A null value
            /// becomes an empty string before either use.
            /// </summary>
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Device Name")]
            [Description("Enter the name of an existing device")]
            [Browsable(true)]
            [ShowDropDownAttribute(true)]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<string> deviceName { get; set; }

            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Domain")]
            [Description("Enter the Domain on which the device will run")]
            [Browsable(true)]
            [ShowDropDownAttribute(true)]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            [RequiredArgument]
            public InArgument<string> domain { get; set; }

            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Connection")]
            [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
            [Browsable(true)]
            [ShowDropDownAttribute(true)]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            [RequiredArgument]
            public InArgument<object> session { get; set; }

            /// <summary>
            /// Execute only recognises the labels "Vdisk", "Hard Disk" and "Floppy"; every other
            /// value takes the fallback code.
            /// </summary>
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Boot from")]
            [Description("Change the boot device.Choose from the drop down list the boot device: vDisk, HardDisk or Floppy")]
            [Browsable(true)]
            [ShowDropDownAttribute(true)]
            [Editor(typeof(ProvisioningDeviceBootOptionsEditor), typeof(ExtendedPropertyValueEditor))]
            public InArgument<string> boot { get; set; }

            /// <summary>
            /// Kept as text and sent unchanged, with no numeric or range check in Execute. A null
            /// value becomes "6901".
            /// </summary>
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Port")]
            [Description("Change the port to use with Stream Service. Min=1025, Max=65536, Default=6901")]
            [Browsable(true)]
            [ShowDropDownAttribute(true)]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<string> port { get; set; }

            //out arguments
            [Category("Read-Only Output")]
            [DisplayName("Output")]
            [Description("Outputs the activity execution result")]
            [ShowDropDownAttribute(true)]
            [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
            public OutArgument<string> OutputStatus { get; set; }

            //end output Arguments

            public setDevice()
            {
                // Default label, which Execute maps to code "2".
                this.boot = "Hard Disk";

            }
            

        protected override void Execute(NativeActivityContext context)
        {
            
                // When Enabled is not Yes, the activity does nothing and OutputStatus is not set.
                if (base.Enabled == (YesNoEditor.YesNo.Yes).ToString())
                {
                    try
                    {
                        // Resolved inside the try, so a session that cannot be used ends up in the
                        // catch block.
                        CommandSetClient cli = HelperPVS.CheckPersistanceConnection(session.Get(context));
                        string Boot;

                        // Exact, case-sensitive match on the label. A null value goes straight to
                        // the default branch.
                        switch (boot.Get(context))
                        {

                            // Label to code: "Vdisk" gives "1", "Hard Disk" gives "2", "Floppy"
                            // gives "3".
                            case "Vdisk":

                                Boot = "1";

                                break;


                            case "Hard Disk":

                                Boot = "2";

                                break;


                            case "Floppy":

                                Boot = "3";

                                break;

                            // Any other value falls back to "1", the same code as Vdisk. This
                            // includes null, an empty string and "vDisk" spelled with different
                            // casing.
                            default:
                                Boot = "1";
                                break;
                        }

                       // These writes replace null inputs so that the ToString calls below do not
                       // throw. Later Get calls in this execution return the defaults.
                       if (deviceDescription.Get(context) == null){
                           deviceDescription.Set(context, "");
                       }
                       if (deviceName.Get(context) == null){
                           deviceName.Set(context, "");
                       }
                       // 6901 is the default port named in the property's description.
                       if (port.Get(context) == null){
                           port.Set(context, "6901");
                       }


                        // Four properties are written in one call. The device name is sent again
                        // as a property alongside the lookup key.
                        KeyValuePair<string, string>[] v_properties  = new KeyValuePair<string, string>[4] {
                              new KeyValuePair<string, string>("deviceName",deviceName.Get(context).ToString()),
                              new KeyValuePair<string, string>("description",deviceDescription.Get(context).ToString()),
                              new KeyValuePair<string, string>("bootFrom",Boot.ToString()),
                              new KeyValuePair<string, string>("port",port.Get(context).ToString())
                        };


                        // The only lookup key, so the device is identified by its name alone.
                        KeyValuePair<string, string>[] v_parameters = new KeyValuePair<string, string>[1] {
                            new KeyValuePair<string, string>("deviceName",deviceName.Get(context).ToString())
                           }; 

                        // One call locates the Device object by name and applies all four
                        // properties.
                        MapiReturn result = cli.ExecuteSet("Device", v_parameters, v_properties);

                        // ToString on the message throws if the server returns no message, and
                        // that exception is handled by the catch block.
                        OutputStatus.Set(context, result.message.ToString());




                        // Tracked under the label "Output", unlike the "Output status" label used
                        // by the other set activities.
                        if (base.TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                            base.TrackData("Output", OutputStatus.Get(context).ToString(), context);

                        // Reached only when everything above succeeded; the catch path does not
                        // make this call.
                        HelperPVS.CloseConnection(session.Get(context), cli);

                    }
                    catch (Exception x1)
                    {
                        // The quoted exception message comes first. The inner exception's full
                        // ToString text, including its stack trace, follows on a new line.
                        string resultMessage = @"An error has occurred. The error is """ + x1.Message.ToString() + @"""";

                        if (x1.InnerException != null && x1.InnerException.ToString().Length > 0)
                        {
                            resultMessage += "\n" + @"Additional error info: """ + x1.InnerException.ToString() + @"""";
                        }

                        // Always tracked, with an empty label, whether or not TrackOutputs is on.
                        base.TrackData("", resultMessage, context);

                        // Otherwise the failure is swallowed and the workflow moves on with
                        // OutputStatus unset. The rethrown exception carries only the composed
                        // text.
                        if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        {
                            throw new Exception(resultMessage);
                        }
                    }
                }
        }

    }
}
