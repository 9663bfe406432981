/*
 * Reads the variables set on a single Configuration Manager device and returns them as name/value
 * pairs. Execute turns the untyped connection input into a WqlConnectionManager and calls
 * RunQuery. RunQuery reads the Resource Id and Machine Name inputs itself, resolves a resource id,
 * queries SMS_MachineSettings and collects the MachineVariables entries of each returned row.
 * Execute then sets the list and its count, optionally tracks every pair, and closes the
 * connection. Errors are tracked as a message and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Get Computer Variables")]
    [CustomDescriptionAttribute("Gets a list of computer variables")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetComputerVariables : RALVIDORActivityBase
    {
        public GetComputerVariables()
            : base()
        {
        }

        Dictionary<string, int> _folderTypes = new Dictionary<string, int>();

        #region properties

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Resource Id")]
        [Description("Enter the resource id (in order to get resource ids, use 'List Computers' activity) e.g. '167721'. This parameter takes precedence over the 'Machine Name' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> ResourceId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the machine name (In order to get a list of machine names, use 'List Computers' activity) e.g. 'MachineTest'. In case of multiple machines with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        
        #endregion

        /// <summary>
        /// Doubles backslashes first and then escapes single quotes, so a\b'c becomes a\\b\'c; null
        /// stays null.
        /// </summary>
        static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// A device can appear in SMS_FullCollectionMembership once for each collection it belongs
        /// to, so several rows may match. The ResourceID of the first row is returned. When nothing
        /// matches it returns -1, which RunQuery rejects because it is not positive.
        /// </summary>
        int GetResourceIdByName(WqlConnectionManager connection, string name)
        {
            IResultObject results = connection.QueryProcessor.ExecuteQuery("Select * from SMS_FullCollectionMembership where Name='" + EscapeWql(name) + "'");
            foreach (IResultObject resObj in results)
            {
                return resObj["ResourceID"].IntegerValue;
            }

            return -1;
        }

        Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            
            Collection<KeyValuePair<string, string>> _outputFinal = new Collection<KeyValuePair<string, string>>();
            try
            {
                // An unset int argument reads as 0, so any id of zero or less counts as not given
                // and triggers the lookup by machine name.
                int resourceId = ResourceId.Get(context);
                string machineName = MachineName.Get(context);
                if (resourceId <= 0)
                {
                    if (string.IsNullOrWhiteSpace(machineName))
                    {
                        throw new Exception("Please set the 'Resource Id' or the 'Machine Name'");
                    }

                    resourceId = GetResourceIdByName(connection, machineName);
                    if (resourceId <= 0)
                    {
                        throw new Exception("The resource could not be found");
                    }
                }

                // The resource id is an int, so it is placed in the quoted literal without
                // escaping.
                string query = "select * from SMS_MachineSettings where resourceID='" + resourceId.ToString() + "'";

                // When the query is rejected as invalid, no rows are read and an empty list is
                // returned without an error.
                if (connection.IsQueryValid(query))
                {
                    IResultObject results = connection.QueryProcessor.ExecuteQuery(query);
                    foreach (IResultObject item in results)
                    {
                        try
                        {
                            // Reloads the row before its MachineVariables array is read. If any
                            // step throws, the rest of that row is skipped, while pairs already
                            // added from it remain.
                            item.Get();
                            foreach (IResultObject item2 in item.GetArrayItems("MachineVariables"))
                            {
                                string name = item2["Name"].StringValue;
                                string value = item2["Value"].StringValue;

                                _outputFinal.Add(new KeyValuePair<string, string>(name, value));
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _outputFinal;
        }

        
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> of variables where key represents the Variable Name and Value represents the Variable Value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of variables")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }


        /// <summary>
        /// Nothing runs, and no output is set, unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The original connection input is kept and passed back to CloseConnection
                    // together with the manager obtained here.
                    WqlConnectionManager _connection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    Collection<KeyValuePair<string, string>> _result = RunQuery(context, _connection);

                    // The count is taken from the same list that becomes Output, so the two
                    // outputs always agree.
                    OutputCount.Set(context, _result.Count);
                    Output.Set(context, _result);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, string> item in _result)
                        {
                            // Writes one tracking entry per variable, for example "Variable
                            // Name:Role, Value:Web" for a variable named Role with value Web.
                            TrackData("Output", "Variable Name:" + item.Key + ", Value:" + item.Value, context);
                        }
                    }

                    Classes.Utils.CloseConnection(connection.Get(context), _connection);
                }
                catch (Exception ex)
                {

                    // The message holds ex.Message and, when present, the inner exception's full
                    // ToString text. It is tracked under an empty key and is raised again as a new
                    // exception only when StopOnError is Yes.
                    string dataRetTemp = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    //if error has inner exception, add it to track info
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        dataRetTemp = dataRetTemp + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    //Track Error
                    TrackData("", dataRetTemp, context);

                    //if stop on error is true, stop workflow and throw exception
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(dataRetTemp);
                }
            }
        }
    }
}
