/*
 * Reports whether a user id exists in Cisco Call Manager by posting a getUser request through the
 * session passed in from a connection activity. Result starts as false and becomes true only when
 * the status is OK and the response contains a return element. A non-OK status is not treated as
 * an error: it is optionally tracked, and Result is still set to false. Exceptions are tracked and
 * rethrown only when StopOnError is "Yes". On the exception path Result is never set.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    #region Designer
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Does End User Exist")]
    [CustomDescription("Searches the Cisco Call Manager API for the specified user")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(Designers.GetLineDesigner))]
    #endregion
    public sealed class DoesEnduserExist : RALVIDORActivityBase
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DoesEnduserExist()
        {
        }
        #endregion

        #region Input Parameter Properties
        /// <summary>
        /// The user id to check.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User Id")]
        [Description("Enter the id of the user you want to check.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserId { get; set; }

        /// <summary>
        /// The CallManager's connection as outputted by a
        /// "Connect To Cisco Call Manager" activity.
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
        #endregion

        #region Output Parameters
        /// <summary>
        /// Gets a boolean result of a user found.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a boolean (True / False) if the user was found.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Result { get; set; }
        #endregion

        #region Execute Method
        /// <summary>
        /// The method that executes when the activity is called.
        /// </summary>
        /// <param name="context">NativeActivity Context</param>
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // When Enabled is not "Yes", nothing runs and Result keeps its unset value.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // An invalid or null Connection fails either here or at Invoke, and is handled
                    // by the catch block.
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);
                    // For UserId "u123", the body is getUser > userid "u123", with only the root
                    // element in CallManagerSession.ns.
                    XElement bodyElement = new XElement(CallManagerSession.ns + "getUser");
                    XElement userIdElement = new XElement("userid", UserId.Get(context));
                    bodyElement.Add(userIdElement);

                    KeyValuePair<HttpStatusCode, string> response = session.Invoke(CallManagerSession.InvokeMethod.POST, bodyElement);
                    // Defaulting to false lets both a non-OK status and an OK response without a
                    // return element report "not found".
                    bool result = false;

                    if (response.Key == HttpStatusCode.OK)
                    {
                        XmlDocument resultDocument = new XmlDocument();
                        // A malformed response body throws here and skips setting Result.
                        resultDocument.LoadXml(response.Value);

                        // The indexer returns null when no return element exists, so a missing
                        // user yields false without an exception.
                        if (resultDocument.GetElementsByTagName("return")[0] != null)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        // The tracked messages refer to a line, but this branch handles a failed
                        // getUser call.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData(String.Empty, "Get line failed", context);
                            TrackData("Status Code", response.Key.ToString(), context);
                            TrackData("Response", response.Value, context);
                        }
                    }

                    // Reached for both OK and non-OK statuses, so Result is always set unless an
                    // exception occurred.
                    Result.Set(context, result);

                }
                catch (Exception ex)
                {

                    string helpfulException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // Inner exception details are appended only when an inner exception exists
                        // and its text is non-empty.
                        helpfulException = helpfulException + "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData(string.Empty, helpfulException, context);

                    // Without StopOnError set to "Yes", the workflow continues with Result unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(helpfulException);
                    }
                }
            }
        }
        #endregion
    }
}
