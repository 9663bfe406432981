/*
 * Removes one user from a Configuration Manager collection by deleting a direct membership rule.
 * When Enabled is Yes, Execute resolves the connection through Utils.PersistanceConnectionCheck
 * and looks up the user's ResourceId by unique user name. It then passes that ResourceId to
 * RemoveUserFromACollection, which loads the collection and invokes DeleteMemberShipRule with a
 * rule naming that ResourceId. On success Output becomes "true" and the connection goes to
 * Utils.CloseConnection. Any exception becomes a tracked message that is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Remove User From Collection")]
    [CustomDescription("Removes User from collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]
    public sealed class RemoveUserFromCollection : RALVIDORActivityBase
    {
        public RemoveUserFromCollection()
        {
        }

        // Output Arguments
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        // Input Arguments
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Collection ID")]
        [Description("Enter the collection ID. You can retrive this id by using List Collections activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionID { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the unique username e.g. domain\\myUser")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        void RemoveUserFromACollection(WqlConnectionManager wqlConnection, string collectionID, int userID)
        {
            try
            {
                IResultObject collection = wqlConnection.GetInstance("SMS_Collection.CollectionID='" + EscapeWql(collectionID) + "'");
                // The rule object carries only ResourceID, and it is passed under the parameter
                // name collectionRule, which DeleteMemberShipRule receives as the rule to remove.
                IResultObject memberrulec = wqlConnection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                memberrulec["ResourceID"].IntegerValue = userID;
                Dictionary<string, object> Parameters = new Dictionary<string, object>();
                Parameters.Add("collectionRule", memberrulec);
                collection.ExecuteMethod("DeleteMemberShipRule", Parameters);
            }
            catch (SmsException ex)
            {
                // Details holds the provider's fuller error text, and wrapping it makes that text
                // the Message that Execute's catch block records.
                throw new System.Exception(ex.Details);
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Check the type of connection
                    WqlConnectionManager wqlConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    string wql = "select ResourceId from SMS_R_User where UniqueUsername = '" + EscapeWql(username.Get(context)) + "'";

                    // Stays -1 when the query is not valid or returns no row, and is then passed
                    // on to RemoveUserFromACollection as is.
                    int userID = -1;
                    if (wqlConnection.IsQueryValid(wql))
                    {
                        IResultObject results = wqlConnection.QueryProcessor.ExecuteQuery(wql);
                        foreach (IResultObject o in results)
                        {
                            // Only the first row is read, and the break ignores any further users
                            // sharing the same unique name.
                            userID = o["ResourceId"].IntegerValue;
                            break;
                        }
                    }

                    RemoveUserFromACollection(wqlConnection, CollectionID.Get(context), userID);

                    //output
                    Output.Set(context, "true");

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "User has been deleted", context);
                    }

                    // Skipped when any earlier step throws, since control then jumps straight to
                    // the catch block.
                    Classes.Utils.CloseConnection(this.connection.Get(context), wqlConnection);
                }
                catch (Exception error)
                {
                    // For an exception with message "x" the text is: An error has occurred. The
                    // error is "x". An inner exception adds a second line with its full ToString
                    // text, stack trace included.
                    string errorMessage = "An error has occurred. The error is \"" + error.Message.ToString() + "\"";
                    if ((error.InnerException != null) && (error.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + error.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // Otherwise the error is only tracked and the workflow goes on; if the failure
                    // came before Output.Set, no output is written.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMessage);
                    }
                }
            }
        }
    }
}
