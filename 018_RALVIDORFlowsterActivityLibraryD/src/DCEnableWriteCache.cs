/*
 * Enables server write caching by running the Enable-DcsServerWriteCache cmdlet in an in-process
 * PowerShell session, then returns the properties of the returned object as text lines. Execute
 * builds one script from three parts in a fixed order: the result of Decrypt.TripleDES over the
 * connection's stored string, the cmdlet call, and the connection's disconnect string. Connecting,
 * enabling and disconnecting therefore all run in a single Invoke. Each output line has the form
 * "Name : value". Failures are tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management.Automation;
using System.Management.Automation.Language;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Enable Write Cache")]
    [CustomDescription("Enables write caching for the specified server. When enabled, all write operations from client hosts will be acknowledged and then written to the back-end storage")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCEnableWriteCacheDesigner))]    
    public sealed class DCEnableWriteCache : RALVIDORActivityBase
    {     
        public DCEnableWriteCache()
        {}

        #region Parameters
        /// <summary>
        /// Must hold the connection object produced upstream. Execute casts it to
        /// DataCoreConnection, so an object of any other type fails the cast and lands in the catch
        /// block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Quoted into the -Server argument. A null value becomes an empty string, so the cmdlet
        /// then receives -Server ''.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the computer name, or ID that identifies the server")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }
        #endregion

        #region Read-Only Output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information that identifies and describes the server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {          
            // Unless Enabled equals the string form of YesNo.Yes, nothing runs and no output is
            // set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection dtConn = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get(context);
                    // The decrypted connection text forms the head of the script. The cmdlet and
                    // disconnect text are appended after it, so this order has to be kept.
                    string scriptToRun = Decrypt.TripleDES(dtConn.getDataCoreConnection(), Globals.GetString(Globals.lsb));                                      

                    // EscapeSingleQuotedStringContent doubles every single quote, so a server name
                    // such as a'b becomes 'a''b' and cannot close the literal early.
                    scriptToRun += string.Format("$enabledServer = Enable-DcsServerWriteCache -Server '{0}'; $enabledServer;", CodeGeneration.EscapeSingleQuotedStringContent(specifiedServer.Get(context) ?? string.Empty));
                    // The disconnect text goes last so that the same Invoke closes the session
                    // after the cmdlet has run.
                    scriptToRun += dtConn.getDisconnectString();

                    PowerShell ps = PowerShell.Create();
                    ps.AddScript(scriptToRun);
                    Collection<PSObject> psOutput = ps.Invoke();                    
                    // The runspace is closed and the instance disposed right after Invoke. The
                    // objects are already collected in psOutput.
                    ps.Runspace.Close();
                    ps.Dispose();

                    Collection<string> results = new Collection<string>();
                    foreach (PSObject p in psOutput)
                    {
                        // Only objects with a property named id are read. The match ignores case
                        // and surrounding spaces, and any other pipeline output is skipped.
                        if (p.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            foreach (PSPropertyInfo ppi in p.Properties)
                            {
                                // For a value that is not a string, `as string` yields null. Only
                                // properties whose value is a non-blank string reach the output,
                                // and numbers, booleans and nested objects are dropped. For
                                // example, Caption = "SRV1" becomes "Caption : SRV1".
                                string valueString = ppi.Value as string;
                                if (!string.IsNullOrWhiteSpace(valueString))
                                {
                                    string val = ppi.Value.ToString();
                                    results.Add(ppi.Name + " : " + val);
                                }
                            }
                        }
                    }
                    Output.Set(context, results);

                    // Each result line is tracked with an empty key.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {                        
                        foreach (string result in results)
                            TrackData("", result, context);                        
                    }
                }
                catch(Exception ex)
                {
                    // The message, with the inner exception's full text appended when present, is
                    // always tracked. It is thrown again as a new Exception only when StopOnError
                    // is Yes. Otherwise the activity completes normally, and Output may be left
                    // unset.
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMsg, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);                   
                }
            }
        }
    }
}
