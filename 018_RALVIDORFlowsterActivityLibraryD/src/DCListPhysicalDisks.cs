/*
 * Lists physical disks for a connection as text. It decrypts the stored connect script, appends
 * Get-DcsPhysicalDisk, with a server filter only when one is given, adds the disconnect script,
 * and runs everything in one PowerShell invocation. Each returned object's base-object text
 * becomes one entry in Output, and OutputCount is that entry count. Errors are tracked and
 * rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Language;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Activity with an optional server filter and two outputs, the disk text list and its size,
    /// both set together by Execute when Enabled is "Yes".
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Physical Disk")]
    [CustomDescriptionAttribute("Gets all the existing physical disks from the specified DataCore account")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/DataCore")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DCListPhysicalDisksDesigner))]
    public sealed class DCListPhysicalDisks : RALVIDORActivityBase
    {
        #region Argument Definitions


        //------------Inputs----------//

        /// <summary>
        /// DataCore Connection  Argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Server HostName Argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server HostName")]
        [Description("Enter the server HostName from the specified DataCore account")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }


        //----------------------Output------------------------///
        /// <summary>
        /// Row Count Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Row Count")]
        [Description("Outputs the number of physical disks found")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Output  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of names of the existing physical disks")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        #endregion


        /// <summary>
        /// No defaults are needed, since the only optional input is the server name and an empty
        /// value means no filter.
        /// </summary>
        public DCListPhysicalDisks()
        {


        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Doubles single quotes so that a server name cannot end the quoted -Server argument
            // early; null stays null.
            return value == null ? null : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }


        /// <summary>
        /// Executes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Check the Enabled variable
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Any failure in decrypting, casting, running the script or setting outputs is
                // handled by the single catch block below.
                try
                {
                    // A session input that is not a connection object fails this cast and is
                    // reported through the catch block.
                    var dcConnection = (DataCoreConnection)session.Get(context);
                    // The decrypted text is the connect script, and the disk query and the
                    // disconnect script are appended to it.
                    var passphrase = Decrypt.TripleDES(dcConnection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // Both null and empty count as no server, and the query then covers every
                    // server.
                    if (string.IsNullOrEmpty(specifiedServer.Get(context)))
                    {
                        // Echoing $PhysicalDisk sends the disk objects to the pipeline output that
                        // Invoke returns.
                        passphrase += " $PhysicalDisk = Get-DcsPhysicalDisk  ; $PhysicalDisk;";
                    }
                    else
                    {
                        // For example, the server name "SDS-1" gives -Server 'SDS-1'.
                        passphrase += string.Format("$PhysicalDisk = Get-DcsPhysicalDisk -Server '{0}'; $PhysicalDisk;", EscapeQuotes(specifiedServer.Get(context)));
                    }

                    // Get User Disconnect String
                    passphrase += dcConnection.getDisconnectString();
                    // Create a PowerShell script
                    var resultPowershell = PowerShell.Create();

                    // Add Script to the collector
                    resultPowershell.AddScript(passphrase);

                    // Run the script and Catch result
                    var psOutput = resultPowershell.Invoke();
                    // Runs only when Invoke returns normally, and a thrown script error skips both
                    // Close and Dispose.
                    resultPowershell.Runspace.Close();
                    resultPowershell.Dispose();

                    // Built entirely before either output is set, so Output and OutputCount always
                    // agree.
                    var Result = new Collection<string>();
                    foreach (var item in psOutput)
                    {
                        // Each item is reduced to its base object's ToString text, and anything
                        // else the combined script writes is collected the same way alongside the
                        // disks.
                        Result.Add(item.BaseObject.ToString());
                    }
                    // When no disk comes back, both outputs are still set: an empty collection and
                    // a count of 0. This activity raises no not-found error.
                    Output.Set(context, Result);
                    OutputCount.Set(context, Result.Count);
                    // With two entries, this tracks " Physical Disk[0]" and " Physical Disk[1]",
                    // then " Count " with the value "2". Every key keeps its leading and trailing
                    // spaces.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Loop thru the array and track
                        for (var i = 0; i < Result.Count; i++)
                        {
                            TrackData(" Physical Disk[" + i + "]", Result[i], context);
                        }
                        TrackData(" Count ", Result.Count.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // Joins the exception message with any inner exception text into one string,
                    // which is used for both tracking and rethrowing.
                    var error = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }
                    // The error is tracked under an empty key whether or not the workflow is
                    // stopped.
                    TrackData("", error, context);
                    // When StopOnError is not "Yes", execution continues and both outputs stay
                    // unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
