/*
 * Workflow activity that writes a new build value onto a Provisioning Server disk. It gets a
 * CommandSetClient from the session passed in and identifies the disk by its locator, site and
 * store names. It then sends one set command on the Disk object whose only property is build. The
 * result message is copied to OutputStatus and optionally tracked, then the connection is handed
 * back to HelperPVS. Exceptions become a tracked error text and stop the workflow only when
 * StopOnError is Yes.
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
using System.Runtime.Remoting.Contexts;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.power_16x16.png")]
    [DisplayName("Set vDisk Build Version")]
    [CustomDescription("Sets the Build property for vDisk")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.setVersionBuildDesigner))]
    [ShowInToolbox(true)]

    public sealed class setVersionBuild : RALVIDORActivityBase
    {

        //input Arguments

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        
        [RequiredArgument]
        public InArgument<string> diskLocatorName { get; set; }


        /// <summary>
        /// The only lookup input not marked RequiredArgument. Its value is passed without
        /// conversion, so null reaches the server call unchanged.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

     

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the device")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> siteName { get; set; }

        /// <summary>
        /// Sent as text exactly as entered, with no format check. If it evaluates to null, the
        /// ToString call in Execute throws and the catch block handles it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Build Version")]
        [Description("Enter the Build Version value")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> build { get; set; }

        /// <summary>
        /// Holds the connection object produced by the connect activity; HelperPVS turns it into
        /// the client used below.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> session { get; set; }



        //out arguments
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }
        
        //end output Arguments

        public setVersionBuild()
        {
           
         
        }
        
        protected override void Execute(NativeActivityContext context)
        {
            
                // Any value of Enabled other than Yes skips the whole body, leaving OutputStatus
                // unset.
                if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
                {
                    try
                    {
                        // Obtained inside the try, so a session that cannot be used is reported
                        // like any other error.
                        CommandSetClient cli = HelperPVS.CheckPersistanceConnection(session.Get(context));

                        // Together these three names pick the disk to change. The values are used
                        // as they come from the arguments.
                        KeyValuePair<string, string>[] v_parameters =
                        new KeyValuePair<string, string>[] {
                        new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)),
                           new KeyValuePair<string, string>("siteName", siteName.Get(context)),
                            new KeyValuePair<string, string>("storeName", storeName.Get(context))

                        };
                        // The build value is the only property changed on the disk.
                        KeyValuePair<string, string>[] v_properties =
                        new KeyValuePair<string, string>[] {
                    new KeyValuePair<string, string>("build", build.Get(context).ToString())


                        };

                        // Same object type and lookup keys as the access-mode activity; only the
                        // property differs.
                        MapiReturn result = cli.ExecuteSet("Disk", v_parameters, v_properties);


                        // ToString throws if the reply has no message, which sends control to the
                        // catch block.
                        OutputStatus.Set(context, result.message.ToString());




                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            base.TrackData("Output status", OutputStatus.Get(context).ToString(), context);

                        // Reached only after a successful call and tracking; the catch block does
                        // not make this call.
                        HelperPVS.CloseConnection(session.Get(context), cli);

                    }
                    catch (Exception x1)
                    {
                        // The quoted exception message is followed, on a new line, by the inner
                        // exception's full ToString text when one exists.
                        string resultMessage = @"An error has occurred. The error is """ + x1.Message.ToString() + @"""";

                        if (x1.InnerException != null && x1.InnerException.ToString().Length > 0)
                        {
                            resultMessage += "\n" + @"Additional error info: """ + x1.InnerException.ToString() + @"""";
                        }

                        // Tracked with an empty label, independently of TrackOutputs.
                        base.TrackData("", resultMessage, context);

                        // When StopOnError is not Yes, execution continues past the failure. The
                        // new exception holds only the composed text, not the original exception.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw new Exception(resultMessage);
                        }
                    }
                }
        }

    }
}
