/*
 * Workflow activity that looks up SCCM user resources, by unique username or by numeric resource
 * id, and outputs five user properties per match as key/value pairs. Execute checks the Enabled
 * flag and resolves the connection argument with Utils.PersistanceConnectionCheck. It then calls
 * RunQuery, sets Output, optionally tracks each pair, and finally calls Utils.CloseConnection with
 * both the argument and the resolved manager. RunQuery swallows its own errors and returns
 * whatever it collected, so a failed lookup reaches Execute as an empty list, not an exception.
 * Errors raised in Execute itself are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;


namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Designer metadata; this activity is shown in the toolbox.
    /// </summary>
    [DisplayName("Get User Info")]
    [CustomDescriptionAttribute("Gets user details")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class GetUserInfo : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetUserInfo"/> class.
        /// </summary>
        public GetUserInfo()
        {
        }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User Id")]
        [Description("Enter the user id (Resource Id). This User Id can be obtained by using List Users activity")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserId { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username. E.g. Domain\\\\Username. This parameter takes precedence over UserId")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Returns a list that is never null. It is empty when no query is built, when the query is
        /// rejected, or when an exception occurs before any row, and partial if one occurs midway.
        /// </summary>
        private List<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<KeyValuePair<string, string>> returnValues = new List<KeyValuePair<string, string>>();
            try
            {
                string wQuery = "";
                // Username takes precedence over UserId whenever it is non-null, even when it is
                // an empty string.
                if (this.Username.Get(context) != null)
                {
                    // Use this if we have Username
                    String Username = this.Username.Get(context);
                    Username = Username.Replace("\\", "\\\\").Replace("'", "\\'");
                    // The match is a plain equality test on UniqueUsername with the escaped text.
                    wQuery = "select * from SMS_R_User where UniqueUsername='" + Username + "'";
                }
                else if (this.UserId.Get(context) != null)
                {
                    // Else use this if we have resource id
                    int resourceId;
                    // Non-numeric or out-of-range ids leave the query empty, while "7" yields
                    // ResourceId=7.
                    if (int.TryParse(this.UserId.Get(context), out resourceId))
                    {
                        wQuery = "select * from SMS_R_User where ResourceId=" + resourceId;
                    }
                }

                // An empty query text left by the branches above is passed here as is; rows are
                // read only when the connection accepts the text.
                if (connection.IsQueryValid(wQuery))
                {
                    IResultObject col = connection.QueryProcessor.ExecuteQuery(wQuery);

                    foreach (IResultObject colItem in col)
                    {
                        // Each property is read in its own try block, and a failed read keeps this
                        // default pair, whose key and value are null.
                        KeyValuePair<string, string> FullUserName = new KeyValuePair<string, string>();
                        try
                        {
                            FullUserName = new KeyValuePair<string, string>("FullUserName", colItem["FullUserName"].StringValue);
                        }
                        catch { }

                        KeyValuePair<string, string> Name = new KeyValuePair<string, string>();
                        try
                        {
                            Name = new KeyValuePair<string, string>("Name", colItem["Name"].StringValue);
                        }
                        catch { }

                        KeyValuePair<string, string> NetworkOperatingSystem = new KeyValuePair<string, string>();
                        try
                        {
                            NetworkOperatingSystem = new KeyValuePair<string, string>("NetworkOperatingSystem", colItem["NetworkOperatingSystem"].StringValue);
                        }
                        catch { }

                        KeyValuePair<string, string> UniqueUserName = new KeyValuePair<string, string>();
                        try
                        {
                            UniqueUserName = new KeyValuePair<string, string>("UniqueUserName", colItem["UniqueUserName"].StringValue);
                        }
                        catch { }

                        KeyValuePair<string, string> UserName = new KeyValuePair<string, string>();
                        try
                        {
                            UserName = new KeyValuePair<string, string>("UserName", colItem["UserName"].StringValue);
                        }
                        catch { }

                        // Five pairs per user, always in this order; for two matching users the
                        // list holds ten entries, with each key appearing twice.
                        returnValues.Add(FullUserName);
                        returnValues.Add(Name);
                        returnValues.Add(NetworkOperatingSystem);
                        returnValues.Add(UniqueUserName);
                        returnValues.Add(UserName);
                    }
                    return returnValues;
                }
            }
            catch 
            {
            }
            // Fallback return after a rejected query or a swallowed exception.
            return returnValues;
        }

        /// <summary>
        /// Gets or sets the Output results
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the results  - list of KeyValuePairs. To access the values use as key:FullUserName, Name, NetworkOperatingSystem, UniqueUserName, UserName")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Runs the lookup for the workflow; the connection check, query, Output assignment,
        /// tracking and close all share one error path.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Anything other than the Yes text makes the activity a no-op, and Output is not
            // assigned.
            if (base.Enabled != YesNo.Yes.ToString())
                return;

            try
            {
                WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                List<KeyValuePair<string, string>> results = this.RunQuery(context, connection);

                // Output receives the list even when it is empty, so after a failed query
                // downstream activities see an empty list, not an unset value.
                this.Output.Set(context, results);

                if (base.TrackOutputs == YesNo.Yes.ToString())
                {
                    foreach (KeyValuePair<string, string> result in results)
                    {
                        // Tracked as Key:Value, for instance Name:someone; a null key or value
                        // concatenates as empty text.
                        TrackData("Output", result.Key + ":" + result.Value, context);
                    }
                }

                // Reached only when everything above in the try block succeeded.
                Classes.Utils.CloseConnection(this.connection.Get(context), connection);
            }
            catch (Exception e)
            {
                // Builds one message from the exception and, when present, the inner exception's
                // full text.
                string trackMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    trackMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                TrackData("", trackMessage, context);

                // Only the Yes setting rethrows; the new exception carries the message text but
                // not the original exception object.
                if (base.StopOnError == YesNo.Yes.ToString())
                {
                    throw new Exception(trackMessage);
                }
            }
           
        }
    }
}
