/*
 * Looks up SMS_R_system records either by one named property and a value, or by a condition the
 * caller writes, and returns each record's resource id with the searched property and its value.
 * The constructor puts default literal values in the two search inputs. Execute gets a
 * WqlConnectionManager from the connection input through Utils and lets RunQuery build and run the
 * query. It then publishes the results and their count, tracks them when TrackOutputs is Yes, and
 * closes the connection through Utils. Zero rows, or any row that cannot be read, makes RunQuery
 * throw, and Execute turns that into a tracked error.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Gets a list of system info")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [DisplayName("Get System")]
    [Designer(typeof(InfoDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class GetSystem : RALVIDORActivityBase
    {
        /// <summary>
        /// The strings become literal InArguments. A new activity therefore searches with type
        /// ResourceID for the text ComputerName until the designer changes these values.
        /// </summary>
        public GetSystem()
        {
            PropertySearch = "ComputerName";
            SystemSearchType = "ResourceID";
        }

        [DefaultValue("")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [DisplayName("Connection")]
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [DisplayName("Search")]
        [Description("Enter the search property value based on selected type e.g. myDomainName, if type is query you can choose from the following properties(if they are available): Active, AdSiteName, Client, Build, Client, ClientEdition, ClientType, ClientVersion, DistinguishedName, FullDomainName, HardwareID, Obsolete, ResourceType, SID, SMBIOSGUID, VirtualMachineType under the following format property name='value' e.g. AdSiteName='FNP'")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PropertySearch { get; set; }

        [DefaultValue("")]
        [DisplayName("Search Type")]
        [Description("Specify whether to use ResourceId, NetbiosName, FullDomainName, Query")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(SystemEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> SystemSearchType { get; set; }

        /// <summary>
        /// Applied only to the plain value in the non-Query branch: backslashes are doubled before
        /// quotes are prefixed, so PC'01 becomes PC\'01.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Each result is keyed by the record's resourceid. Its value pairs the searched property's
        /// name with that property's value for the record.
        /// </summary>
        private Collection<KeyValuePair<string, KeyValuePair<string, string>>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            Collection<KeyValuePair<string, KeyValuePair<string, string>>> resultList = new Collection<KeyValuePair<string, KeyValuePair<string, string>>>();
            try
            {
                // {0} names the extra column to read back, and {1} receives the where clause.
                string query = "select ResourceId, {0} from SMS_R_system {1}";
                string resultColumnName = "";
                // The text before the first '=' names the column. For example, AdSiteName='FNP'
                // selects ResourceId and AdSiteName with the filter where AdSiteName='FNP', and
                // values are read from AdSiteName. A null search text throws at Split.
                if (SystemSearchType.Get(context) == "Query")
                {
                    var array = PropertySearch.Get(context);
                    query = string.Format(query, array.Split('=')[0], " where " + array);
                    resultColumnName = array.Split('=')[0];
                }
                else
                {
                    var valueSearch = PropertySearch.Get(context);
                    // For example, type NetbiosName with value PC01 selects ResourceId and
                    // NetbiosName with the filter where NetbiosName='PC01'.
                    query = string.Format(query, SystemSearchType.Get(context), " where " + SystemSearchType.Get(context) + "='" + EscapeWql(valueSearch) + "'");
                    resultColumnName = SystemSearchType.Get(context);
                }


                // When the query fails IsQueryValid, nothing runs and an empty collection is
                // returned without an error.
                if (connection.IsQueryValid(query))
                {

                    int count = 0;
                    foreach (IResultObject resObject in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        try
                        {
                            // Read through resultColumnName so that the value matches the searched
                            // property. If this value or resourceid cannot be read, the whole
                            // lookup fails instead of skipping the row.
                            string ResourceId = resObject[resultColumnName].StringValue;
                            KeyValuePair<string, string> kv = new KeyValuePair<string, string>(resultColumnName, ResourceId);
                            KeyValuePair<string, KeyValuePair<string, string>> result = new KeyValuePair<string, KeyValuePair<string, string>>(resObject["resourceid"].StringValue, kv);
                            resultList.Add(result);
                            count++;
                        }
                        catch(Exception ex)
                        {
                            throw ex;
                        }
                    }
                    // Reached only after a valid query, so a valid query with no matching systems
                    // is reported as an error rather than as an empty Output.
                    if(count == 0)
                    {
                        throw new Exception("No systems available");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resultList;
        }

        #region Outputs
        [DisplayName("Output Result")]
        [Description("Outputs a collection of items, grouped by ResourceId as Key and <KeyValuePair<String,String>> as Value, that contains as key the property search and as value the property value")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, KeyValuePair<string, string>>>> Output { get; set; }

        [DisplayName("Output Count")]
        [Description("Outputs the number of systems")]
        [Category("Read-Only Output")]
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

                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    Collection<KeyValuePair<string, KeyValuePair<string, string>>> resultList = RunQuery(context, connection);

                    Output.Set(context, resultList);
                    // OutputCount equals the number of entries in Output, one per returned record.
                    OutputCount.Set(context, resultList.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var item in resultList)
                        {
                            var key = item.Key;
                            var pair = item.Value;
                            // For example, this tracks "Resource Id:16777221 Prop:NetbiosName with
                            // value:PC01".
                            TrackData("Output", "Resource Id:" + key + " Prop:" + pair.Key + " with value:" + pair.Value, context);

                        }
                    }

                    //Close the connection per user context
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Any failure above lands here, including the no-systems exception. Output and
                    // OutputCount are then left unset, and the CloseConnection call is not
                    // reached.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);
                    // With StopOnError set to Yes, a new Exception carrying only this message text
                    // goes to the workflow. Otherwise the activity completes after tracking it.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(errorMessage);
                }
            }
        }
    }
}
