/*
 * Reads the user and organization details of a Salesforce session and returns them as labelled
 * strings. Execute turns the connection object from the connect activity into a service binding
 * with Utils.PersistanceConnectionCheck and calls getUserInfo once. It then builds one "Label:
 * value" line per field, sets Output, optionally tracks the lines and passes the binding to
 * Utils.CloseConnection. An exception becomes a tracked error message, and it is rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Salesforce
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Account Info")]
    [CustomDescriptionAttribute("Returns the specified Salesforce account information.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Salesforce.AccountInfoDesigner))]
    public sealed class AcountInfo : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public AcountInfo()
            : base()
        {
        }

        /// <summary>
        /// Typed as Object because the connect activity sets its output either to a SforceService
        /// binding or to a PersistanceConnection holding credentials, depending on its Persistable
        /// setting.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Holds eleven entries in a fixed order, so consumers can read a field by its index.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of strings with the specified Salesforce account information.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<String>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but "Yes" the body is skipped and Output is never set.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The same session value is read again at the close step, so the original
                    // object and the binding both reach Utils.CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService.SforceService binding = Utils.PersistanceConnectionCheck(session.Get(context));
                    Collection<String> col = new Collection<string>();

                    // The one SOAP call this activity makes; every line below reads from its
                    // result.
                    RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService.GetUserInfoResult GetUserInfoResult = binding.getUserInfo();
                    col.Add("User FullName: " + GetUserInfoResult.userFullName);
                    col.Add("Username: " + GetUserInfoResult.userName);
                    col.Add("User Id: " + GetUserInfoResult.userId);
                    col.Add("User Email: " + GetUserInfoResult.userEmail);
                    col.Add("Currency Symbol: " + GetUserInfoResult.currencySymbol);
                    col.Add("User Language: " + GetUserInfoResult.userLanguage);
                    col.Add("User Type: " + GetUserInfoResult.userType);
                    col.Add("Organization Name: " + GetUserInfoResult.organizationName);
                    col.Add("Organization Id: " + GetUserInfoResult.organizationId);
                    col.Add("Profile Id: " + GetUserInfoResult.profileId);
                    // accessibilityMode is converted with ToString because, unlike the other
                    // fields, it is not concatenated as text.
                    col.Add("Accessibility Mode: " + GetUserInfoResult.accessibilityMode.ToString());

                    Output.Set(context, col);

                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        //Track Data
                        this.TrackData("", "***************************************", context);
                        // Each collected line is tracked with a "-" label between two separator
                        // lines.
                        for (int i = 0; i < col.Count; i++)
                            this.TrackData("-", col[i].ToString(), context);
                        this.TrackData("", "***************************************", context);
                    }

                    // This step comes after Output is set and tracking is done, so it runs only
                    // when every earlier step succeeded.
                    Utils.CloseConnection(session.Get(context), binding);
                }
                catch (Exception ex)
                {
                    // For a message "Timeout", errMsg becomes: An error has occurred. The error is
                    // "Timeout"; the inner exception text is appended on a new line when present.
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", errMsg, context);
                    // With StopOnError not set to Yes, the error is only tracked and the workflow
                    // continues without Output.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errMsg); }
                }
            }
        }

    }
}
