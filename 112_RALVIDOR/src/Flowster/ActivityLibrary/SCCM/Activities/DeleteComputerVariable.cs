/*
 * Removes one named variable from a Configuration Manager machine's settings. Execute resolves the
 * connection argument through Utils.PersistanceConnectionCheck, calls RunQuery and writes its
 * boolean result to Output. RunQuery settles on a resource id, either a positive ResourceId or one
 * looked up from the machine name through GetResourceIdByName. It then loads the
 * SMS_MachineSettings instance for that id, removes the matching entry from its MachineVariables
 * array and writes the instance back. Missing input, an unknown machine or an absent variable
 * raise exceptions, which Execute tracks and rethrows only when StopOnError is set.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Linq;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Microsoft.ConfigurationManagement.ManagementProvider;
using System.Collections.Generic;

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Delete Computer Variable")]
    [CustomDescription("Deletes a computer variable")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
	[System.ComponentModel.Designer(typeof(ActivityLibrary.SCCM.Designers.DeleteSCCM))]
    [ShowInToolbox(true)]
    public sealed class DeleteComputerVariable : RALVIDORActivityBase
    {
        /// <summary> Constructs a new DeleteComputerVariable activity. </summary>
		public DeleteComputerVariable()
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

        /// <summary>
        /// ResourceId is an int, so leaving it unset gives 0. RunQuery treats 0 like any
        /// non-positive value and falls back to the machine name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Resource Id")]
        [Description("Enter the resource id (in order to get resource ids, use 'List Computers' activity) e.g. '167721'. This parameter takes precedence over the 'Machine Name' parameter")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> ResourceId { get; set; }

        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the machine name (In order to get a list of machine names, use 'List Computers' activity) e.g. 'MachineTest'. In case of multiple machines with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> MachineName { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Name")]
        [Description("Enter the variable name (in order to get variables, use 'Get Computer Variables' activity) e.g. 'VariableName'")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VariableName { get; set; }

        /// <summary>
        /// Returns the ResourceID of the first SMS_FullCollectionMembership row whose Name matches,
        /// or -1 when none does. The loop returns on its first pass, so any later rows are ignored.
        /// Backslashes are doubled before quotes are escaped, so the backslash added before a quote
        /// is not doubled again.
        /// </summary>
        private int GetResourceIdByName(WqlConnectionManager connection, string name)
        {
            foreach (var obj in connection.QueryProcessor.ExecuteQuery("Select * from SMS_FullCollectionMembership where Name='" + name.Replace("\\", "\\\\").Replace("'", "\\'") + "'"))
            {
                return ((IResultObject)obj)["ResourceID"].IntegerValue;
            }
            return -1;
        }

        private bool RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            try
            {
                int resourceIdLocal = ResourceId.Get(context);
                string computerNameLocal = MachineName.Get(context);
                // A positive ResourceId is used as it is, and the name is never consulted. Only a
                // value of 0 or below sends the lookup through the machine name: for example,
                // ResourceId 0 with name MachineTest is resolved by GetResourceIdByName.
                if (resourceIdLocal <= 0)
                {
                    if (string.IsNullOrWhiteSpace(computerNameLocal))
                    {
                        throw new Exception("Please set the 'Resource Id' or the 'Machine Name'");
                    }
                    resourceIdLocal = GetResourceIdByName(connection, computerNameLocal);
                    // The -1 that GetResourceIdByName returns when nothing matches ends up here
                    // and becomes the "could not be found" error.
                    if (resourceIdLocal <= 0)
                    {
                        throw new Exception("The resource could not be found");
                    }
                }
                var query = "Select * from SMS_MachineSettings where resourceID = '" + resourceIdLocal.ToString() + "'";
                IResultObject machine = null;
                // When the provider rejects the query, nothing is read or changed and the method
                // falls through to return false. This is the only path that gives a false result
                // without an exception.
                if (connection.IsQueryValid(query))
                {
                    var results = connection.QueryProcessor.ExecuteQuery(query);

                    int count = 0;
                    // Every row is walked, so machine ends as the last row and count tells whether
                    // any row existed.
                    foreach (IResultObject rec in results)
                    {
                        machine = rec;
                        count++;
                    }
                    if (count == 0)
                    {
                        throw new Exception("Machine does not exist");
                    }
                    // The instance is re-read from the provider before its embedded
                    // MachineVariables array is taken. The array is then edited as a local list.
                    machine.Get();
                    var items = machine.GetArrayItems("MachineVariables");                    
                    // Names are compared with string ==, so the match is exact and case-sensitive,
                    // and only the first match is removed. With entries OSDVar and osdvar, asking
                    // for osdvar removes just the second.
                    var existingVariable = items.FirstOrDefault(r => r["Name"].StringValue == VariableName.Get(context));
                    if (existingVariable == null)
                    {
                        throw new Exception("Variable does not exist");
                    }
                    items.Remove(existingVariable);
                    // Nothing changes on the server until the edited list is set back on the
                    // instance and Put saves it.
                    machine.SetArrayItems("MachineVariables", items);
                    machine.Put();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return false;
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
                        // A false result here comes only from the rejected-query path, because a
                        // missing machine or variable throws instead.
                        if(result)
                        {
                            TrackData("Output", "Operation succeded, variable succesfully deleted", context);
                        }
                        else
                        {
                            TrackData("Output", "Operation failed, no machine variable deleted", context);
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

                    // Without StopOnError the failure is only tracked and the workflow goes on,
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
