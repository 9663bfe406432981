/*
 * Looks up one computer in an SCCM site over WQL and returns its attributes as a string dictionary
 * on a workflow output. Execute turns the connection input into a WqlConnectionManager. It then
 * builds a query on SMS_R_System from either the name or the numeric resource id, and copies
 * properties of each returned row into the dictionary under fixed keys. Each property is read in
 * its own try block, so one unreadable value becomes an empty string and the rest are still read.
 * Errors become a tracked message and are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Enabled, TrackOutputs, StopOnError and TrackData come from RALVIDORActivityBase, and the
    /// three settings are compared with the text of YesNo.Yes.
    /// </summary>
    [DisplayName("Get Computer Info")]
    [CustomDescription("Gets computer details")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetComputerInfo_2 : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Read from the context twice: once to get the WqlConnectionManager through
        /// Utils.PersistanceConnectionCheck, and again with that manager in Utils.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used only when ComputerName is null, and it must parse as an int or no query text is
        /// built.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer Id")]
        [Description("Enter the computer id (Resource Id). This Id can be obtained by using 'List Computers' activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerId { get; set; }

        /// <summary>
        /// Checked first: any non-null value, even an empty string, selects the name query and
        /// ComputerId is then ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer Name")]
        [Description("Enter the Computer Name. This parameter takes precedence over Computer Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        #endregion
        #region Outputs
        /// <summary>
        /// Keys are fixed strings, some with spaces ("Agent Site", "Mac Address", "Resource Id",
        /// "Resource Names"); a value that cannot be read is stored as "" rather than left out.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - as Dictionary. To access the values use  OutputVariable.Item(\"Name\") case sensitive! Available Keys: Agent Site, IPAddresses, Mac Address, Name, AMTFullVersion, NetbiosName, SNMPCommunityName, Resource Id, Resource Names")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }
        #endregion

        /// <summary>
        /// Doubles backslashes before escaping single quotes, because the reverse order would
        /// double the backslash just put in front of each quote. Example: O'Brien becomes O\'Brien,
        /// and a\b becomes a\\b.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        
        #region Execute
        /// <summary>
        /// Does nothing unless Enabled is Yes, and Output is then left unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A failure here skips the inner handler and goes straight to the outer catch,
                    // so no query runs and Output is not set.
                    WqlConnectionManager connection2 = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    try
                    {
                        // Stays empty when both inputs are null or the id does not parse;
                        // IsQueryValid then decides whether anything runs.
                        string query = "";
                        if (ComputerName.Get(context) != null)
                            query = "select AgentSite, Client, IPAddresses, MACAddresses, Name, NetbiosName, ResourceId, ResourceNames from SMS_R_System where Name = '" + EscapeWql(ComputerName.Get(context)) + "'";
                        else if (ComputerId.Get(context) != null)
                        {
                            int resourceId;
                            // Parsing first keeps the id clause numeric and unquoted: "42" gives
                            // ResourceId=42, while "abc" leaves the query empty.
                            if (int.TryParse(ComputerId.Get(context), out resourceId))
                                query = "select AgentSite, Client, IPAddresses, MACAddresses, Name, NetbiosName, ResourceId, ResourceNames from SMS_R_System where ResourceId=" + resourceId;
                        }

                        // Rows are copied in order into one dictionary with Add. A second row hits
                        // duplicate keys, so Add throws in both the try and the catch, and control
                        // moves to the handler below with the first row's values kept.
                        if (connection2.IsQueryValid(query)) 
                            foreach (var device in connection2.QueryProcessor.ExecuteQuery(query))
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("retrunvalue", device.ToString(), context);
                                // Only the first element of the AgentSite array is kept; a null or
                                // empty array falls back to "".
                                try { data.Add("Agent Site", device["AgentSite"].StringArrayValue[0]); }
                                catch { data.Add("Agent Site", ""); }
                                try
                                {
                                    string IPAddresses = "";
                                    foreach (string a in device["IPAddresses"].StringArrayValue)
                                        IPAddresses += a + ";";
                                    data.Add("IPAddresses", IPAddresses.Remove(IPAddresses.Length - 1, 1));
                                }
                                catch { data.Add("IPAddresses", ""); }
                                try
                                {
                                    string Mac = "";
                                    foreach (string a in device["MACAddresses"].StringArrayValue)
                                        Mac += a + ";";
                                    data.Add("Mac Address", Mac.Remove(Mac.Length - 1, 1));
                                }
                                catch (Exception e)
                                {
                                    // Unlike the other fields, a failed MAC read is also tracked
                                    // under "mac" with its exception message.
                                    TrackData("mac",e.Message,context);
                                    data.Add("Mac Address", ""); 
                                }
                                // Scalar properties are read with StringValue, and any exception
                                // during the lookup stores "" for that key.
                                try { data.Add("AMTFullVersion", device["AMTFullVersion"].StringValue); }
                                catch { data.Add("AMTFullVersion", ""); }
                                try { data.Add("Name", device["Name"].StringValue); }
                                catch { data.Add("Name", ""); }
                                try { data.Add("NetbiosName", device["NetbiosName"].StringValue); }
                                catch { data.Add("NetbiosName", ""); }
                                try { data.Add("SNMPCommunityName", device["SNMPCommunityName"].StringValue); }
                                catch { data.Add("SNMPCommunityName", ""); }
                                try { data.Add("Resource Id", device["ResourceId"].StringValue); }
                                catch { data.Add("Resource Id", ""); }
                                try
                                {
                                    string ResourceNames = "";
                                    foreach (string a in device["ResourceNames"].StringArrayValue)
                                        ResourceNames += a + ";";
                                    data.Add("Resource Names", ResourceNames.Remove(ResourceNames.Length - 1, 1));
                                }
                                catch { data.Add("Resource Names", ""); }
                            }
                    }
                    catch (Exception e)
                    {
                        // When StopOnError is not Yes, control falls through and Output is still
                        // set with whatever keys were added. When it is Yes, the new exception
                        // lands in the outer handler, which tracks a second message wrapping this
                        // one and throws again.
                        string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                        // The inner exception is appended with ToString, so its type and stack
                        // trace are included, not just its message.
                        if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        { message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\""; }
                        TrackData("", message, context);
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            throw new Exception(message);
                    }

                    Output.Set(context, data);
                    // Each pair is tracked as "Key:Value", for example "Name:PC01".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        foreach (KeyValuePair<string, string> keyValuePair in data)
                            TrackData("Output", keyValuePair.Key + ":" + keyValuePair.Value, context);
                    // Reached only when nothing escaped to the outer catch, so an exception thrown
                    // above skips the close.
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(connection.Get(context), connection2);
                }
                catch (Exception e)
                {
                    // Catches failures from the connection check, Output.Set, tracking and
                    // closing, plus the rethrow from the inner handler.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    { message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\""; }
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
        #endregion
    }
}
