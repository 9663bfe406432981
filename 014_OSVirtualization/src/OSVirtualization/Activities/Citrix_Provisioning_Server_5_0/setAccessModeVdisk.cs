/*
 * Workflow activity that changes the writeCacheType of a Provisioning Server disk through a
 * session that is already open. At run time it takes the connection passed in as session and turns
 * the chosen access-mode label into its position in a fixed list. It then sends one set command on
 * the Disk object, with the disk locator, site and store names as lookup parameters and the
 * numeric mode as the only property. The server's reply becomes OutputStatus, and the connection
 * is then handed back to HelperPVS. Failures are reported through TrackData and rethrown only when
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
    [DisplayName("Set Access Mode vDisk")]
    [CustomDescription("Sets the Access Mode property for vDisk")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.setAccessModeVdiskDesigner))]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [ShowInToolbox(true)]

    public sealed class setAccessModeVdisk : RALVIDORActivityBase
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
        /// Not marked RequiredArgument, unlike the disk and site names, so the designer does not
        /// force it to be filled in.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

        /// <summary>
        /// Rebuilt on every execution. Each entry's position in the array is the code sent to the
        /// server, so the order must match the number at the end of each label.
        /// </summary>
        public string[] accessModeList;

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the device ")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> siteName { get; set; }

        /// <summary>
        /// Matching in Execute is by exact string equality, so the value must equal one of the
        /// labels in accessModeList character for character.
        /// </summary>
        [DefaultValue("Private image - 0")]
        [Category("Parameters")]
        [DisplayName("Access Mode")]
        [Description("Select access mode")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningAccessModeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> accessMode { get; set; }

        /// <summary>
        /// Holds the connection object produced by the connect activity; HelperPVS resolves it to
        /// the CommandSetClient used for the call.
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

        public setAccessModeVdisk()
        {
            // A new activity starts on the first list entry, which maps to code 0.
            this.accessMode = "Private image - 0";
        }
        
        protected override void Execute(NativeActivityContext context)
        {
            
                // When Enabled is anything other than Yes, nothing runs and OutputStatus is not
                // set.
                if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
                {
                    try
                    {
                        // Done first inside the try, so a session that cannot be used is reported
                        // through the same catch path as any other failure.
                        CommandSetClient cli = HelperPVS.CheckPersistanceConnection(session.Get(context));


                        accessModeList = new string[]{
            "Private image - 0",
            "Standard image - Server Disk - 1",
            "Standard image - Server Disk Encrypted - 2",
            "Standard image - RAM - 3", "Standard image - Hard Disk - 4",
            "Standard image - Hard Disk Encrypted - 5",
            "RAM Disk - 6",
            "Difference Disk - 7"
};

                        string AccessMode = string.Empty;

                        // Starts at -1 because it is incremented before the comparison, so the
                        // first entry gets 0. Example: "Standard image - RAM - 3" is the fourth
                        // entry, so i reaches 3 and AccessMode becomes "3".
                        int i = -1;
                        foreach (string s in accessModeList)
                        {

                            i += 1;
                            // Case-sensitive exact comparison. If no label matches, AccessMode
                            // stays empty and the empty string is what gets sent as
                            // writeCacheType.
                            if (s == accessMode.Get(context))
                            {
                                AccessMode = i.ToString();

                                break;
                            }

                        }

                        // Lookup keys that pick the disk to change. Values go over without
                        // conversion, so a null store name is passed as null.
                        KeyValuePair<string, string>[] v_parameters = {
                        new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)),
                           new KeyValuePair<string, string>("siteName", siteName.Get(context)),
                            new KeyValuePair<string, string>("storeName", storeName.Get(context))
                        
                        };

                        // The only property changed, carrying the index found above as text.
                        KeyValuePair<string, string>[] v_properties = {
                    new KeyValuePair<string, string>("writeCacheType", AccessMode)
                
                        };

                        // A single call both locates the Disk object by the parameters and applies
                        // the properties to it.
                        MapiReturn result = cli.ExecuteSet("Disk", v_parameters, v_properties);


                        // The server's message is passed out as it is, whatever outcome it
                        // reports.
                        OutputStatus.Set(context, result.message);


                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            base.TrackData("Output status", OutputStatus.Get(context), context);

                        // Reached only after the set call and tracking have completed; the catch
                        // block does not make this call.
                        HelperPVS.CloseConnection(session.Get(context), cli);

                    }
                    catch (Exception x1)
                    {
                        // The exception message is wrapped in quotes. The inner exception's full
                        // ToString text, which includes its type and stack trace, is added on a
                        // new line.
                        string resultMessage = @"An error has occurred. The error is """ + x1.Message.ToString() + @"""";

                        if (x1.InnerException != null && x1.InnerException.ToString().Length > 0)
                        {
                            resultMessage += "\n" + @"Additional error info: """ + x1.InnerException.ToString() + @"""";
                        }

                        // Logged with an empty label, whatever TrackOutputs is set to.
                        base.TrackData("", resultMessage, context);

                        // With StopOnError off, the error is swallowed, the workflow continues and
                        // OutputStatus is left unset. The new exception carries only the text, not
                        // the original exception.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw new Exception(resultMessage);
                        }
                    }
                }
        }

    }
}
