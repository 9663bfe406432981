/*
 * Lists DataCore disk pools through PowerShell and returns their string forms along with a count.
 * Execute decrypts the script held by the incoming DataCoreConnection and appends Get-DcsPool,
 * limited to one server when a host name is given. The connection's disconnect script is appended
 * after that, and the whole text runs as one script. Each returned object's BaseObject is
 * converted with ToString into the output collection, whose size also fills OutputCount. Errors
 * become a tracked message, rethrown only when StopOnError is Yes.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Disk Pools")]
    [CustomDescription("Gets all the Disk Pools from a server for the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCListDiskPoolsDesigner))]
    public sealed class DCListDiskPools : RALVIDORActivityBase
    {
        public DCListDiskPools()
            : base()
        { }

        #region Activity Parameters
        //REQUIRED PARAMETERS START//
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]        
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session
        { get; set; }

        //OPTIONAL PARAMETERS START//      
        [Category("Parameters")]
        [DisplayName("Server HostName")]
        [Description("Enter the server HostName from the specified DataCore account. If left blank it will list all the Disk Pools found")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer
        { get; set; }

        /// <summary>
        /// Holds one entry per object the script returns, in the order PowerShell returns them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of names of the existing Disk Pools")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output
        { get; set; }

        /// <summary>
        /// Equals the number of entries in Output, so it is 0 when the script returned nothing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Row Count")]
        [Description("Outputs the number of Disk Pools found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount
        { get; set; }

        #endregion

        /// <summary>
        /// The execute function is where the C# activity is ran.
        /// NativeActivityContext context - Is the context used to get all the variable values when the activity is executed
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not "Yes", nothing runs and no output is set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The collection starts empty, so a script that returns nothing yields an
                    // empty Output and a count of 0.
                    Collection<string> finalOutput = new Collection<string>();
                    // A bound value that is not a DataCoreConnection makes the cast throw, which
                    // is handled by the catch below.
                    DataCoreConnection input = (DataCoreConnection)session.Get(context);
                    // The decrypted connect commands form the start of the script, so they run
                    // before the pool query.
                    string decrypted = Decrypt.TripleDES(input.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Null and empty both select the unfiltered query, which lists pools from
                    // every server; a whitespace-only name is not treated as blank and is sent as
                    // the server name.
                    if (string.IsNullOrEmpty(specifiedServer.Get(context)))
                    {
                        decrypted += "$GetDiskPools= Get-DcsPool ; $GetDiskPools; ";
                    }
                    else
                    {
                        // Example: host SSV1 appends "$GetDiskPools= Get-DcsPool -Server 'SSV1' ;
                        // $GetDiskPools; ", with any quote in the name doubled first.
                        decrypted += "$GetDiskPools= Get-DcsPool -Server '" + EscapeSingleQuotes(specifiedServer.Get(context)) + "' ; $GetDiskPools; ";
                    }
                    decrypted += input.getDisconnectString();
                    PowerShell ps = PowerShell.Create();
                    ps.AddScript(decrypted);
                    // HadErrors is not read here, so only an exception thrown by Invoke reaches
                    // the catch; otherwise whatever objects came back are listed.
                    Collection<PSObject> PSOutput = ps.Invoke();
                    ps.Runspace.Close();
                    ps.Dispose();
                    foreach (PSObject item in PSOutput)
                    {
                        // BaseObject unwraps the PSObject, so each entry is the underlying
                        // object's own ToString.
                        finalOutput.Add(item.BaseObject.ToString());
                    }
                    Output.Set(context, finalOutput);
                    OutputCount.Set(context, finalOutput.Count);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        //track the output array
                        for (int i = 0; i < finalOutput.Count; i++)
                        {
                            // Keys run " DiskPool[0]", " DiskPool[1]" and so on, leading space
                            // included, followed by a " Count " entry; with three pools, that
                            // entry is "3".
                            TrackData(" DiskPool[" + i.ToString() + "]", finalOutput[i], context);
                        }
                        TrackData(" Count ", finalOutput.Count.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception is appended in full through its ToString when one is
                    // present.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                     {
                         errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                     }
                     // The error is tracked under an empty key before StopOnError decides whether
                     // to rethrow it.
                     TrackData("", errorMessage, context);
                    // When StopOnError is not Yes, the failure ends here and Output and
                    // OutputCount stay unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Same escaping as in the vDisk activity: each of the five single-quote characters
        /// PowerShell recognizes is doubled, so O'Brien becomes O''Brien.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''").Replace("\u2018", "\u2018\u2018").Replace("\u2019", "\u2019\u2019").Replace("\u201A", "\u201A\u201A").Replace("\u201B", "\u201B\u201B");
        }
    }
}
