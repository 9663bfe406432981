/*
 * Changes the cache size of one DataCore server from a Flowster activity. The size text must match
 * a size-literal pattern before it is placed unquoted in the script, while the server name is
 * escaped and single-quoted. The script joins the connection's decrypted connect text, a
 * Set-DcsServerCacheSize call and the disconnect text, and runs in a fresh PowerShell instance. If
 * the run reports errors, a fixed message about the Cache Size range is thrown. Returned objects
 * with an id property are flattened into "Name : value" lines for Output, and any failure is
 * logged, then rethrown only when StopOnError is Yes.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Cache Size")]
    [CustomDescription("Changes the cache size of a server. After changing the cache size, the server must be stopped and restarted for the changes to take effect")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [Common.ActivityLibrary.Attributes.ShowInToolbox(true)]
    [Designer(typeof(DCSetCacheSizeDesigner))]
    public sealed class DCSetCacheSize : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public DCSetCacheSize()
            : base()
        {

        }

        /// <summary>
        /// Expects the DataCoreConnection from Connect To DataCore; another type fails the cast in
        /// Execute and is handled by the catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Escaped and single-quoted before use, so a quote inside the name stays part of the
        /// literal.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the computer name, or ID that identifies the server")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        /// <summary>
        /// Free text checked only for format by the regex in Execute; the 128MB to 3.25GB range in
        /// the description is not tested here.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Cache Size")]
        [Description("Specify the new size of the cache. Valid values consist of the number followed by the unit of measurement (MB or GB). Please choose a value between 128MB and 3.25GB. For example, \"256MB\" or \"1GB\" could be valid sizes")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedCacheSize { get; set; }

        /// <summary>
        /// Set only when the script ran without reported errors.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information that identifies and describes the server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection GcenterConnector = (DataCoreConnection)session.Get(context);
                    // The decrypted connect text opens the script, before the size check and the
                    // cmdlet.
                    string Statements = Decrypt.TripleDES(GcenterConnector.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    //Only a plain size literal such as 256MB or 1GB may be passed on to the script
                    string CacheSizeValue = (specifiedCacheSize.Get(context) ?? "").Trim();
                    // A null argument becomes an empty string and outer spaces are trimmed first.
                    // The pattern needs digits, an optional fractional part and an optional KB,
                    // MB, GB or TB in any case, with nothing else: 256MB, 1.5gb and 128 pass,
                    // while 256 MB, an empty value and 1GB;x fail. The value is inserted without
                    // quotes, and a mismatch throws before any PowerShell runs.
                    if (!Regex.IsMatch(CacheSizeValue, @"^\d+(\.\d+)?(KB|MB|GB|TB)?$", RegexOptions.IgnoreCase))
                        throw new System.Exception("Could not set the Cache Size for the specified Server. Please check the 'Cache Size' parameter to be between 128MB and  3.25GB");
                    //Statements
                    Statements += String.Format("$serv = Set-DcsServerCacheSize -Server '{0}' -Size {1}; $serv;", PowerShellQuoting.EscapeSingleQuoted(specifiedServer.Get(context)), CacheSizeValue);
                    // The disconnect text ends the same script, so the session opened by the
                    // connect text is closed within this Invoke.
                    Statements += GcenterConnector.getDisconnectString();
                    // A new instance per execution, closed and disposed right after Invoke.
                    System.Management.Automation.PowerShell PS_GetDefaultCredential = System.Management.Automation.PowerShell.Create();

                    //Add command
                    PS_GetDefaultCredential.AddScript(Statements);

                    //Execute
                    Collection<System.Management.Automation.PSObject> PSOutput = PS_GetDefaultCredential.Invoke();

                    PS_GetDefaultCredential.Runspace.Close();
                    PS_GetDefaultCredential.Dispose();
                    // HadErrors is true when the script wrote to its error stream, even if nothing
                    // threw. The fixed Cache Size message replaces the PowerShell error text in
                    // the log, and no inner exception is attached.
                    if(PS_GetDefaultCredential.HadErrors)
                        throw new System.Exception("Could not set the Cache Size for the specified Server. Please check the 'Cache Size' parameter to be between 128MB and  3.25GB");

                    Collection<string> ResultCollection = new Collection<string>();
                    foreach (System.Management.Automation.PSObject TempLine in PSOutput)
                    {
                        // Keeps only objects that have an id property (trimmed, case-insensitive);
                        // each kept object adds one line for every non-blank string property.
                        if (TempLine.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))                        
                            foreach (System.Management.Automation.PSPropertyInfo TempProperty in TempLine.Properties)
                            {
                                // The as string cast drops any property whose value is not a
                                // string, numeric ones included.
                                if (!String.IsNullOrWhiteSpace(TempProperty.Value as string))
                                {
                                    string TempValue = TempProperty.Value.ToString();
                                    ResultCollection.Add(TempProperty.Name + " : " + TempValue);
                                }
                            }
                    }
                    Output.Set(context, ResultCollection);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        foreach (string TempLine in ResultCollection)
                        {
                            // Tracks each Output line with an empty label, in order.
                            TrackData("", TempLine, context);
                        }
                }
                catch (System.Exception ex)
                {
                    //Creating the log text that will be written on the Log
                    String LogValues = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Adds the inner exception's full text, when present; the errors thrown above
                    // have none.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        LogValues += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Logging the error
                    TrackData("", LogValues, context);

                    //Checking the Paramteter that tells if we execution should stop when there is an error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrows so the workflow stops; without StopOnError the activity ends
                        // and Output stays unset.
                        throw new Exception(LogValues);
                    }
                }
            }
        }

    }
}
