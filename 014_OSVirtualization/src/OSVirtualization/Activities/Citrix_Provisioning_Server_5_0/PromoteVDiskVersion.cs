/*
 * Builds a "PromoteDiskVersion" run command for a Provisioning Server, sends it through the SOAP
 * command client obtained from the connection argument, and returns the server's message. Execute
 * reads the workflow arguments and collects them as name/value pairs. It adds the optional
 * schedule, test flag and version only when they have content, then calls ExecuteRun once. The
 * same session object is used to get the client and, after a successful run, to close it. Failures
 * become one tracked message, which is rethrown only when StopOnError is Yes.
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
    /// <summary>
    /// This is designer metadata only; Execute reads none of these values.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Promote vDisk Version")]
    [CustomDescriptionAttribute("Promotes the Maintenance version or a Test version to a Test or new Production version")]
    [ActivityTreePathAttribute("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(PromoteVDiskVersionDesigner))]
    [ShowInToolbox(true)]

    public sealed class PromoteVDiskVersion : RALVIDORActivityBase
    {
        public PromoteVDiskVersion()
            : base()
        {

        }

        #region Parameters

        // the vDiskName is the name used on the server to update the version 
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> diskLocatorName
        {
            get;
            set;
        }
        /// <summary>
        /// storeName is not marked RequiredArgument, yet Execute adds it to the run parameters
        /// unconditionally. Whatever it holds, including null or empty, is sent rather than left
        /// out.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName
        {
            get;
            set;
        }
        // the sitename is mandatory on the server to perform an update.
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the vDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName
        {
            get;
            set;
        }
        // the format for inputDate parameter is : 'dd/MM/yyyy HH:mm:ss'
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Scheduled Date")]
        [Description("Date/Time the new disk version will become available. Format is: 'dd/MM/yyyy HH:mm:ss'")]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> inputDate
        {
            get;
            set;
        }

        /// <summary>
        /// Access is a plain string rather than an InArgument, so it is fixed at design time and
        /// cannot be bound to a workflow variable. Execute compares it with the text of
        /// TrueFalse.True.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Access")]
        [Description("Set the mode of the Maintenance version to Test by choosing 'True'. Default is 'False'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Access
        {
            get;
            set;
        }

        // the testVersion is the number of the Test Version that we want to be Promoted
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Version")]
        [Description("Enter the version number that should be promoted to production. If not specified the highest version will be set")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> testVersion
        {
            get;
            set;
        }
        /// <summary>
        /// The session value is handed unchanged to HelperPVS twice: once to obtain the command
        /// client and once to close it after the run.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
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
        /// Receives the server's message text as is. It is left unset when the activity is
        /// disabled, or when an exception occurs before the server call returns.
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
        /// Does nothing unless Enabled equals the text of YesNo.Yes. A disabled instance therefore
        /// produces no output and no tracking record.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Every server call below goes through this client. Any exception from
                    // obtaining it goes straight to the catch block.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.CommandSetClient ws = HelperPVS.CheckPersistanceConnection(session.Get(context));

                    // first string is the Parameter of run command, the second is the value for that command
                    List<KeyValuePair<string, string>> listOfRunParameters = new List<KeyValuePair<string, string>>();

                    // The three identifying values are always sent, even when blank. The optional
                    // pairs are appended after them in the order schedule, test, version.
                    listOfRunParameters.Add(new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)));
                    listOfRunParameters.Add(new KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    listOfRunParameters.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));

                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.MapiReturn ret = null;

                    // A blank or whitespace-only date skips scheduling entirely, so no
                    // scheduledDate pair is sent.
                    if (!string.IsNullOrWhiteSpace(inputDate.Get(context)))
                    {
                        // The parsed DateTime is rewritten as yyyy-MM-dd HH:mm, so its seconds are
                        // not sent. Any exception from the parse lands in the catch block with
                        // nothing sent to the server.
                        DateTime myDate = RALVIDOR.Utils.Date.formatedStringToDate(inputDate.Get(context));
                        String reformattedString = myDate.ToString("yyyy-MM-dd HH:mm");
                        listOfRunParameters.Add(new KeyValuePair<string, string>("scheduledDate", reformattedString));
                    }

                    //Access is set to True if the version has to be promoted as Test version
                    if (!string.IsNullOrWhiteSpace(Access))
                    {
                        // Only the exact, case-sensitive text of TrueFalse.True yields test=1. Any
                        // other non-blank value, such as a different casing, yields test=0. A
                        // blank Access sends no test pair at all.
                        if (Access == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                        {
                            listOfRunParameters.Add(new KeyValuePair<string, string>("test", "1"));
                        }
                        else //otherwise the "test" parameter is sent as 0
                            listOfRunParameters.Add(new KeyValuePair<string, string>("test", "0"));
                    }

                    // When the version is blank, no testVersion pair is sent and the choice of
                    // version is left to the server.
                    if(! string.IsNullOrWhiteSpace(testVersion.Get(context)))
                    {
                        listOfRunParameters.Add(new KeyValuePair<string, string>("testVersion", testVersion.Get(context)));
                    }

                    //run the command now
                    ret = ws.ExecuteRun("PromoteDiskVersion", listOfRunParameters.ToArray());
                    // ToString is called on ret.message, so a null reply or null message throws
                    // here. The catch then handles it and OutputStatus stays unset.
                    OutputStatus.Set(context, ret.message.ToString());
                    //Write the output to the tracking record
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracking the result depends on TrackOutputs being the text of YesNo.Yes.
                        // OutputStatus is set either way.
                        TrackData("Output Status", ret.message.ToString(), context);
                    }

                    // Reached only after a successful run. An exception thrown earlier in the try
                    // goes straight to the catch, which does not call CloseConnection.
                    HelperPVS.CloseConnection(session.Get(context), ws);
                }
                catch (Exception ex)
                {
                    // ex.Message is wrapped in quotes. When an inner exception exists, its full
                    // ToString, stack trace included, is appended on a new line.
                    string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ExceptionMessage = ExceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }


                    // The error is always tracked with an empty label, whatever TrackOutputs
                    // holds.
                    TrackData("", ExceptionMessage, context);

                    // When StopOnError is not Yes, the error is swallowed and the workflow
                    // continues. A rethrow carries only the built text, not the original exception
                    // object or its type.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ExceptionMessage);
                    }
                }
            }
            else
            {
                return;
            }
        }
        #endregion

    }
}
