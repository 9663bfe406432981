/*
 * Lists the virtual logical units of one DataCore virtual disk by building a PowerShell script and
 * running it in-process, optionally narrowed to one initiator host. Execute casts the session
 * argument to DataCoreConnection and starts the script with the text Decrypt.TripleDES returns for
 * it. It then appends the Get-DcsVirtualLogicalUnit call and the session's disconnect text, and
 * invokes the script. Each returned object that has an id property becomes one row of 'Name :
 * Value' strings, and its id and LogicalDiskId feed two ID lists. QuotePs escapes every user value
 * placed between single quotes, and any failure is tracked and rethrown only when StopOnError is
 * Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Logical Units")]
    [CustomDescription("Gets all the mirror path information for the specified virtual disks")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers.DCListLogicalUnitsDesigner))]
    public sealed class DCListLogicalUnits : RALVIDORActivityBase
    {
        public DCListLogicalUnits()
        {
        }

        /// <summary>
        /// Typed as object so any workflow value can be bound, but Execute casts it to
        /// DataCoreConnection. A value of another type raises InvalidCastException inside the try
        /// and is reported like any other error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Goes through QuotePs into -VirtualDisk, so a null value becomes an empty quoted argument
        /// rather than an exception here.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Disk")]
        [Description("Enter the name or ID that identifies a virtual disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedVDisk { get; set; }

        /// <summary>
        /// When null or empty, the -InitiatorHost switch is left out of the script entirely and the
        /// cmdlet is not filtered by host.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Initiator Machine")]
        [Description("Enter the Initiator Machine name or ID. If blank all the paths from the specified virtual disk will be listed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InitiatorMachine { get; set; }

        /// <summary>
        /// One inner collection per returned object that has an id property, each holding 'Name :
        /// Value' lines for its non-null properties only.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of collections containing all the information about the existing Logical Units")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Counts rows of Output, not entries of OutputIDs, because a row is added even when its id
        /// value is empty.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Row Count")]
        [Description("Outputs the number of Logical Units found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Only non-empty ids are added, so an index here need not line up with the same index in
        /// Output.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output IDs")]
        [Description("Outputs the IDs of the Logical Units found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputIDs { get; set; }

        /// <summary>
        /// Filled from a case-sensitive match on the property name LogicalDiskId, and empty values
        /// are skipped, so its length can differ from OutputIDs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Logical Disk IDs")]
        [Description("Outputs the ID of the Logical Disk found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputLogicalDiskID { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Returns without running anything or setting any output unless Enabled is exactly the
            // text of YesNo.Yes.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // Example: host Srv'A gives " -InitiatorHost 'Srv''A'", with the quote doubled by
                // QuotePs. The switch is appended right after the -VirtualDisk argument.
                var initMach = string.IsNullOrEmpty(InitiatorMachine.Get(context)) ? string.Empty :
                    " -InitiatorHost '" + QuotePs(InitiatorMachine.Get(context)) + "'";

                var s = (DataCoreConnection)session.Get(context);
                // The script begins with whatever text Decrypt.TripleDES returns for the session's
                // stored connection value. Everything appended below runs after it in the same
                // script.
                var command = Decrypt.TripleDES(s.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                // The result is held in $GetLUNs so that the optional host switch can still be
                // appended to this same cmdlet call before the variable is echoed.
                command += string.Format(" $GetLUNs = Get-DcsVirtualLogicalUnit " +
                "-VirtualDisk '{0}' ", QuotePs(specifiedVDisk.Get(context)));

                command += initMach;

                // Echoing $GetLUNs puts the logical units on the pipeline, which is what Invoke
                // returns as results. The semicolon keeps the disconnect text as a separate
                // statement.
                command += " ; $GetLUNs; ";

                // Get the disconnect string. 
                // It will be invoked into a PowerShell node script it if it is connected to DataCore, 
                // otherwise it will be an empty string
                command += s.getDisconnectString();

                // A new PowerShell instance is created per run, so nothing carries over between
                // executions.
                var ps = PowerShell.Create();
                ps.AddScript(command);

             
                var results = ps.Invoke();
                // HadErrors is captured here because the instance is closed and disposed before it
                // is checked.
                var Errors = ps.HadErrors;

                //disconnect from PS and dispose it
                ps.Runspace.Close();
                ps.Dispose();
              
                //if powershell returns errors
                if (Errors)
                {
                    // Any error record fails the whole run even if some objects were returned, and
                    // the PowerShell error text itself is not carried into this message.
                    throw new Exception("No Logical Units were found for the specified Virtual Disk");
                }

                //main type of output is a big text string,
                //to make it easier to read it needs to be broken into several
                Collection<Collection<string>> OutputCollStr = new Collection<Collection<string>>();

                Collection<string> LUNIDs = new Collection<string>();
                Collection<string> LogicalDiskIDs = new Collection<string>();

                foreach (var psObject in results)
                {
                    //for all results that have the ID property
                    // (to differentiate only the Virtual Logical Disks)
                    if (psObject.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                    {
                        //get specifically the lun ID and add it to the collection if it is not empty
                        var luNID = (from x in psObject.Properties where x.Name.Trim().ToLower().Equals("id") select x.Value.ToString()).FirstOrDefault();
                        // Unlike the id lookup, this matches LogicalDiskId exactly and
                        // case-sensitively. For both lookups, a matching property whose value is
                        // null makes ToString throw, which ends in the catch block.
                        var LogicalDiskID =
                            (from x in psObject.Properties where x.Name.Equals("LogicalDiskId") select x.Value.ToString()).FirstOrDefault();

                        if (!string.IsNullOrEmpty(luNID))
                        {
                            LUNIDs.Add(luNID);
                        }

                        if (!string.IsNullOrEmpty(LogicalDiskID))
                        {
                            LogicalDiskIDs.Add(LogicalDiskID);
                        }

                        //get all the props from the lun, add them in a collection and add the collection to the output
                        var props = new Collection<string>();
                        foreach (PSPropertyInfo prop in psObject.Properties)
                        {
                            //if property is not null

                            if (prop.Value != null)
                            {
                                props.Add(prop.Name + " : " + prop.Value.ToString());
                            }

                        }
                        OutputCollStr.Add(props);

                    }

                }

                // All four outputs are set only after every object has been processed, so an
                // exception in the loop leaves them unset.
                OutputLogicalDiskID.Set(context, LogicalDiskIDs);
               
                OutputCount.Set(context, OutputCollStr.Count);

                Output.Set(context, OutputCollStr);

                OutputIDs.Set(context, LUNIDs);

                //Track Data if requested
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    for (int i = 0; i < OutputCollStr.Count; i++)
                    {
                        for (int j = 0; j < OutputCollStr[i].Count; j++)
                        {
                            var propName = OutputCollStr[i][j].Split(':')[0];
                            // Keys look like LUN[i][j]-Name. For "Size : 10" the split gives "Size
                            // " (length 5), and Substring(6) tracks " 10" with its leading space.
                            TrackData("LUN[" + i + "][" + j + "]-" + propName, OutputCollStr[i][j].Substring(propName.Length + 1), context);
                        }
                    }

                    // Only the logical disk IDs are tracked one by one after the count. OutputIDs
                    // is not tracked here.
                    TrackData(" Count ", OutputCollStr.Count.ToString(), context);
                    var id = 0;
                    foreach (var logicalDiskID in LogicalDiskIDs)
                    {
                        TrackData(" Output LogicalDiskID[" + id + "]", logicalDiskID, context);
                        id++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds one message from the exception and, when present, the full ToString text
                // of its inner exception.
                var ExceptionMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    ExceptionMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // Track Data if requested
                TrackData("", ExceptionMsg, context);

                // When StopOnError is not Yes, the error is only tracked and the activity
                // completes normally with its outputs unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ExceptionMsg);
                }
            }
        }

        // Escapes a value for use inside a single-quoted PowerShell string
        private static string QuotePs(string value)
        {
            // Null becomes empty, so the spliced argument reads ''.
            var escaped = value ?? string.Empty;
            // Doubles the ASCII apostrophe and four Unicode single-quote characters, each of which
            // PowerShell accepts as a single quote. Inside a single-quoted string a doubled quote
            // is literal, so A'B becomes A''B.
            foreach (var quote in new[] { "'", "\u2018", "\u2019", "\u201A", "\u201B" })
            {
                escaped = escaped.Replace(quote, quote + quote);
            }
            return escaped;
        }
    }
}
