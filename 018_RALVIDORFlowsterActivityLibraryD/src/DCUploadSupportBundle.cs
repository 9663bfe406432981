/*
 * Creates a DataCore support bundle with Upload-DcsSupportBundle. It uploads the bundle with
 * company and incident details, or only creates it locally when SkipUpload is true. The
 * constructor sets defaults for the two design-time string options. Execute builds one script from
 * the decrypted connection text, the bundle command and the disconnect text, runs it in a fresh
 * PowerShell instance, and keeps the text of each returned object that has an id property. Success
 * depends only on finding a non-empty id. Failures go to the shared error handler, which tracks
 * them and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management.Automation;
using System.Management.Automation.Language;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Workflow activity registered under the DataCore toolbox path; run-time work happens in
    /// Execute.
    /// </summary>
    [Designer(typeof(DCUploadSupportBundleDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Upload Support Bundle")]
    [CustomDescription("Creates a support bundle and optionally transmits the support bundle to DataCore Technical Support")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    public sealed class DCUploadSupportBundle : RALVIDORActivityBase
    {
        /// <summary>
        /// New instances start with a Standard bundle and the upload enabled. The strings equal the
        /// enum names, so SkipUpload "False" later parses to false.
        /// </summary>
        public DCUploadSupportBundle()
            : base()
        {
            BundleType = BundleTypeEditor.BundleType.Standard.ToString();
            SkipUpload = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }

        /// <summary>
        /// Read only when SkipUpload is false; in skip mode the value is ignored.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Company")]
        [Description("Enter the Name of the company, which helps to identify the support bundle.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Company
        {
            get;
            set;
        }

        /// <summary>
        /// A plain design-time string rather than a workflow argument. Execute parses it with
        /// Convert.ToBoolean: "True" and "False" in any case are accepted, null gives false, and
        /// any other text throws a FormatException that the catch block handles.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Skip Upload")]
        [Description("Uploading the support bundle to Technical Support requires Internet access from the server and port 3793 must be open if using firewalls. Specify this parameter to skip the automatic upload over the Internet. The support bundle will have to be sent to Technical Support manually. The cabinet file containing the support bundle information will be located in the Support folder where the software files exist. The cabinet file can be copied to a server with Internet access and attached directly to the incident in the Technical Support Web page")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public String SkipUpload
        {
            get;
            set;
        }

        /// <summary>
        /// Not validated here; the text is escaped and passed as -IncidentNumber only in upload
        /// mode.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Incident Number")]
        [Description("Enter the Incident number assigned by Technical Support in order to identify the support bundle. The incident number is a 12-digit decimal number in this format: dddddd-dddddd, for instance 110315-123456")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> IncidentNumber
        {
            get;
            set;
        }

        /// <summary>
        /// A design-time string, defaulted to Standard by the constructor and passed quoted as
        /// -BundleType in both modes.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Bundle Type")]
        [Description("Select the type of support bundle to create.\r\nTypes included are: 'Standard' will collect more recent file information pertaining to configuration and system, logs, and driver traces. 'Full' will collect a full support bundle which consists of configuration and system information, registry keys, event logs and driver dumps. 'Mini' will collect a mini support bundle which consists of configuration information. 'CrashDump' will collect the memory dump at crash time")]
        [Editor(typeof(BundleTypeEditor), typeof(PropertyValueEditor))]
        public String BundleType
        {
            get;
            set;
        }

        /// <summary>
        /// Filled with the BaseObject text of every returned object that has an id property.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the ServerHostData, collection of names that identify the affected servers")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<String>> Output
        {
            get;
            set;
        }

        /// <summary>
        /// Set to false just before the failure exception and to true only after an id was found;
        /// if another exception occurs first, it stays unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the upload support status, true if succeeded, otherwise false")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Doubles single quotes so each value stays inside its PowerShell single-quoted literal;
        /// null becomes ''.
        /// </summary>
        private static string EscapeQuoted(string value)
        {
            return value == null ? string.Empty : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, the activity does nothing and sets no outputs.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // An empty Id after the loop is the only failure signal checked for the cmdlet
                    // result.
                    String Id = string.Empty;
                    DataCoreConnection dataCoreConnection = (DataCoreConnection)session.Get(context);

                    // The decrypted connection text opens the script, so the bundle command runs
                    // in that session.
                    String script = Decrypt.TripleDES(dataCoreConnection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // The skip branch passes the -SkipUpload switch and never reads Company or
                    // IncidentNumber.
                    if (Convert.ToBoolean(SkipUpload))
                    {
                        script += $" $Bundle = Upload-DcsSupportBundle -BundleType '{EscapeQuoted(BundleType)}' -SkipUpload  ; $Bundle;";
                    }
                    else
                    {
                        // The upload branch passes the bundle type, company and incident number,
                        // each escaped inside single quotes.
                        script += $" $Bundle = Upload-DcsSupportBundle -BundleType '{EscapeQuoted(BundleType)}' -Company '{EscapeQuoted(Company.Get(context))}'  -IncidentNumber '{EscapeQuoted(IncidentNumber.Get(context))}' ; $Bundle; ";
                    }

                    // The disconnect text follows the bundle command, so the session closes in the
                    // same run.
                    script += dataCoreConnection.getDisconnectString();

                    // Each execution creates, runs, closes and disposes its own PowerShell
                    // instance; the results are held before disposal.
                    PowerShell powerShellInstance = PowerShell.Create();
                    powerShellInstance.AddScript(script);
                    Collection<PSObject> result = powerShellInstance.Invoke();
                    powerShellInstance.Runspace.Close();
                    powerShellInstance.Dispose();

                    Collection<String> resultAsString = new Collection<string>();

                    foreach (PSObject obj in result)
                    {
                        // Property names are trimmed and lowercased, so "Id", "ID" and " id " all
                        // match. Each matching object adds its text, and Id keeps the value of the
                        // last match.
                        if (obj.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            Id = obj.Properties.Where(x => x.Name.Trim().ToLower().Equals("id")).Select(x => x.Value.ToString()).FirstOrDefault();
                            resultAsString.Add(obj.BaseObject.ToString());
                        }
                    }

                    // No object with a non-empty id means the bundle step is treated as failed:
                    // OutputStatus becomes false and the exception goes to the catch block.
                    if (String.IsNullOrEmpty(Id))
                    {
                        OutputStatus.Set(context, false);
                        throw new Exception("Upload support bundle failed");
                    }

                    // Reached only after an id was found, so Output and OutputStatus are set
                    // together on success.
                    Output.Set(context, resultAsString);
                    OutputStatus.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Each collected string is tracked under a one-based key; for example,
                            // two results give "Srv [1]" and "Srv [2]".
                            for (int i = 0; i < resultAsString.Count; i++)
                            {
                                TrackData($"Srv [{(i + 1).ToString()}]", resultAsString[i], context);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the message and adds the inner exception's full text when present.
                    String tmpErrorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        tmpErrorMsg = tmpErrorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked whether or not execution stops.
                    TrackData("", tmpErrorMsg, context);

                    // With StopOnError Yes, the combined message is rethrown and faults the
                    // workflow; otherwise the activity ends with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(tmpErrorMsg);
                    }
                }
            }
        }
    }
}
