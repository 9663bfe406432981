/*
 * Reads the cache size configured on one DataCore server and returns it as an int from a Flowster
 * activity. One PowerShell script is assembled from the connection's decrypted connect text, a
 * Get-DcsServerCacheSize call for the escaped, single-quoted server name, and the disconnect text,
 * and it runs in a new PowerShell instance. The first non-empty property value in the output is
 * parsed into Output and, if tracking is on, logged under the label OutputCacheSize. Errors are
 * logged, and they are rethrown only when StopOnError is Yes.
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

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Cache Size")]
    [CustomDescription("Returns the cache size that is set on a server")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [Common.ActivityLibrary.Attributes.ShowInToolbox(true)]
    [Designer(typeof(DCGetCacheSizeDesigner))]
    public sealed class DCGetCacheSize : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public DCGetCacheSize()
            : base()
        {

        }

        /// <summary>
        /// Expects the DataCoreConnection from Connect To DataCore; a value of another type fails
        /// the cast in Execute and lands in the catch.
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
        /// An int, so the reported byte count must parse as an Int32; anything that does not parse
        /// gives 0.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the server cache size in Bytes")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, nothing runs and Output is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection GcenterConnector = (DataCoreConnection)session.Get(context);
                    // The decrypted connect text heads the script, ahead of the cmdlet, and the
                    // disconnect text appended after the cmdlet closes it.
                    string Statements = Decrypt.TripleDES(GcenterConnector.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    //Statements
                    Statements += String.Format("$cacheSize = Get-DcsServerCacheSize -Server '{0}'; $cacheSize;", PowerShellQuoting.EscapeSingleQuoted(specifiedServer.Get(context)));
                    Statements += GcenterConnector.getDisconnectString();
                    // A new instance per execution keeps runs independent; it is closed and
                    // disposed right after Invoke.
                    System.Management.Automation.PowerShell PS_GetDefaultCredential = System.Management.Automation.PowerShell.Create();

                    //Add command
                    PS_GetDefaultCredential.AddScript(Statements);

                    //Execute
                    Collection<System.Management.Automation.PSObject> PSOutput = PS_GetDefaultCredential.Invoke();

                    PS_GetDefaultCredential.Runspace.Close();
                    PS_GetDefaultCredential.Dispose();

                    // 0 is the result when the output is empty or holds no property with a
                    // non-empty value.
                    int cacheSizeValue = 0;
                    bool cacheSizeFound = false;
                    foreach (System.Management.Automation.PSObject TempLine in PSOutput)
                    {
                        foreach (System.Management.Automation.PSPropertyInfo TempProperty in TempLine.Properties)
                        {
                            // Takes the first property, in the order the PSObject lists them,
                            // whose value has a non-empty string form; null values are skipped.
                            if (TempProperty.Value != null && !string.IsNullOrEmpty(TempProperty.Value.ToString()))
                            {
                                // The parse result is ignored. A value of 1073741824 yields that
                                // number, while text such as 4GB, or a number above 2147483647,
                                // leaves 0, and the search still stops here.
                                int.TryParse(TempProperty.Value.ToString(), out cacheSizeValue);
                                cacheSizeFound = true;
                                break;
                            }
                        }
                        // The inner break only leaves the property loop; this flag also ends the
                        // outer loop, so later objects cannot overwrite the value.
                        if (cacheSizeFound)
                            break;
                    }
                    // Output is 0 whenever no usable value was found.
                    Output.Set(context, cacheSizeValue);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("OutputCacheSize", cacheSizeValue.ToString(), context);
                }
                catch (System.Exception ex)
                {
                    //Creating the log text that will be written on the Log
                    String LogValues = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Appends the inner exception's full text, when present, so the log shows the
                    // underlying cause.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        LogValues += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Logging the error
                    TrackData("", LogValues, context);

                    //Checking the Paramteter that tells if we execution should stop when there is an error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only with StopOnError set does the failure stop the workflow; otherwise
                        // the activity completes and Output stays unset.
                        throw new Exception(LogValues);
                    }
                }
            }
        }

    }
}
