/*
 * Removes one DataCore virtual logical unit by running a PowerShell script in-process. The script
 * is built from the session's connection text, a Remove-DcsVirtualLogicalUnit call on the escaped
 * ID, and the session's disconnect text. Success is judged only by whether PowerShell reported
 * errors. OutputStatus is true when it did not and false when it did, and the failure is then
 * tracked and rethrown only if StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove Logical Units")]
    [CustomDescription("Removes the mirror path for the specified logical disk on a server")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers.DCRemoveLogicalUnitDesigner))]
    public sealed class DCRemoveLogicalUnit : RALVIDORActivityBase
    {
        public DCRemoveLogicalUnit()
        {
        }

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
        /// Passed through QuotePs into -VirtualLogicalUnit, so a null value is sent as an empty
        /// quoted ID rather than rejected here.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Logical Unit")]
        [Description("Enter the ID that identifies a virtual logical unit or use the 'Output IDs' parameter from List Logical units activity to obtain the ID of the Virtual Logical Unit")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedLUN { get; set; }

        /// <summary>
        /// Set only once the PowerShell run has finished. A failure before that, such as a bad
        /// session cast, leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the result status of the removing action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns at once and leaves OutputStatus unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                var s = (DataCoreConnection)session.Get(context);
                // The script begins with the text Decrypt.TripleDES returns for the session's
                // stored connection value.
                var command = Decrypt.TripleDES(s.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                // Echoing $RemoveLUN puts any cmdlet output on the pipeline, but the results of
                // Invoke are discarded and only HadErrors decides the outcome.
                command += string.Format(" $RemoveLUN = Remove-DcsVirtualLogicalUnit " +
                " -VirtualLogicalUnit '{0}' ; $RemoveLUN ; ", QuotePs(specifiedLUN.Get(context)));

                // Get the disconnect string. 
                // It will be invoked into a PowerShell node script it if it is connected to DataCore, 
                // otherwise it will be an empty string
                command += s.getDisconnectString();

                var ps = PowerShell.Create();
                ps.AddScript(command);

                ps.Invoke();
                // Captured before the instance is closed and disposed below.
                var Errors = ps.HadErrors;
                
                ps.Runspace.Close();
                ps.Dispose();


                if (Errors)
                {
                    // False is written before the throw so that, when StopOnError is not Yes, the
                    // workflow still completes with a readable false result.
                    OutputStatus.Set(context, false);
                    // Every PowerShell error is reported with this message, whatever the error
                    // records actually say.
                    throw new Exception("Logical Unit could not be found");
                }
                else
                {
                    OutputStatus.Set(context, true);

                    //Track Data if requested
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the value set just above, so it tracks True on this path.
                        TrackData(" OutputStatus ", OutputStatus.Get(context).ToString(), context);
                    }
                }
            }
            catch (Exception ex)
            {
                var ExceptionMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    ExceptionMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // Track Data if requested
                TrackData("", ExceptionMsg, context);

                // With StopOnError not Yes, the error is only tracked and execution continues
                // after this activity.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ExceptionMsg);
                }
            }
        }

        // Escapes a value for use inside a single-quoted PowerShell string
        private static string QuotePs(string value)
        {
            // Null becomes empty, so the cmdlet receives ''.
            var escaped = value ?? string.Empty;
            // Doubling each single-quote form makes it a literal inside the quoted argument, e.g.
            // L'1 becomes L''1.
            foreach (var quote in new[] { "'", "\u2018", "\u2019", "\u201A", "\u201B" })
            {
                escaped = escaped.Replace(quote, quote + quote);
            }
            return escaped;
        }
    }
}
