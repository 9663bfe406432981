/*
 * Adds SCCM users to a collection as direct membership rules and reports success to the workflow.
 * Execute reads the connection, the collection ID and a comma-separated user list. It resolves the
 * connection through Utils.PersistanceConnectionCheck and hands everything to
 * AddUsersToCollectionMembership. That method loads the collection and finds the matching
 * SMS_R_User records with one WQL query. For each record it validates the query, adds a direct
 * rule and requests a collection refresh. Errors become a tracked message that is rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{


    /// <summary>
    /// Workflow activity for the SCCM toolbox branch; all of its work happens in Execute, and only
    /// when Enabled is Yes.
    /// </summary>
    [DisplayName("Add Users To Collection")]
    [CustomDescription("Adds users to membership collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]

    [ShowInToolbox(true)]

    public sealed class AddUsersToCollection : RALVIDORActivityBase
    {
        public AddUsersToCollection()
        {
            
        }

        #region connection

        /// <summary>
        /// Connection object produced upstream. It is resolved through
        /// Utils.PersistanceConnectionCheck before use and passed again to Utils.CloseConnection
        /// after success.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        #endregion


        #region UsersList

        /// <summary>
        /// Split on commas with empty entries dropped but no trimming: "a,,b" gives two names,
        /// while "a, b" keeps the leading space on " b".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Users list")]
        [Description("Enter the unique user names separated by comma ','. e.g. domain\\userName")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> UsersList { get; set; }
        #endregion


        #region CollectionID

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Collection ID")]
        [Description("Enter the collection ID. This parameter can be retrieved using List Collections activity")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionID { get; set; }
        #endregion


        /// <summary>
        /// Precondition: a non-blank collection ID and a non-null name array; an empty array passes
        /// this check. The finally block closes and disposes the connection manager on every path,
        /// so it cannot be used again after this call.
        /// </summary>
        public void AddUsersToCollectionMembership(NativeActivityContext context, WqlConnectionManager connectionManager, string sccmCollectionID, params string[] userNames)
        {

            if (string.IsNullOrWhiteSpace(sccmCollectionID) || userNames == null)
            {
                throw new ArgumentException("The parameter collectionID value cannot be null or empty or whitespace.");
            }

            try
            {
                // Loads the collection by key path. Backslashes are doubled before quotes are
                // escaped, so the backslash added for a quote is not doubled again; the ID ab'c
                // becomes 'ab\'c'.
                var c1 = (WqlResultObject)connectionManager.GetInstance("SMS_Collection.CollectionID='" + sccmCollectionID.Replace("\\", "\\\\").Replace("'", "\\'") + "'");
       
                // Same escaping for every name, so DOM\jo becomes DOM\\jo inside the quotes.
                var usernames = userNames.Select(x => x.Replace("\\", "\\\\").Replace("'", "\\'")).ToArray();
                // Builds one IN list, e.g. names a and b give IN ('a','b'), so all users are
                // fetched in a single query.
                var query = string.Format(
                    "SELECT * FROM SMS_R_User WHERE SMS_R_User.UniqueUserName IN ({0})",
                    string.Join(
                        ",",
                            usernames.Select(a => "'" + a + "'")
                        ));

                // Only users whose UniqueUserName matches come back; names with no match raise
                // nothing, so fewer rules than names can be added.
                var resources = connectionManager.QueryProcessor.ExecuteQuery(query);  

                foreach (IResultObject resource in resources)
                {
                    // ResourceID is read as text and converted with Convert.ToInt32 below;
                    // non-numeric text would throw FormatException there.
                    string sourceId = resource["ResourceID"].StringValue;


                    var parameter = new System.Collections.Generic.Dictionary<string, object>();
                    // The lookup query is validated through the class-level
                    // SMS_CollectionRuleQuery.ValidateQuery method, once per returned user.
                    parameter.Add("WQLQuery", query);

                    var isValid = connectionManager.ExecuteMethod("SMS_CollectionRuleQuery", "ValidateQuery", parameter);

                    // A false result throws before any rule for that user is written.
                    if (isValid["ReturnValue"].BooleanValue)
                    {

                        // A direct rule ties one ResourceID of class SMS_R_User to the collection.
                        IResultObject ruleDirect = connectionManager.CreateInstance("SMS_CollectionRuleDirect");
                        ruleDirect["ResourceID"].IntegerValue = Convert.ToInt32(sourceId);
                        ruleDirect["ResourceClassName"].StringValue = "SMS_R_User";

                        var methodParameter = new System.Collections.Generic.Dictionary<string, object>();
                        methodParameter.Add("collectionRule", ruleDirect);

                        // AddMembershipRule runs on the loaded collection instance. A nonzero
                        // ReturnValue aborts the loop, and rules already added for earlier users
                        // stay in place.
                        var result = c1.ExecuteMethod("AddMembershipRule", methodParameter);
                        var ruleId = result["QueryID"].IntegerValue;

                        if (result["ReturnValue"].IntegerValue != 0)
                        {
                            throw new ApplicationException($"Failed to add membership rule to SCCM Collection.");
                        }

                        // A refresh is requested after each added rule, not once at the end, and
                        // it excludes subcollections.
                        var methodParameter1 = new System.Collections.Generic.Dictionary<string, object> { { "IncludeSubCollections", false } };
                        //update the collection
                        
                        var updateCollectionV4 = c1.ExecuteMethod("RequestRefresh", methodParameter1);
                    }
                    else
                    {
                        throw new ApplicationException($"Invalid WQL query: {query}");
                    }
                }
            }
            catch (SmsException ex)
            {
                // The SmsException is replaced by a plain Exception carrying its Details text,
                // which becomes the message Execute reports; the original is not attached as
                // inner.
                throw new Exception(ex.Details);
            }
            catch (System.UnauthorizedAccessException)
            {
                // Access errors are rethrown unchanged. Other exception types also propagate,
                // since only these two are caught.
                throw;
            }
            finally
            {
                //have to ensure the connection is closed
                connectionManager.Close();
                // Close runs before Dispose, and both run on success and on failure.
                connectionManager.Dispose();
            }
        }

        #region Output

        /// <summary>
        /// Set to "true" only after the membership call returns; it is left unset when an error is
        /// caught and swallowed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The connection is resolved first. A null UsersList makes Split throw, and
                    // that lands in the catch below.
                    var conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    AddUsersToCollectionMembership(context, conn,
                        CollectionID.Get(context),
                        UsersList.Get(context).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

                    Output.Set(context, "true");

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("Output", "User(s) added", context);

                    // Receives both the raw argument value and the resolved connection, and is
                    // reached only when nothing above threw.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);

                }
                catch (Exception ex)
                {
                    // One message holds the exception text in quotes, plus the inner exception's
                    // full ToString on a second line when one is present.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errMsg, context);

                    // When StopOnError is anything but Yes, the error is only tracked and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }


    }
}
