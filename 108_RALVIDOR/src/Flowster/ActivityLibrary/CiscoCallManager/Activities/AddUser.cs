using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Net;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    /// <summary>
    /// Workflow activity that builds a user element from its inputs, sends it through the session
    /// passed in Connection, and sets Output to the returned UUID or to an empty string.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add User")]
    [CustomDescriptionAttribute("Adds the specified user")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(AddUserDesigner))]
    public sealed class AddUser : RALVIDORActivityBase
    { 
        /// <summary>
        /// The constructor runs for every new instance, so the locale and the empty extra-field
        /// collection are in place before any property is read.
        /// </summary>
        public AddUser()
            : base()
        {
            parametersCollection = new ObservableCollection<NameValuePair>();
            DynamicValuesEditor.LoadValues(new[] { "English United States", "German Germany" });
            // UserLocale is a plain string, not an InArgument, so it is fixed when the workflow is
            // designed and cannot come from a variable.
            UserLocale = "English United States";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Last name")]
        [Description("Enter the new user's last name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LastName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("UserId")]
        [Description("Enter the new user's ID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserId { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("PresenceGroupName")]
        [Description("Enter the new user's PresenceGroupName")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PresenceGroupName { get; set; }

        /// <summary>
        /// This DefaultValue must match the value assigned in the constructor, or the designer will
        /// show the constructor's value as changed from its default.
        /// </summary>
        [DefaultValue("English United States")]
        [Category("Parameters")]
        [DisplayName("UserLocale")]
        [Description("Choose the user's UserLocale. Default Value is 'English United States'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string UserLocale { get; set; }

        [Category("Parameters")]
        [DisplayName("Department")]
        [Description("Specify the user's Department.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public InArgument<string> Department { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other fields if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Typed as object, so a value that is not a CallManagerSession only fails at the cast in
        /// Execute, and that failure ends up in the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Empty on a failed response. It is left unset when the activity is disabled or when an
        /// exception is caught.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result User UUID")]
        [Description("Outputs the UUID of the added user. Empty if adding the user failed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// This method is executed at runtime
        /// </summary>
        /// <param name="context">The runtime context.</param>
        /// <returns>Nothing.</returns>
        protected override void Execute(NativeActivityContext context)
        {
            /* Get the Execute Flag */
            String flagExecute = Enabled;

            /* Check if the activity is enabled */
            if (flagExecute.Equals(YesNoEditor.YesNo.No.ToString()))
            { 
                // Nothing is sent and Output is not assigned.
                return; /* If the activity is not enabled, return to parent */
            } 

            /* Begin the activity functionality */
            try
            {
                /* Cast the Connection Input to CallManagerSession object */
                CallManagerSession Session = (CallManagerSession)Connection.Get(context);

                /* Create user XML structure */
                XElement RequestXml = new XElement("user");

                /* Set new user's last name */
                AppendLastName(context, RequestXml);

                /* Set new user's id */
                AppendUserId(context, RequestXml);

                /* Set new user's presence group name */
                AppendPresenceGroupName(context, RequestXml);

                /* Set new user's locale */
                AppendUserLocale(RequestXml);

                /* Set new user's department */
                AppendDepartment(context, RequestXml);

                /* Get all extra params defined by the user */
                List<NameValuePair> extraParams = OverwriteAttribute(context, parametersCollection);

                /* Add all extra params to the user's params */
                AppendExtraParams(RequestXml, extraParams);

                /* Execute add user request */
                var Response = Session.Invoke(CallManagerSession.InvokeMethod.POST, new XElement(CallManagerSession.ns + "addLine", RequestXml));

                /* Check response if user was added */
                if (Response.Key == HttpStatusCode.OK)
                {
                    /* Parse the result */
                    XmlDocument document = new XmlDocument();
                    // A body that is not well-formed XML throws here and is handled by the catch
                    // block, not by the empty-result branch.
                    document.LoadXml(Response.Value);

                    /* Check if the response's body contains an element with tag "return" */
                    if (document.GetElementsByTagName("return")[0] != null)
                    {
                        /* Track output if enabled */
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "User successfully added", context);
                            // InnerText is the text of the whole response document, not only of
                            // the "return" element, so any other text in the body is joined into
                            // the value.
                            TrackData("User -> ", " UUID: " + document.InnerText, context);
                        }

                        /* Returned user UUID */
                        this.Output.Set(context, document.InnerText);

                    }
                    else
                    {
                        /* Track output if enabled */
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "User could not be added", context);
                            TrackData("Response", Response.Value, context);
                        }

                        /* Returned empty result */
                        this.Output.Set(context, string.Empty);
                    }
                }
                else
                {
                    /* Track the status code if Track Outputs is set to 'Yes' */
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Add user failed", context);
                        // The enum name is tracked, for example "InternalServerError" for status
                        // 500.
                        TrackData("Status Code", Response.Key.ToString(), context);
                        TrackData("Response", Response.Value, context);
                    }

                    /* Returned empty result */
                    this.Output.Set(context, string.Empty);
                }

            }
            catch (Exception ex)
            {
                /* Get Error Details */
                string ErrorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                /* Check if an InnerException exists and add its data. */
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    // InnerException.ToString() includes the inner exception's type and stack
                    // trace, not only its message.
                    ErrorInfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                /* Track the error */
                TrackData("", ErrorInfo, context);

                /* Check if Stop on Error is set to 'Yes' */
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // If StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on with Output unset.
                    throw new System.Exception(ErrorInfo);
                }
            }
        }

        /// <summary>
        /// Method for appending the user's department. Only appended if the Department parameter is not empty
        /// </summary>
        /// <param name="context">The runtime context</param>
        /// <param name="requestXML">The XML structure to be sent in the API Request. User's department is appended to this param if not Empty</param>
        private void AppendDepartment(NativeActivityContext context, XElement requestXML)
        {
            // A null, empty or whitespace-only department leaves out the element entirely rather
            // than sending an empty one.
            if (!string.IsNullOrWhiteSpace(Department.Get(context)))
            {
                requestXML.Add(new XElement("department", Department.Get(context)));
            }
        }

        /// <summary>
        /// Method for appending the user's presence group name. Only appended if the PresenceGroupName parameter is not empty
        /// </summary>
        /// <param name="context">The runtime context</param>
        /// <param name="requestXML">The XML structure to be sent in the API Request. User's presence group name is appended to this param if not Empty</param>
        private void AppendPresenceGroupName(NativeActivityContext context, XElement requestXML)
        {
            if (!string.IsNullOrWhiteSpace(PresenceGroupName.Get(context)))
            {
                requestXML.Add(new XElement("presenceGroupName", PresenceGroupName.Get(context)));
            }
        }

        /// <summary>
        /// Method for appending the user's id. Only appended if the UserId parameter is not empty
        /// </summary>
        /// <param name="context">The runtime context</param>
        /// <param name="requestXML">The XML structure to be sent in the API Request. User's id is appended to this param if not Empty</param>
        private void AppendUserId(NativeActivityContext context, XElement requestXML)
        {
            if (!string.IsNullOrWhiteSpace(UserId.Get(context)))
            {
                requestXML.Add(new XElement("userId", UserId.Get(context)));
            }
        }

        /// <summary>
        /// Method for appending the user's last name. Only appended if the LastName parameter is not empty
        /// </summary>
        /// <param name="context">The runtime context</param>
        /// <param name="requestXML">The XML structure to be sent in the API Request. User's last name is appended to this param if not Empty</param>
        private void AppendLastName(NativeActivityContext context, XElement requestXML)
        {
            // LastName is a required argument, but a whitespace-only value still leaves out
            // lastName, and the server then decides how to handle the request.
            if (!string.IsNullOrWhiteSpace(LastName.Get(context)))
            {
                requestXML.Add(new XElement("lastName", LastName.Get(context)));
            }
        }

        /// <summary>
        /// Method for appending the user's locale. Default value is English United States. Only appended if the UserLocale parameter is not empty
        /// </summary>
        /// <param name="requestXML">The XML structure to be sent in the API Request. User's locale is appended to this param if not Empty</param>
        private void AppendUserLocale(XElement requestXML)
        {
            // Unlike the other fields, only null and empty are skipped here, so a whitespace-only
            // locale is still sent.
            if (!string.IsNullOrEmpty(UserLocale))
            {
                requestXML.Add(new XElement("userLocale", UserLocale));
            }
        }

        /// <summary>
        /// Method for appending extra parameters called by the user. Values that parse as XML are appended as child elements, all others as text.
        /// </summary>
        /// <param name="requestXML">The XML structure to be sent in the API Request. Extra Parameters are appended to this param</param>
        /// <param name="extraParams">User's Extra Parameters</param>
        private static void AppendExtraParams(XElement requestXML, List<NameValuePair> extraParams)
        {
            // Extra fields are appended after the fixed fields in collection order. A name that
            // repeats a fixed field, such as "lastName", adds a second element and does not
            // replace the first.
            foreach (NameValuePair pair in extraParams)
            {
                try
                {
                    // A value like "<a>1</a>" becomes a child element. A value like "42" or "abc"
                    // makes Parse throw, so it is sent as text instead. A null value also throws
                    // and produces an empty element.
                    XElement element = XElement.Parse(pair.Value);
                    requestXML.Add(new XElement(pair.Name, element));
                }
                catch (Exception)
                {
                    // An invalid element name throws again here. That exception is not caught in
                    // this method and reaches the catch block in Execute.
                    requestXML.Add(new XElement(pair.Name, pair.Value));
                }
            }
        }
    }
}
