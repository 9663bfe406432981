/*
 * Deletes Configuration Manager computer records from a workflow. Execute turns the bound
 * connection argument into a WqlConnectionManager through Utils.PersistanceConnectionCheck, hands
 * it to DeleteComputerV, and maps the returned code to the string output "true" or "false".
 * DeleteComputerV builds one filter from either the machine name or the resource id argument, runs
 * a WQL query against SMS_R_System and deletes every row returned. It closes and disposes the
 * manager once the query step finishes. Failures surface as exceptions, which Execute turns into a
 * tracked error message and rethrows only when StopOnError is set.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Delete Computer")]
    [CustomDescription("Deletes computer")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
	[System.ComponentModel.Designer(typeof(ActivityLibrary.SCCM.Designers.DeleteSCCM))]
    [ShowInToolbox(true)]
    public sealed class DeleteComputer : RALVIDORActivityBase
    {
        /// <summary> Constructs a new DeleteComputer activity. </summary>
		public DeleteComputer()
        {
        }
        
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }        
		
		[Category("Parameters")]
        [DisplayName("Computer Id")]
        [Description("Enter the computer id (resource id)")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ComputerName { get; set; }

        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the machine name. This parameter takes precedence over the computer id parameter")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> MachineName { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }


        /// <summary>
        /// Returns 0 when at least one SMS_R_System row matched and was deleted, and -1 when the
        /// query matched nothing. The filter values are read from the activity arguments in the
        /// context.
        /// </summary>
        public int DeleteComputerV(NativeActivityContext context, WqlConnectionManager connectionManager, String computerName)
        {            
            // The call is rejected before any query runs only when both arguments are null, empty
            // or whitespace; one non-blank value is enough.
            if (string.IsNullOrWhiteSpace(ComputerName.Get(context)) && string.IsNullOrWhiteSpace(MachineName.Get(context)))
            {
                throw new ArgumentException("Please enter the computer id or machine name");
            }                        
            try
            {
                int exitCode = -1;
                var where = "";
                // A non-blank machine name wins over the resource id, so only one condition ever
                // goes into the where clause. Backslashes are doubled before quotes are escaped,
                // so the backslash added in front of a quote is not doubled again: Lab'1\PC
                // becomes Lab\'1\\PC.
                if (!string.IsNullOrWhiteSpace(MachineName.Get(context)))
                {
                    where = where + " Name = '" + MachineName.Get(context).Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                }
                else if (!string.IsNullOrWhiteSpace(ComputerName.Get(context)))
                {
                    where = where + " ResourceId = '" + ComputerName.Get(context).Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                }

                // Each returned object is deleted in turn, so several systems sharing the name are
                // all removed. exitCode becomes 0 on the first deletion and stays there.
                foreach (var resultObject in connectionManager.QueryProcessor.ExecuteQuery("Select * from SMS_R_System where " + where))
                {
                    resultObject.Delete();
                    exitCode = 0;
                }
                return exitCode;
            }
            catch (Microsoft.ConfigurationManagement.ManagementProvider.SmsException ex)
            {
                // The new exception carries only the SmsException Details text and no inner
                // exception, so Execute's error message has no "Additional error info" part for
                // this case.
                throw new Exception(ex.Details);
            }
            catch (UnauthorizedAccessException unauthorizedAccessException)
            {
                // The access failure is rewrapped with its message alone, in the same way as the
                // SmsException case above.
                throw new Exception(unauthorizedAccessException.Message);
            }
            finally
            {
                // This runs on success and on every exception raised inside the try, so the
                // manager passed in is closed and disposed before control returns to Execute.
                connectionManager.Close();
                connectionManager.Dispose();
            }
            
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with "Yes". Any other value skips the activity entirely
            // and leaves Output unset.
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connectionLocal = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    
                    var result = DeleteComputerV(context, connectionLocal, ComputerName.Get(context));
                    // Only an exit code of 0 yields "true"; -1 means no record matched the filter.
                    if (result == 0)
                    {
                        Output.Set(context, "true");
                    }
                    else
                    {
                        Output.Set(context, "false");
                    }

                    if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (result == 0)
                        {
                            TrackData("Output", "Computer has been deleted", context);
                        }
                        else
                        {
                            TrackData("Output", "Computer has not been deleted", context);
                        }
                    }
                    
                    Classes.Utils.CloseConnection(connection.Get(context), connectionLocal);
                }
                catch (Exception ex)
                {
                    // The message is built from the exception and, when there is one, the full
                    // text of its inner exception.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // Without StopOnError the failure is only tracked and the workflow continues,
                    // with Output left unassigned.
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
