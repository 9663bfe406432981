/*
 * Removes one named variable from an SCCM collection's settings as a workflow activity. The
 * collection is picked by id, or by name when the id is blank. Its settings object is then loaded,
 * and the variable array is edited in memory and written back with Put. Execute resolves the
 * connection manager, calls RunQuery and reports the result as a boolean output. RunQuery throws
 * when the collection, its settings or the variable cannot be found, and Execute tracks that
 * message and rethrows it only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{

    /// <summary>
    /// Workflow activity in the SCCM deployment branch of the toolbox, sharing the DeleteSCCM
    /// designer and the base-class Enabled, TrackOutputs and StopOnError flags.
    /// </summary>
    [DisplayName("Delete Collection Variable")]
    [CustomDescription("Deletes a collection variable")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]

    public sealed class DeleteCollectionVariable : RALVIDORActivityBase
    {


        public DeleteCollectionVariable()
        {

        }


        #region INARGUMENT PROPERTIES/PARAMETERS

        /// <summary>
        /// The connect activity's output; Execute converts it with Utils.PersistanceConnectionCheck
        /// and returns it to Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }



        /// <summary>
        /// Takes precedence over CollectionName; only a null, empty or whitespace id makes RunQuery
        /// look the name up.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection id (in order to get collection ids, use 'List Collection' activity) e.g. 'FMP00021'. This parameter takes precedence over the 'Collection Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }


        /// <summary>
        /// When names repeat, the first row the name query returns decides the collection.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name (in order to get collection names, use 'List Collection' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        /// <summary>
        /// Matched against each variable's Name with an exact, case-sensitive string comparison.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Variable Name")]
        [Description("Enter the variable name (in order to get variables, use 'Get Collection Variables' activity) e.g. 'VariableName'")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VariableName { get; set; }

        /// <summary>
        ///
        ///  QUERY METHODS
        ///
        /// </summary>

        private static string EscapeWql(string value)
        {
            // Doubles backslashes before escaping quotes so the added escape backslash stays
            // single; x\y'z becomes x\\y\'z, and null stays null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            // Returns the first matching collection's id, or an empty string when the name matches
            // nothing.
            var Collections = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Collection where Name='" + EscapeWql(name) + "'");
            foreach (IResultObject collection in Collections)
            {
                return (collection["CollectionId"].StringValue);
            }
            return string.Empty;
        }



        /// <summary>
        /// Returns true after the edited settings are written back, and false only when
        /// IsQueryValid rejects the settings select. Every other failure is thrown: blank inputs,
        /// an unknown name, no settings row, or no variable with the given name.
        /// </summary>
        private bool RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            try
            {
                ////   First we check if all needed parameters are filled in correctly
                string value = CollectionId.Get(context);
                string name = CollectionName.Get(context);
                //
                // if collection id is not set, try using collection name
                //
                if (String.IsNullOrWhiteSpace(value))
                {
                    if (String.IsNullOrWhiteSpace(name))
                    {
                        throw new Exception("Please set the 'Collection Id' or the 'Collection Name'");
                    }
                    value = GetCollectionIdByName(connection, name);
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        throw new Exception("The collection could not be found");
                    }
                }

                ////  Then we execute the actual query
                var query = "Select * from SMS_COllectionSettings where CollectionID = '" + EscapeWql(value) + "'";
                IResultObject collectionSettings = null;
                if (connection.IsQueryValid(query))
                {
                    var service = connection.QueryProcessor.ExecuteQuery(query);
                    int resultCount = 0;
                    // When several rows come back, the loop keeps the last one; resultCount is
                    // only checked for zero.
                    foreach (IResultObject x in service)
                    {
                        collectionSettings = x;
                        resultCount++;
                    }
                    if (resultCount == 0)
                    {
                        throw new Exception("Collection does not exist");
                    }
                    // Get refreshes the settings instance from the provider before its
                    // CollectionVariables array is read.
                    collectionSettings.Get();
                    List<IResultObject> resultObjectsList =
                        collectionSettings.GetArrayItems("CollectionVariables");

                    // Only the first variable with a matching name is taken; VariableName is read
                    // again for each element compared.
                    IResultObject ResultObject =
                            resultObjectsList.FirstOrDefault(a => a["Name"].StringValue == VariableName.Get(context));

                    if (ResultObject == null)
                    {
                        throw new Exception("Variable does not exist");
                    }
                    // Removes that single element, so with variables A, B, A and VariableName A
                    // the list becomes B, A.
                    resultObjectsList.Remove(ResultObject);

                    // The shortened list replaces the array on the object, and Put then saves the
                    // object back; without Put the change would stay local.
                    collectionSettings.SetArrayItems("CollectionVariables", resultObjectsList);

                    collectionSettings.Put();

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached only when IsQueryValid rejected the select, since every other path returns
            // true or throws.
            return false;
        }


        /// <remarks>
        /// This parameter is used as output. The parameter will be filled in after the activity is executed
        /// </remarks>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion


        /// <summary>
        /// Nothing runs and Output stays unset unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager connectionManager =
                        Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // RunQuery either returns a boolean or throws, so reaching this line means no
                    // lookup step failed.
                    bool result = RunQuery(context, connectionManager);
                    Output.Set(context, result);

                    #region TRACKING PARTICIPANT

                    // Tracks a success or failure message based on the result, after Output has
                    // been assigned.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        if (result)
                        {
                            TrackData("Output", "Operation succeded, variable succesfully deleted", context);
                        }
                        else
                        {
                            TrackData("Output", "Operation failed, no collection variable deleted", context);
                        }
                    }

                    #endregion TRACKING PARTICIPANT

                    // The connection is closed only on this path, after tracking, when nothing
                    // threw.
                    Classes.Utils.CloseConnection(connection.Get(context), connectionManager);
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text and the full inner exception
                    // text, if any. It is tracked under an empty name and rethrown as a new
                    // exception only when StopOnError is Yes. Otherwise the activity completes
                    // with Output unset if the failure came first.
                    string output = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        output = output + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", output, context);
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(output);
                    }
                }
            }
        }
    }
}
