/*
 * Lists the nonshared disk pools of a DataCore account, optionally limited to one server, from a
 * Flowster activity. One PowerShell script is built from the connection's decrypted connect text,
 * a Get-DcsPool -NonShared call with or without -Server, and the disconnect text, and it runs in a
 * fresh PowerShell instance. Each returned object's string form becomes one entry of Output, and
 * OutputCount carries how many entries there are. With tracking on, each entry is logged under an
 * indexed label, followed by the count. Errors are logged, and they are rethrown only when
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

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get NonShared Pools")]
    [CustomDescription("Gets all the nonshared Disk Pools from a server for the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [Common.ActivityLibrary.Attributes.ShowInToolbox(true)]
    [Designer(typeof(DCGetNonSharedPoolsDesigner))]
    public sealed class DCGetNonSharedPools : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public DCGetNonSharedPools()
            : base()
        {

        }

        /// <summary>
        /// Must be the DataCoreConnection from Connect To DataCore, since Execute casts it
        /// directly.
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
        /// This parameter is optional, unlike Server in the sibling activities, because it has no
        /// RequiredArgument. A null or empty value drops the -Server filter.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server HostName")]
        [Description("Enter the server HostName from the specified DataCore account. If left blank it will list all the nonshared Disk Pools found")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        /// <summary>
        /// Holds one string per returned pool object, in pipeline order.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of names of the nonshared Disk Pools")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Equals the number of entries in Output after a successful run, and 0 when no pools come
        /// back.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Row Count")]
        [Description("Outputs the number of nonshared Disk Pools found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity runs nothing and sets neither output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection GcenterConnector = (DataCoreConnection)session.Get(context);
                    // The decrypted connect text begins the script, so the Get-DcsPool call is
                    // appended after it.
                    string Statements = Decrypt.TripleDES(GcenterConnector.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    //Statements
                    if (String.IsNullOrEmpty(specifiedServer.Get(context)))
                    {
                        // Null or empty selects every nonshared pool. A whitespace-only name is
                        // not empty, so it takes the else branch and is sent as -Server ' '.
                        Statements += "$GetDiskPools= Get-DcsPool -NonShared ; $GetDiskPools; ";
                    }
                    else
                    {
                        // The name is escaped for a single-quoted literal, so srv'1 is sent as
                        // 'srv''1'.
                        Statements += String.Format("$GetDiskPools= Get-DcsPool -Server '{0}' -NonShared ; $GetDiskPools; ", PowerShellQuoting.EscapeSingleQuoted(specifiedServer.Get(context)));
                    }
                    // Appending the disconnect text keeps connect, query and disconnect in one
                    // Invoke.
                    Statements += GcenterConnector.getDisconnectString();
                    // A fresh instance per run; it is closed and disposed as soon as Invoke
                    // returns the collection.
                    System.Management.Automation.PowerShell PS_GetDefaultCredential = System.Management.Automation.PowerShell.Create();

                    //Add command
                    PS_GetDefaultCredential.AddScript(Statements);

                    //Execute
                    Collection<System.Management.Automation.PSObject> PSOutput = PS_GetDefaultCredential.Invoke();

                    PS_GetDefaultCredential.Runspace.Close();
                    PS_GetDefaultCredential.Dispose();

                    Collection<string> ResultCollection = new Collection<string>();
                    foreach (System.Management.Automation.PSObject TempLine in PSOutput)
                    {
                        // BaseObject is the underlying .NET object, so each entry is that object's
                        // ToString result rather than a chosen property, and there is no id filter
                        // as in the write-cache activities.
                        ResultCollection.Add(TempLine.BaseObject.ToString());
                    }
                    Output.Set(context, ResultCollection);
                    OutputCount.Set(context, ResultCollection.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        
                        // Labels use the zero-based index with a leading space. Three pools are
                        // tracked as " DiskPool[0]" to " DiskPool[2]", then " Count " with value
                        // 3.
                        for(int i = 0; i< ResultCollection.Count; i++)
                        {
                            TrackData(" DiskPool[" + i.ToString() + "]", ResultCollection[i], context);
                        }
                        TrackData(" Count " , ResultCollection.Count.ToString(), context ); 

                    }
                }
                catch (System.Exception ex)
                {
                    //Creating the log text that will be written on the Log
                    String LogValues = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Adds the inner exception's full text, when present, after the main message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        LogValues += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Logging the error
                    TrackData("", LogValues, context);

                    //Checking the Paramteter that tells if we execution should stop when there is an error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Stops the workflow only when StopOnError is Yes; otherwise both outputs
                        // stay unset and the workflow continues.
                        throw new Exception(LogValues);
                    }
                }
            }
        }

    }
}
