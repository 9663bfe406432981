/*
 * Turns off write caching on one DataCore server by running a single PowerShell script from a
 * Flowster workflow activity. The script is built in a fixed order: first the decrypted connect
 * text held by the DataCoreConnection that a Connect To DataCore activity produced, then the
 * Disable-DcsServerWriteCache call for the chosen server, then that connection's disconnect text.
 * The returned server object is flattened into "Name : value" lines for Output and, when output
 * tracking is on, logged line by line. Any failure is logged, and it is rethrown only when
 * StopOnError is Yes.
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

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    #region DCDisableWriteCache
    /// <summary>
    /// These attributes place the activity in the toolbox under the Storage/DataCore tree and bind
    /// it to its designer; the display name and description are the texts shown for it.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Disable Write Cache")]
    [CustomDescription("Disables write caching for the specified server. When disabled, all write operations from client hosts will be written directly to the back-end storage and then acknowledged")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [Common.ActivityLibrary.Attributes.ShowInToolbox(true)]
    [Designer(typeof(DCDisableWriteCacheDesigner))]
    public sealed class DCDisableWriteCache : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public DCDisableWriteCache()
            : base()
        {

        }

        /// <summary>
        /// Must hold the DataCoreConnection object from a Connect To DataCore activity, because
        /// Execute casts it directly. Any other type throws InvalidCastException, and a null value
        /// fails on the first method call; both reach the catch below.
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
        /// The server name or ID is passed through EscapeSingleQuoted and wrapped in single quotes,
        /// so srv'1 reaches the cmdlet as 'srv''1' and cannot end the literal early.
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
        /// Set only after a successful run, and only from returned objects that have an id
        /// property; it stays unset when the activity is disabled or fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information that identifies and describes the server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Runs synchronously, and every step from reading the arguments to setting Output sits
        /// inside one try, so any failure takes the logging path below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are string flags from the base class, compared
            // with the text of YesNo.Yes. Any other value counts as No, and a disabled activity
            // does nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection GcenterConnector = (DataCoreConnection)session.Get(context);
                    // Decrypts the connection's stored text with Decrypt.TripleDES and the key
                    // string from Globals; the result opens the script, ahead of the cmdlet
                    // appended next.
                    string Statements = Decrypt.TripleDES(GcenterConnector.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    //Statements
                    Statements += String.Format("$disabledServer = Disable-DcsServerWriteCache -Server '{0}'; $disabledServer;", PowerShellQuoting.EscapeSingleQuoted(specifiedServer.Get(context)));
                    // The disconnect text goes last in the same script, so connect, command and
                    // disconnect all run in one Invoke.
                    Statements += GcenterConnector.getDisconnectString();
                    // Creates a fresh PowerShell instance with its own runspace on each execution,
                    // so no state carries over between runs.
                    System.Management.Automation.PowerShell PS_GetDefaultCredential = System.Management.Automation.PowerShell.Create();

                    //Add command
                    PS_GetDefaultCredential.AddScript(Statements);

                    //Execute
                    Collection<System.Management.Automation.PSObject> PSOutput = PS_GetDefaultCredential.Invoke();

                    // The runspace is closed and the instance disposed straight after Invoke; the
                    // loop below reads PSOutput, which Invoke has already returned.
                    PS_GetDefaultCredential.Runspace.Close();
                    PS_GetDefaultCredential.Dispose();

                    Collection<string> ResultCollection = new Collection<string>();
                    foreach (System.Management.Automation.PSObject TempLine in PSOutput)
                    {
                        // Only objects that have a property named id, compared after trimming and
                        // lowercasing, count as server records; other pipeline output is skipped.
                        if (TempLine.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))                        
                            foreach (System.Management.Automation.PSPropertyInfo TempProperty in TempLine.Properties)
                            {
                                // The as string cast keeps only non-blank string values, so
                                // numbers, booleans and other typed values are left out. For
                                // example, a Caption of SRV1 becomes the line "Caption : SRV1".
                                if (!String.IsNullOrWhiteSpace(TempProperty.Value as string))
                                {
                                    string TempValue = TempProperty.Value.ToString();
                                    ResultCollection.Add(TempProperty.Name + " : " + TempValue);
                                }
                            }
                    }
                    Output.Set(context, ResultCollection);
                    // Each line is tracked with an empty label, in the same order as in Output.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        foreach (string TempLine in ResultCollection)
                        {
                            TrackData("", TempLine, context);
                        }
                }
                catch (System.Exception ex)
                {
                    //Creating the log text that will be written on the Log
                    String LogValues = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is appended in full through ToString, stack trace
                    // included, so the log keeps the underlying cause when the outer message is
                    // generic.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        LogValues += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Logging the error
                    TrackData("", LogValues, context);

                    //Checking the Paramteter that tells if we execution should stop when there is an error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrowing stops the workflow. Without StopOnError the activity ends
                        // normally and Output stays unset.
                        throw new Exception(LogValues);
                    }
                }
            }
        }
        #endregion

    }
}
