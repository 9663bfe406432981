/*
 * Reads device properties from an SCCM collection and returns them as a flat list of string
 * key/value pairs for a workflow. Execute turns the connection argument into a
 * WqlConnectionManager and hands it to RunQuery. RunQuery builds a WQL query joining
 * SMS_FullCollectionMembership with SMS_Collection, filtered by one collection selector and one
 * device selector, then copies chosen properties of each returned row into the list. Execute sets
 * that list on Output, optionally tracks each pair and then closes the connection. Any exception
 * is turned into a tracked message and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Toolbox;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Hosting;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Drawing.Design;
using System.Windows.Input;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Xaml;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// These attributes place the activity in the toolbox under the given tree path, with the given
    /// icon and the InfoDesigner designer surface.
    /// </summary>
    [CustomDescription("Gets devices from a specified collection")]
    [DisplayName("Get Device From Collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon(
     "TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetDeviceFromCollection : RALVIDORActivityBase
    {
        public GetDeviceFromCollection()
        {

        }


        /// <summary>
        /// Passed as a plain object to Utils.PersistanceConnectionCheck to obtain the
        /// WqlConnectionManager, and passed again unchanged to Utils.CloseConnection once the query
        /// has run.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [RequiredArgument()]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection
        { get; set; }

        /// <summary>
        /// Used only when CollectionId is null, empty or whitespace; a null value is read as an
        /// empty string.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name. e.g. 'All Systems'")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CollectionName
        { get; set; }

        /// <summary>
        /// Only values greater than zero select the device; the default 0 or any negative value
        /// falls through to MachineName.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Resource Id")]
        [Description("Enter the resource id (in order to get resource ids, use 'List Computers' activity) e.g. '167721'. This parameter takes precedence over the 'Machine Name' parameter")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> ResourceId
        { get; set; }

        /// <summary>
        /// Checked only when ResourceId is not positive; it is escaped and quoted into the query.
        /// Every matching row is read, and the properties of all rows are added to the same output
        /// list.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the machine name (In order to get a list of machine names, use 'List Computers' activity) e.g. 'MachineTest'. In case of multiple machines with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MachineName
        { get; set; }

        /// <summary>
        /// Checked before CollectionName; a whitespace-only value counts as not set.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection Id. This parameter takes precedence over the 'Collection Name' parameter (In order to get a list of all collection names and ids, please use 'List Collections' activity). E.g. 'SMS00001'")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CollectionId
        { get; set; }


        /// <summary>
        /// Backslashes are doubled before quotes get their backslash; in the reverse order the
        /// backslash added for a quote would be doubled too. Example: O'Brien becomes O\'Brien, and
        /// a\b becomes a\\b. Callers pass only non-null values.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Builds the query from the two selector pairs, checks it with IsQueryValid and runs it.
        /// It throws when neither collection selector or neither device selector is set. It returns
        /// an empty collection when the query is judged invalid or matches no rows.
        /// </summary>
        private Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager manager)
        {
         
            Collection<KeyValuePair<string, string>> myCollection = new Collection<KeyValuePair<string, string>>();
            // The null-coalescing keeps both values non-null, so the later EscapeWql call on
            // c_value cannot receive null.
            string c_name = CollectionName.Get(context) ?? "";
            string c_id = CollectionId.Get(context) ?? "";
            string c_value = "";
            // Joins membership rows to their collection on CollectionID and keeps collectiontype
            // 2. The text ends with "and ", so a collection predicate must always be appended
            // next.
            string query = @"
                             select f.name,f.clientcerttype, f.clienttype, f.deviceowner, f.domain, f.isactive, f.isalwaysinternet,
                                    f.isapproved, f.isassigned, f.isblocked, f.isclient, f.isdecommissioned, f.isdirect, f.isinternetenabled, 
                                    f.isobsolete, f.isvirtualmachine , f.resourceid, f.resourcetype,f.sitecode, f.smsid  
                                    from  SMS_FullCollectionMembership as f, SMS_Collection as C where f.CollectionID=C.CollectionID and collectiontype=2 and ";
            // The predicate keeps a {0} placeholder; the escaped value is put in only at the
            // string.Format step, after the device predicate has been added.
            if (!string.IsNullOrWhiteSpace(c_id))
            {
                query = query +   "c.collectionId='{0}'";
                c_value = c_id;
             
            }
            else if (!string.IsNullOrWhiteSpace(c_name))
            {
                query = query +   "c.name='{0}'";
                c_value = c_name;
            }
            else
            {
                // Like every exception here, this is caught in Execute and reported through
                // TrackData.
                throw new Exception("You must specify collection id or collection name");
            }
           

            // An unbound int argument yields 0, which counts as "not set" in the next check.
            int r_id = ResourceId.Get(context);
            string m_name = MachineName.Get(context);

            if (r_id > 0)
            {

                // The id is an int, so it is appended unquoted and needs no escaping. Example:
                // 167721 adds " and ResourceId = 167721".
                query = query + " and ResourceId = " + r_id;


            }
            else if (!string.IsNullOrWhiteSpace(m_name))
            {

                // Example: MachineName O'Neil-PC adds " and name ='O\'Neil-PC'".
                query = query + " and name ='" + EscapeWql(m_name) + "'";

            }
            else
            {
                throw new Exception("Please set 'ResourceId' or 'Machine Name'"); ;
            }
            // Fills the collection placeholder. Example: CollectionId SMS00001 makes the clause
            // c.collectionId='SMS00001'.
            query = string.Format(query, EscapeWql(c_value));


            // When the manager rejects the query, nothing runs and the empty collection is
            // returned without an error.
            if (manager.IsQueryValid(query) == true)
            {
                // The result object is enumerated row by row; each row exposes its selected
                // properties by name.
                IResultObject result = manager.QueryProcessor.ExecuteQuery(query);

                // Enumerate through the returned results.
                foreach (var svrProps in result)
                {
                    // The outer catch drops the rest of a row silently if Name or anything outside
                    // the inner blocks throws. Each property below has its own try, so one
                    // unreadable property does not stop the others.
                    try
                    {
                        // Name is read without checking PropertyNames, so an absent Name relies on
                        // the outer catch. When present and non-blank it is the first pair of the
                        // row.
                        if (!string.IsNullOrWhiteSpace(svrProps["Name"]?.StringValue ?? ""))
                        {

                            string val = svrProps["Name"]?.StringValue ?? "";
                            KeyValuePair<string, string> property = new KeyValuePair<string, string>("Name", val);
                            myCollection.Add(property);
                        }

                        try
                        {
                            // Same pattern for each property below: add it only if the row reports
                            // the property name and its value is meaningful. For integers that
                            // means greater than zero, so a value of 0 is left out. A null lookup
                            // makes the lifted comparison false.
                            if (svrProps.Properties.PropertyNames.Contains("ClientCertType"))
                            {
                                if (svrProps["ClientCertType"]?.IntegerValue > 0)
                                {

                                    string val = svrProps["ClientCertType"]?.IntegerValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("ClientCertType", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("ClientType"))
                            {
                                if (svrProps["ClientType"]?.IntegerValue > 0)
                                {

                                    string val = svrProps["ClientType"]?.IntegerValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("ClientType", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("DeviceOwner"))
                            {
                                if (svrProps["DeviceOwner"]?.IntegerValue > 0)
                                {

                                    string val = svrProps["DeviceOwner"]?.IntegerValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("DeviceOwner", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("Domain"))
                            {
                                // String properties are added only when non-blank; a missing value
                                // becomes "" through the coalescing and is skipped.
                                if (!string.IsNullOrWhiteSpace(svrProps["Domain"]?.StringValue ?? ""))
                                {

                                    string val = svrProps["Domain"]?.StringValue ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("Domain", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsActive"))
                            {
                                // Boolean flags are added only when true, so a false flag is
                                // absent from the output rather than present as "False"; the
                                // stored text is "True".
                                if (svrProps["IsActive"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsActive"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsActive", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsAlwaysInternet"))
                            {
                                if (svrProps["IsAlwaysInternet"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsAlwaysInternet"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsAlwaysInternet", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsApproved"))
                            {
                                // Unlike the other Is flags, IsApproved is read as an integer and
                                // added only when greater than zero.
                                if (svrProps["IsApproved"]?.IntegerValue > 0)
                                {

                                    string val = svrProps["IsApproved"]?.IntegerValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsApproved", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsBlocked"))
                            {
                                if (svrProps["IsBlocked"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsBlocked"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsBlocked", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsClient"))
                            {
                                if (svrProps["IsClient"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsClient"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsClient", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsDecommissioned"))
                            {
                                if (svrProps["IsDecommissioned"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsDecommissioned"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsDecommissioned", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsDirect"))
                            {
                                if (svrProps["IsDirect"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsDirect"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsDirect", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsInternetEnabled"))
                            {
                                if (svrProps["IsInternetEnabled"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsInternetEnabled"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsInternetEnabled", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsObsolete"))
                            {
                                if (svrProps["IsObsolete"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsObsolete"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsObsolete", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("IsVirtualMachine"))
                            {
                                if (svrProps["IsVirtualMachine"]?.BooleanValue == true)
                                {

                                    string val = svrProps["IsVirtualMachine"]?.BooleanValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("IsVirtualMachine", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                   
                        // Integer property with the same positive-only rule as ClientType.
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("ResourceType"))
                            {
                                if (svrProps["ResourceType"]?.IntegerValue > 0)
                                {

                                    string val = svrProps["ResourceType"]?.IntegerValue.ToString() ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("ResourceType", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (svrProps.Properties.PropertyNames.Contains("SiteCode"))
                            {
                                if (!string.IsNullOrWhiteSpace(svrProps["SiteCode"]?.StringValue ?? ""))
                                {

                                    string val = svrProps["SiteCode"]?.StringValue ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("SiteCode", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            // SMSID is the last property copied for each row.
                            if (svrProps.Properties.PropertyNames.Contains("SMSID"))
                            {
                                if (!string.IsNullOrWhiteSpace(svrProps["SMSID"]?.StringValue ?? ""))
                                {

                                    string val = svrProps["SMSID"]?.StringValue ?? "";
                                    KeyValuePair<string, string> property = new KeyValuePair<string, string>("SMSID", val);
                                    myCollection.Add(property);
                                }

                            }
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                }
            }

            



            // Rows are not separated in the list: each row's pairs simply follow the previous
            // row's, so keys repeat when several devices match.
            return myCollection;
        }


        /// <summary>
        /// Set only on a successful run. It is left unassigned when the activity is disabled or
        /// when an error is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a collection of type Collection<KeyValuePair<String,String>> that contains as keys the devices properties and as values the properties values. The list of keys include: ClientCertType, ClientType, CollectionID, DeviceOwner, Domain, IsActive, IsAlwaysInternet, IsApproved, IsAssigned, IsBlocked, IsClient, IsDecommisioned, IsDirect, IsInternetEnabled, IsVirtualMachine, Name, Priority, ResourceID, ResourceType, SiteCode, SMSID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string,string>>> Output { get; set; }




        /// <summary>
        /// Runs the whole activity; the try block wraps connection setup, query, output, tracking
        /// and closing.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the string form of the YesNo enum; any other value skips the activity
            // entirely.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                  
                    // The argument is resolved once here and again for closing.
                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // RunQuery may throw on missing selectors; the catch below handles it.
                    Collection<KeyValuePair<string, string>> result = RunQuery(context, connection);
                    Output.Set(context, result);

                    // Tracks one entry per pair in list order, formatted as "Property:<key>
                    // Value:<value>".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, string> pair in result)
                        {
                            TrackData("Output", "Property:" + pair.Key + " Value:" + pair.Value, context);
                        }
                    }

                    // Runs only after output and tracking succeed; an exception earlier in the try
                    // jumps straight to the catch and skips this call.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                

                }
                catch (Exception e)
                {
                    // Builds the text from the exception message and, when present, the full
                    // string form of the inner exception on a new line.
                    string message = "An error has occurred. The error is " + "\"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message += "\n" + "Additional error info: " + "\"" + e.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked with an empty key, whether or not it is
                    // rethrown.
                    TrackData("", message, context);
                    // The rethrow is a new plain Exception carrying only the message text. When
                    // StopOnError is not Yes, the workflow continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }

                }
            }
        }
    }
}
