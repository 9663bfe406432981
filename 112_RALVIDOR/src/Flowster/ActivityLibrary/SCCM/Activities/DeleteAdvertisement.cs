/*
 * Deletes one SCCM advertisement as a workflow activity and reports whether the delete succeeded
 * and how many advertisements remain afterwards. Execute turns the Connection argument into a
 * WqlConnectionManager, then calls RunQuery. RunQuery selects the advertisement by id and deletes
 * the first row it can handle through DeleteAdvertisementById. AdvertisementsCount then counts
 * what is left. Each value placed inside a quoted WQL literal goes through EscapeWql first.
 * Failures travel up as exceptions, and Execute turns them into a tracked message and rethrows
 * them only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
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
    /// Workflow activity listed in the SCCM deployment branch of the toolbox, using the same
    /// DeleteSCCM designer as the other delete activities here; the Enabled, TrackOutputs and
    /// StopOnError flags it reads come from the base class and are compared with the Yes value as
    /// strings.
    /// </summary>
    [DisplayName("Delete Advertisement")]
    [CustomDescription("Deletes an advertisement by Advertisement Id")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]

    public sealed class DeleteAdvertisement : RALVIDORActivityBase
    {


        public DeleteAdvertisement()
        {

        }


        #region INARGUMENT PROPERTIES/PARAMETERS

        /// <summary>
        /// Carries the object produced by the connect activity; Execute gives it to
        /// Utils.PersistanceConnectionCheck to obtain the WqlConnectionManager and later hands both
        /// to Utils.CloseConnection.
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
        /// A blank or whitespace value never reaches a delete: RunQuery throws before any query is
        /// built.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Advertisement Id")]
        [Description("Enter the advertisement Id (In order to get a list of advertisements Ids, use 'Get Advertisements') activity. E.g. 'FMP20001'. This parameter takes precedence over the 'Advertisement Name'")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AdvertisementID { get; set; }

        /// <summary>
        ///
        ///  QUERY METHODS
        ///
        /// </summary>

        private static string EscapeWql(string value)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash placed in front
            // of a quote is not doubled again; for example a\b'c becomes a\\b\'c. A null input
            // stays null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private string GetAdvertisementIdByName(WqlConnectionManager connection, string name)
        {
            // Returns the AdvertisementID of the first row the name query yields, or an empty
            // string when no row comes back; callers read empty as not found.
            var Collections = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Advertisement where AdvertisementName='" + EscapeWql(name) + "'");
            foreach (IResultObject collection in Collections)
            {
                return (collection["AdvertisementID"].StringValue);
            }
            return string.Empty;
        }

        /// <summary>
        /// Fetches the instance through its key path and deletes it, returning true when both calls
        /// finish. An SmsException from either call becomes false; any other exception goes to the
        /// caller.
        /// </summary>
        public bool DeleteAdvertisementById(WqlConnectionManager connection, string advertisementId)
        {
            bool r = false;
            try
            {
                // The id is escaped because it sits inside a quoted literal of the key path.
                IResultObject advertrisement = connection.GetInstance("SMS_Advertisement.AdvertisementID='" + EscapeWql(advertisementId) + "'");
                advertrisement.Delete();
                r = true;
            }
            catch (SmsException)
            {
                r = false;
            }

            return r;
        }

        /// <summary>
        ///     Counts the advertisements in the SCCM DB
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>Number of advertisements</returns>
        private int AdvertisementsCount(WqlConnectionManager connection)
        {
            // The rows are only enumerated, so the count comes from walking every returned row;
            // when IsQueryValid rejects the query the result stays 0.
            var query = "select * from SMS_Advertisement";
            int numberOfAdvertisements = 0;
            if (connection.IsQueryValid(query))
            {
                var c = connection.QueryProcessor.ExecuteQuery(query);
                foreach (IResultObject result in c)
                {
                    numberOfAdvertisements++;
                }
            }

            return numberOfAdvertisements;
        }





        /// <summary>
        /// Gives back the DeleteAdvertisementById result for the first row whose handling does not
        /// throw. It throws when the id is blank, when the select returns no rows, or when every
        /// row throws. It returns false without an exception only when IsQueryValid rejects the
        /// select.
        /// </summary>
        private bool RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            bool r = false;
            try
            {
                ////   First we check if all needed parameters are filled in correctly
                string value = AdvertisementID.Get(context);
                string name = string.Empty;
                //
                // if advertisement id is not set, try using advertisement name
                //
                if (String.IsNullOrWhiteSpace(value))
                {
                    if (String.IsNullOrWhiteSpace(name))
                    {
                        throw new Exception("Please set 'Advertisement Id' or 'Advertisement Name'");
                    }
                    value = GetAdvertisementIdByName(connection, name);
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        throw new Exception("Cannot find the advertisement");
                    }
                }
                ////  Then we execute the actual query
                var query = "Select AdvertisementID from SMS_Advertisement where AdvertisementID = '" + EscapeWql(value) + "'";
                // When the select is rejected this block is skipped and r keeps its initial false,
                // which Execute reports as a failed delete.
                if (connection.IsQueryValid(query))
                {
                    var service = connection.QueryProcessor.ExecuteQuery(query);
                    bool success = false;
                    foreach (IResultObject x in service)
                    {
                        try
                        {
                            // The id passed to the delete is read back from the result row, not
                            // reused from the argument.
                            string advertisementId = x["AdvertisementID"].StringValue;
                            //
                            // perform delete
                            //
                            r = DeleteAdvertisementById(connection, advertisementId);
                            // success means a row was reached and handled, not that the delete
                            // worked; that outcome is in r. A false result still ends the loop
                            // here. Only an exception, such as a missing property, lets the loop
                            // move on to the next row.
                            success = true;
                            return r;
                        }
                        catch 
                        {
                            ////Ignore the deleted notification interaction
                        }
                    }
                    // check if deleted at all
                    if (!success)
                    {
                        // Reached when the select returned no rows or when every row threw inside
                        // the loop.
                        throw new Exception("No advertisement found");
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return r;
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

        /// <summary>
        /// The count is taken after the delete attempt, so a successful delete is already reflected
        /// in it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of the advertisements")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }
        #endregion


        /// <summary>
        /// Nothing runs unless Enabled is Yes, and then both outputs stay unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager connectionManager =
                        Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    bool result = RunQuery(context, connectionManager);
                    // Counting runs after RunQuery on the same connection manager, so it sees the
                    // state the delete left behind.
                    int count = AdvertisementsCount(connectionManager);
                    Output.Set(context, result);
                    OutputCount.Set(context, count);

                    #region TRACKING PARTICIPANT

                    // Tracking runs only after both outputs have been assigned.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        if (result)
                        {
                            TrackData("Output", "The advertisement was deleted", context);
                        }
                        else
                        {
                            TrackData("Output", "Delete failed", context);
                        }
                        TrackData("Advertisements Count", count.ToString() ?? "", context);
                    }

                    #endregion TRACKING PARTICIPANT

                    // The connection is closed here, after tracking, on the path where nothing
                    // threw.
                    Classes.Utils.CloseConnection(connection.Get(context), connectionManager);
                }
                catch (Exception ex)
                {
                    // The message keeps the exception text and adds the full inner exception text
                    // when there is one. The same string is tracked and, when StopOnError is Yes,
                    // becomes the message of a new exception. Otherwise the activity completes
                    // normally, and any output not yet assigned when the failure happened stays
                    // unset.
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
