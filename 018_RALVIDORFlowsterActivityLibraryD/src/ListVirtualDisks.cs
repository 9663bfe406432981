/*
 * Lists virtual disks by running Get-DcsVirtualDisk, optionally narrowed by server and by disk, in
 * an in-process PowerShell session. It exposes the disks three ways: their captions, one
 * name-to-value dictionary per returned object, and a count of captions. The script is the
 * decrypted connection string, the cmdlet and the disconnect string, in that order, run by one
 * Invoke. Any error record from the run is treated as failure and routed to the catch block, and
 * so is finding no caption at all. That block tracks the message and rethrows only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Virtual Disks")]
    [CustomDescription("Gets all the virtual disks from a server ")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCListVirtualDiskDesigner))]
    public sealed class ListVirtualDisks : RALVIDORActivityBase
    {
        
        public ListVirtualDisks()
        {}

        #region Parameters
        /// <summary>
        /// Must be the connection object from the connect activity, because Execute casts it to
        /// DataCoreConnection.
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
        /// Optional. If it is null or empty, the -Server argument is left out of the command.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the name or ID that identifies the server")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> specifiedServer { get; set; }

        /// <summary>
        /// Optional. If it is null or empty, the -VirtualDisk argument is left out of the command.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Disk")]
        [Description("Enter the virtual disk")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> virtualDisk { get; set; }
        #endregion

        #region Read-Only Output
        [Category("Read-Only Output")]
        [DisplayName("Output Names")]
        [Description("Outputs a collection of virtual disk names.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputNames { get; set; }


        /// <summary>
        /// Unlike OutputNames, this holds one dictionary for every returned object, including
        /// objects without a caption.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Data")]
        [Description("Outputs a collection of virtual disk names and properties. Return type: Collection<Dictionary<string,string>>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string,string>>> Output { get; set; }

        /// <summary>
        /// Counts captions, not dictionaries, so it can be smaller than the number of entries in
        /// Output Data.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of virtual disks found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The check uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so a value made
                    // only of spaces still produces a -Server argument. Single quotes inside the
                    // value are doubled by EscapeSingleQuotedStringContent.
                    string server = string.IsNullOrEmpty(specifiedServer.Get(context)) ? string.Empty : string.Format(" -Server '{0}'", CodeGeneration.EscapeSingleQuotedStringContent(specifiedServer.Get(context)));
                    string vDisk = string.IsNullOrEmpty(virtualDisk.Get(context)) ? string.Empty : string.Format(" -VirtualDisk  '{0}'", CodeGeneration.EscapeSingleQuotedStringContent(virtualDisk.Get(context)));                                       

                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection dtConn = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get(context);
                    string scriptToRun = Decrypt.TripleDES(dtConn.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // With both filters empty, the command becomes " $GetvDisks =
                    // Get-DcsVirtualDisk  ; $GetvDisks; ", which lists every disk. The trailing
                    // $GetvDisks writes the stored objects to the pipeline output.
                    scriptToRun += string.Format(" $GetvDisks = Get-DcsVirtualDisk {0} {1}; $GetvDisks; ", server, vDisk);
                    scriptToRun += dtConn.getDisconnectString();                                        

                    PowerShell ps = PowerShell.Create();
                    ps.AddScript(scriptToRun);
                    Collection<PSObject> psOutput = ps.Invoke();                    
                    // HadErrors is read before the instance is closed and disposed. Any error
                    // record from the run, even alongside valid output, discards all results and
                    // is reported as no disks found.
                    bool containsErrors = ps.HadErrors;
                    ps.Runspace.Close();
                    ps.Dispose();
              
                    if (containsErrors)
                        throw new Exception("No virtual disks were found");

                    Collection<string> vDiskResults = new Collection<string>();
                    Collection<Dictionary<string, string>> dCollection = new Collection<Dictionary<string, string>>();

                    foreach (PSObject p in psOutput)
                    {                 
                        // The first pass collects names only. The Caption property is matched
                        // case-sensitively, and objects that lack it or whose caption text is
                        // empty add nothing.
                        if (p.Properties.Any(x => x.Name.Equals("Caption")))
                        {
                            string valueString = p.Properties.Where(x => x.Name.Equals("Caption")).Select(x => x.Value.ToString()).FirstOrDefault();
                            if (!string.IsNullOrEmpty(valueString))
                            {
                                vDiskResults.Add(valueString);
                            }
                        }  
                    }                    

                    // The second pass covers every object, so Output Data and OutputNames can
                    // differ in length.
                    foreach (PSObject p in psOutput)
                    {
                        Dictionary<string, string> resultDict = new Dictionary<string, string>();                        
                        foreach (PSPropertyInfo ppi in p.Properties)
                        {
                            // Properties with a null value or a null name are skipped, so absent
                            // values never appear as keys.
                            if(ppi.Value != null && ppi.Name != null)
                            {
                                // For a duplicate property name, the last value seen is kept
                                // rather than Dictionary.Add throwing.
                                if (resultDict.ContainsKey(ppi.Name))
                                {
                                    resultDict[ppi.Name] = ppi.Value.ToString();
                                }
                                else
                                {
                                    resultDict.Add(ppi.Name, ppi.Value.ToString());
                                }
                            }                            
                        }                            
                        dCollection.Add(resultDict);
                    }

                    // Output Data is set before the caption check, so it is already assigned when
                    // the next line throws.
                    Output.Set(context, dCollection);

                    // Objects may be returned while none of them has a non-empty Caption. This is
                    // reported as a failure, after Output Data has already been filled.
                    if (vDiskResults.Count == 0)
                        throw new Exception("The storage name parameter is not set for the virtual disks found");

                    OutputNames.Set(context, vDiskResults);
                    OutputCount.Set(context, vDiskResults.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each name is tracked under the key " vDisk[i]", with a leading space,
                        // followed by the total count.
                        for (int i = 0; i < vDiskResults.Count; i++)
                            TrackData(" vDisk[" + i.ToString() + "]", vDiskResults[i], context);                        

                        TrackData(" Count ", vDiskResults.Count.ToString(), context);
                    }
                }
                catch(Exception ex)
                {
                    // The message is always tracked, with the inner exception text added when
                    // present. It is rethrown only when StopOnError is Yes, and otherwise the
                    // remaining outputs stay unset.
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
