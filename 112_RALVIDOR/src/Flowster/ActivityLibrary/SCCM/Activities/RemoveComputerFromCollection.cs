/*
 * Removes one resource from a Configuration Manager collection by deleting its direct membership
 * rule. Execute resolves the connection from the connect activity's output and converts ComputerId
 * to an integer resource id. It then calls DeleteMemberShipRule on the SMS_Collection instance,
 * passing an SMS_CollectionRuleDirect that names that resource. On success it sets Output to the
 * string "true", tracks a message when asked, and closes the connection. Failures are tracked and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;

using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;


using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.ObjectModel;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Xml.Serialization;
using System.Xml.Schema;
using Microsoft.ConfigurationManagement.ManagementProvider;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities

{
    [DisplayName("Remove Computer From Collection")]
    [CustomDescription("Removes computer from collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]

    public sealed class RemoveComputerFromCollection : RALVIDORActivityBase
    {

        public RemoveComputerFromCollection()
        {
        }

       


        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Computer Id"), Description("Enter the computer Id"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerId { get; set; }

        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Collection Id"), Description("Enter the collection Id"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }


        /// <summary>
        /// Set to the string "true" on success and left unset on failure.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Result"), Description("Outputs the result - true if operation succeeded"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Doubles backslashes before escaping single quotes so the id fits inside a single-quoted
        /// WQL literal; null stays null.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Any SmsException is rewrapped as a plain Exception whose message is ex.Details, which
        /// Execute then puts into its tracked text; the original is not kept as the inner
        /// exception.
        /// </summary>
        private void RemoveDeviceFromCollection(WqlConnectionManager wqlConnection, string collectionID, int computerID)
        {





            try
            {
                IResultObject collection;
                // An object path such as SMS_Collection.CollectionID='SMS00001' loads that one
                // collection.
                collection = wqlConnection.GetInstance("SMS_Collection.CollectionID='" + EscapeWqlString(collectionID) + "'");
                // The rule is an embedded object, not a stored instance; it exists only as the
                // method argument.
                IResultObject collectionRule = wqlConnection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                collectionRule["ResourceID"].IntegerValue = computerID;

                Dictionary<string, object> methodParameters = new Dictionary<string, object>();
                // The key must match the name of the method's input parameter.
                methodParameters.Add("collectionRule", collectionRule);
                collection.ExecuteMethod("DeleteMemberShipRule", methodParameters);
                //no need to get any results for this step
            }
            catch (SmsException ex)
            {
              throw new Exception(ex.Details);
            }


        }



        protected override void Execute(NativeActivityContext context)
        {



            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())

            {
                try
                {
                    //get connection from provided input from another Connect SCCM activity
                    WqlConnectionManager wqlConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));


                    // Convert.ToInt32 throws a FormatException for non-numeric text and returns 0
                    // for null, so a null id reaches the provider as resource 0.
                    RemoveDeviceFromCollection(wqlConnection, CollectionId.Get(context), Convert.ToInt32(ComputerId.Get(context)));


                    Output.Set(context, "true");
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Device has been deleted", context);
                    }


                    // Skipped when any earlier step throws.
                    Classes.Utils.CloseConnection(connection.Get(context), wqlConnection);


                }
                catch (Exception ex)
                {
                    // Uses only ex.Message; the inner exception's text is appended when present.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }

                    TrackData("", message, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(message); }

                }
            }

        }
    }
}
