/*
 * Reads the members of one SCCM collection through a WQL query and returns them as a list of
 * per-resource property lists. Execute is the workflow entry point. When the activity is enabled,
 * it turns the Connection input into a WqlConnectionManager, calls RunQuery and stores the result
 * in Output. It then optionally writes every property through TrackData and closes the connection.
 * RunQuery picks the collection by id or by name, runs a join query, and copies each record's
 * non-empty properties into name/value string pairs. Failures from either step reach Execute's
 * catch, which logs them and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;




namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities

{
    /// <summary>
    /// Workflow activity for the SCCM deployment toolbox path; the attributes only describe how the
    /// designer lists and draws it, and the work it does is in Execute and RunQuery below.
    /// </summary>
    [DisplayName("Get Collection Members")]
    [CustomDescription("Gets all members from Collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetCollectionMembers : RALVIDORActivityBase
        
    {
        
        /// <summary>
        /// Nothing is prepared here; the arguments are read from the context only when Execute
        /// runs.
        /// </summary>
        public GetCollectionMembers()

        {
       

        }


        /// <summary>
        /// Typed as object. Execute hands it to Utils.PersistanceConnectionCheck to get the
        /// WqlConnectionManager used for the query, and later passes this same value again to
        /// CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used only when CollectionId is null, empty or whitespace; a null value is read as an
        /// empty string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name. e.g. 'All Systems'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        /// <summary>
        /// Checked first in RunQuery; any non-whitespace value here makes CollectionName ignored
        /// even when both are set.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection Id. This parameter takes precedence over the 'Collection Name' parameter (In order to get a list of all collection names and ids, please use 'List Collections' activity). E.g. 'SMS00001'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        /// <summary>
        /// Builds the WQL join of SMS_FullCollectionMembership and SMS_Collection for one
        /// collection and runs it on the given connection. Returns one entry per member whose
        /// ResourceID is a positive integer: the key is that id as a string, and the value is the
        /// member's properties kept by the per-field checks. Returns an empty list without error
        /// when the connection rejects the query text.
        /// </summary>
        private Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            // Each item pairs a resource id with its property list; Collection does not check
            // keys, so the same id appears twice if the query returns that record twice.
            var results = new Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>>();
            try
            {
                // Null arguments become empty strings so the IsNullOrWhiteSpace checks below can
                // choose the filter without separate null handling.
                string cName = CollectionName.Get(context) ?? "";
                string cId = CollectionId.Get(context) ?? "";
                string cfilter = "";
                
                // The WHERE clause ends with a trailing 'and', so one of the branches below must
                // append the collection condition; that is why the no-filter case throws instead
                // of running.
                string query =
                    "select f.name,f.clientcerttype, f.clienttype, f.deviceowner, f.domain, f.isactive, f.isalwaysinternet, f.isapproved, f.isassigned, f.isblocked, f.isclient, f.isdecommissioned, f.isdirect, f.isinternetenabled, f.isobsolete, f.isvirtualmachine , f.resourceid, f.resourcetype,f.sitecode, f.smsid "
                    + " from  SMS_FullCollectionMembership as f, SMS_Collection as C where f.CollectionID=C.CollectionID and ";


                // Id wins over name: with CollectionId 'SMS00001' and CollectionName 'All
                // Systems', the query filters on c.collectionId='SMS00001' only.
                if (!string.IsNullOrWhiteSpace(cId))
                {
                    query += "c.collectionId='{0}'";
                    cfilter = cId;
                }
                else if (!string.IsNullOrWhiteSpace(cName))
                {
                    query += "c.name='{0}'";
                    cfilter = cName;
                }
                else
                {
                    // Neither argument has text, so no condition can close the WHERE clause; the
                    // outer handler rethrows this and it reaches Execute's catch.
                    throw new Exception("You must specify collection id or collection name");

                }

                // Backslashes are doubled before quotes are escaped; in the other order the
                // backslash put in front of each quote would itself be doubled. Example: O'Brien
                // becomes O\'Brien, and a\b becomes a\\b.
                cfilter = cfilter.Replace("\\", "\\\\").Replace("'", "\\'");
                // The placeholder sits between single quotes in the query text, so the escaped
                // value lands inside them.
                query = string.Format(query,cfilter);


                // When the connection reports the query as invalid, nothing is executed, the
                // member count check is skipped and the empty list is returned.
                if (connection.IsQueryValid(query))
                {

                 
                    var queryResults = connection.QueryProcessor.ExecuteQuery(query);

                    // Counts every record returned, including ones later left out for lacking a
                    // positive ResourceID, so a collection whose records all lack one returns an
                    // empty list rather than throwing.
                    var collectionMembersCount = 0;
                    foreach (var record in queryResults)
                    {
                        collectionMembersCount++;
                        // Property list for this record; it is kept only if the ResourceID block
                        // further down adds it to results.
                        var localCollection = new Collection<KeyValuePair<string, string>>();
                        // Outer guard for the property copy. Name and SMSID have no try of their
                        // own, so an exception reading either one skips the rest of this block.
                        // The ResourceID block after it still runs, and the member is kept with
                        // whatever properties were added so far.
                        try
                        {
                            // Unlike the fields below, Name is read without a PropertyNames check;
                            // a blank or null name is left out of the list.
                            if (!string.IsNullOrWhiteSpace(record["Name"]?.StringValue ?? ""))
                            {
                                var s = record["Name"]?.StringValue ?? "";
                                var p = new KeyValuePair<string, string>("Name", s);
                                localCollection.Add(p);
                            }
                            
                            // Each optional field has its own try, so a failing read drops only
                            // that field; the PropertyNames check skips fields the record does not
                            // carry.
                            try
                            {
                                if (record.Properties.PropertyNames.Contains("ClientCertType"))
                                {
                                    // Integer fields are kept only when positive; a null value
                                    // maps to -1 and is skipped. Example: ClientCertType 2 is
                                    // stored as "2", while 0 or null adds nothing.
                                    if ((record["ClientCertType"]?.IntegerValue ?? -1) > 0)
                                    {
                                        int? t1 = record["ClientCertType"]?.IntegerValue;
                                        // t1 is non-null after the positive check, so ToString
                                        // gives the digits and the ?? fallback never applies.
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("ClientCertType", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            { 
                                
                            }
                                
 

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("ClientType"))
                                {
                                    // Same positive-only rule as ClientCertType: a ClientType of 0
                                    // is left out.
                                    if ((record["ClientType"]?.IntegerValue ?? -1) > 0)
                                    {
                                        int? t1 = record["ClientType"]?.IntegerValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("ClientType", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("DeviceOwner"))
                                {
                                    // DeviceOwner follows the integer rule, so zero, negative or
                                    // null values add no pair.
                                    if ((record["DeviceOwner"]?.IntegerValue ?? -1) > 0)
                                    {
                                        int? t1 = record["DeviceOwner"]?.IntegerValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("DeviceOwner", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("Domain"))
                                {
                                    // String fields are kept only when they contain non-whitespace
                                    // text, so an empty or null Domain adds no pair.
                                    if (!string.IsNullOrWhiteSpace(record["Domain"]?.StringValue ?? ""))
                                    {
                                        var s = record["Domain"]?.StringValue ?? "";
                                        var p = new KeyValuePair<string, string>("Domain", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }


                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsActive"))
                                {

                                    // Boolean fields are kept only when true. A missing IsActive
                                    // key can therefore mean false, null, not present in the
                                    // record or a failed read.
                                    if (record["IsActive"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsActive"]?.BooleanValue;
                                        // Only true reaches this line, so the stored text is
                                        // always "True".
                                        var s = t1.ToString() ?? "";
                                        var p_ = new KeyValuePair<string, string>("IsActive", s);
                                        localCollection.Add(p_);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsAlwaysInternet"))
                                {

                                    if (record["IsAlwaysInternet"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsAlwaysInternet"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p_ = new KeyValuePair<string, string>("IsAlwaysInternet", s);
                                        localCollection.Add(p_);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsApproved"))
                                {
                                    // IsApproved is read through IntegerValue, unlike the
                                    // neighbouring Is flags, and is kept only when above zero.
                                    if ((record["IsApproved"]?.IntegerValue ?? -1) > 0)
                                    {
                                        int? t1 = record["IsApproved"]?.IntegerValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsApproved", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsBlocked"))
                                {
                                    // IsBlocked, like the other boolean flags, appears in the list
                                    // only as "True".
                                    if (record["IsBlocked"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsBlocked"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsBlocked", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsClient"))
                                {
                                    if (record["IsClient"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsClient"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsClient", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsDecommissioned"))
                                {
                                    // IsDecommissioned follows the same true-only rule, so
                                    // decommissioned members can be found by the presence of this
                                    // key.
                                    if (record["IsDecommissioned"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsDecommissioned"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsDecommissioned", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsDirect"))
                                {
                                    if (record["IsDirect"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsDirect"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsDirect", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }


                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsInternetEnabled"))
                                {
                                    if (record["IsInternetEnabled"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsInternetEnabled"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsInternetEnabled", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsObsolete"))
                                {
                                    if (record["IsObsolete"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsObsolete"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsObsolete", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("IsVirtualMachine"))
                                {
                                    // Last of the boolean flags; a false IsVirtualMachine leaves
                                    // no pair.
                                    if (record["IsVirtualMachine"]?.BooleanValue ?? false)
                                    {
                                        bool? t1 = record["IsVirtualMachine"]?.BooleanValue;
                                        var s = t1.ToString() ?? "";
                                        var p = new KeyValuePair<string, string>("IsVirtualMachine", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("ResourceType"))
                                {
                                    if ((record["ResourceType"]?.IntegerValue ?? -1) > 0)
                                    {
                                        int? t1 = record["ResourceType"]?.IntegerValue;
                                        // There is no ?? here, unlike the neighbouring fields; t1
                                        // is non-null after the positive check, so the result is
                                        // the same.
                                        var s = t1.ToString();
                                        var p = new KeyValuePair<string, string>("ResourceType", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            try
                            {
                                if (record.Properties.PropertyNames.Contains("SiteCode"))
                                {
                                    // SiteCode follows the string rule: blank or null values are
                                    // dropped.
                                    if (!string.IsNullOrWhiteSpace(record["SiteCode"]?.StringValue ?? ""))
                                    {
                                        var s = record["SiteCode"]?.StringValue ?? "";
                                        var p = new KeyValuePair<string, string>("SiteCode", s);
                                        localCollection.Add(p);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            // SMSID has no try of its own; a failure here falls to the outer
                            // catch, and since it is the last statement in that block, nothing
                            // else is skipped.
                            if (record.Properties.PropertyNames.Contains("SMSID"))
                            {
                                if (!string.IsNullOrWhiteSpace(record["SMSID"]?.StringValue ?? ""))
                                {
                                    var s = record["SMSID"]?.StringValue ?? "";
                                    var p = new KeyValuePair<string, string>("SMSID", s);
                                    localCollection.Add(p);
                                }
                            }


                        }
                        catch
                        {
                        }
                        // ResourceID decides whether the member is returned at all. It runs after
                        // the other fields so the list is complete when it is wrapped, and members
                        // with no positive ResourceID are dropped without any message.
                        try
                        {
                            if (record.Properties.PropertyNames.Contains("ResourceID"))
                            {
                                if ((record["ResourceID"]?.IntegerValue ?? -1) > 0)
                                {
                                    int? t1 = record["ResourceID"]?.IntegerValue;
                                    var s = t1.ToString() ?? "";
                                    // The id is stored both as a property inside the list and,
                                    // next, as the key of the result entry.
                                    var p = new KeyValuePair<string, string>("ResourceID", s);
                                    localCollection.Add(p);
                                    // The list is added as is, and a new list is created for the
                                    // next record, so entries never share property lists.
                                    var p5 = new KeyValuePair<string, Collection<KeyValuePair<string, string>>>(s, localCollection);
                                    results.Add(p5);
                                }
                            }
                        }

                        catch
                        {
                        }
                    

                
                }
                    // Only reached when the query was valid. Zero records can mean no collection
                    // matched the filter or the collection has no members, and both end in this
                    // exception.
                    if(collectionMembersCount == 0)
                    {
                        throw new Exception("No collection members available");
                    }
                

                }
        }
            catch (Exception eg)
            {
                // Rethrows any failure from query building, execution or the empty check, so
                // Execute's catch decides whether it stops the workflow.
                throw eg;
            }
            // Entries follow the order in which the query returned the records.
            return results;

        }


        /// <summary>
        /// Set by Execute only after RunQuery succeeds; when RunQuery throws, Output is never
        /// assigned in that run.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a collection of members, grouped by ResourceId as Key and a collection<KeyValuePair<String,String>> as Value, that contains as keys the member properties and as values the properties values. The list of keys include: ClientCertType, ClientType, CollectionID, DeviceOwner, Domain, IsActive, IsAlwaysInternet, IsApproved, IsAssigned, IsBlocked, IsClient, IsDecommisioned, IsDirect, IsInternetEnabled, IsVirtualMachine, Name, Priority, ResourceID, ResourceType, SiteCode, SMSID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>>> Output { get; set; }


        /// <summary>
        /// Does anything only when Enabled equals the text of YesNo.Yes; otherwise the activity
        /// returns without querying or setting Output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    // Converts the Connection input into the WqlConnectionManager that RunQuery
                    // needs. The original input is read again later because CloseConnection
                    // receives both values.
                    var loopConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    var result = RunQuery(context, loopConnection);
                    // Output is set before tracking, so an exception in TrackData leaves Output
                    // set but jumps to the catch and past CloseConnection.
                    Output.Set(context, result);
                    // For each member, tracking writes a "Resource Id:" line and a separator, then
                    // one "Property:... Value:..." line per pair. Example: a member with two
                    // properties plus its ResourceID produces five tracked lines.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var item in result)
                        {
                            var t1  = item.Key;
                            TrackData("Output", "Resource Id:" + t1, context);
                            TrackData("Output", "------------------", context);
                            foreach (var item2 in item.Value)
                            {
                                TrackData("Output", "Property:" + item2.Key + " Value:" + item2.Value, context);
                            }
                        }      
                        
                    }
                    // Reached only when every step above succeeded; any exception in the try jumps
                    // past this call.
                    Classes.Utils.CloseConnection(connection.Get(context), loopConnection);
                }
                catch (Exception e)
                {


                    // Builds one message from the exception text plus the full ToString of any
                    // inner exception, which includes its type and stack trace.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if(e.InnerException!=null && e.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // Logged with an empty key, unlike the "Output" key used for results.
                    TrackData("", error, context);
                    // Unless StopOnError is Yes, the error is only tracked and the activity
                    // completes normally, with Output unset if RunQuery failed.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }

        }

    }

}
