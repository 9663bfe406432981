/*
 * Deletes a Configuration Manager console folder chosen by name. Execute resolves the connection
 * argument with Utils.PersistanceConnectionCheck, calls RunQuery and stores its boolean in Output.
 * RunQuery looks up SMS_ObjectContainerNode rows with that name and passes the container node id
 * of the first usable row to DeleteConsoleFolder. DeleteConsoleFolder opens that node by object
 * path and deletes it. A false result covers both a name with no folder and a delete that the
 * provider refused.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Microsoft.ConfigurationManagement.ManagementProvider;

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Delete Folder")]
    [CustomDescription("Deletes a folder by name")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
	[System.ComponentModel.Designer(typeof(ActivityLibrary.SCCM.Designers.DeleteSCCM))]
    [ShowInToolbox(true)]
    public sealed class DeleteFolder : RALVIDORActivityBase
    {
        /// <summary> Constructs a new DeleteFolder activity. </summary>
		public DeleteFolder()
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
        [DisplayName("Folder Name")]
        [Description("Enter the folder name. e.g. 'MyFolder'")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> FolderName { get; set; }

        /// <summary>
        /// Builds the object path from the node id, so 42 gives
        /// SMS_ObjectContainerNode.ContainerNodeID=42, then fetches that instance and deletes it.
        /// An SmsException from either step becomes false; any other exception propagates to the
        /// caller.
        /// </summary>
        public bool DeleteConsoleFolder(WqlConnectionManager connection, int nodeID)
        {
            var folderPath = "SMS_ObjectContainerNode.ContainerNodeID=" + nodeID.ToString();
            try
            {
                var folder = connection.GetInstance(folderPath);
                folder.Delete();
                return true;
            }
            catch (SmsException)
            {
                return false;
            }
        }

        private bool RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            bool state = false;

            try
            {
                var folderName = FolderName.Get(context);
                // A null folder name concatenates as an empty string, so the filter becomes name =
                // '' rather than failing here. Backslashes are doubled before quotes are escaped
                // so the quote escape is not doubled.
                var query = "Select containerNodeId from SMS_ObjectContainerNode where name = '" + (folderName == null ? null : folderName.Replace("\\", "\\\\").Replace("'", "\\'")) + "'";
                // If the provider rejects the query, the lookup is skipped and state stays false.
                if (connection.IsQueryValid(query))
                {
                    foreach (IResultObject rec in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        // The method returns after the first row whose id is read and whose delete
                        // call returns, whether true or false, so later folders sharing the name
                        // are untouched. A row is skipped and the next one tried only when reading
                        // its id or DeleteConsoleFolder throws something other than SmsException;
                        // the empty catch absorbs that exception.
                        try
                        {
                            var containerNodeId = rec["containerNodeId"].IntegerValue;
                            state = DeleteConsoleFolder(connection, containerNodeId);
                            return state;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached when nothing matched or every row threw, and gives false.
            return state;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result of the operation")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connectionLocal = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    var result = RunQuery(context, connectionLocal);              

                    // Update the activity output properties for use in other activities
                    Output.Set(context, result);

                    if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The false branch also covers a matched folder whose delete raised
                        // SmsException inside DeleteConsoleFolder.
                        if(result)
                        {
                            TrackData("Output", "Operation succeded", context);
                        }
                        else
                        {
                            TrackData("Output", "Operation failed, no folder was found with that name", context);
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
