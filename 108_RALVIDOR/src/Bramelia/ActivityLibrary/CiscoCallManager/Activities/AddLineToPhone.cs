/*
 * Adds a directory-number line to an existing Cisco Call Manager phone by sending an updatePhone
 * request through the session produced by an earlier connection activity. Execute builds the
 * request body from PhoneName and LinePattern, posts it with CallManagerSession.Invoke, and then
 * checks the HTTP status and the response XML. When the status is OK and the response holds a
 * return element, Output receives the text of the whole response document. A non-OK status or a
 * response without a return element sets Output to an empty string. The base-class settings
 * Enabled, TrackOutputs and StopOnError decide whether anything runs, whether details are tracked
 * and whether errors are rethrown.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Line To Phone")]
    [CustomDescription("Adds a line with the specified pattern to the Phone")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(Designers.AddAndroidPhoneDesigner))]
    #endregion
    public sealed class AddLineToPhone : RALVIDORActivityBase
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AddLineToPhone()
        {
        }
        #endregion

        #region Input Parameter Properties

        /// <summary>
        /// Name of the phone the line should be added to.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Phone Name")]
        [Description("Enter the phone's name. Only URL-friendly characters are allowed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PhoneName { get; set; }        

        /// <summary>
        /// The extension's pattern.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line Pattern")]
        [Description("Enter the line's pattern.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LinePattern { get; set; }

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
        /// Output result of the webservice call. Empty if fails
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the UUID of the updated phone. Empty if failed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion

        #region Execute Method
        /// <summary>
        /// The method that executes when the activity is called.
        /// </summary>
        /// <param name="context">NativeActivity Context</param>
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // Enabled is compared as the string "Yes". For any other value the activity does
            // nothing, and Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A Connection that is not a CallManagerSession throws InvalidCastException
                    // here. A null Connection fails at the Invoke call instead. Both are handled
                    // by the catch block below.
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);

                    // Only this root element is created in the CallManagerSession.ns namespace.
                    // The child elements below are created with plain, unqualified names.
                    XElement bodyElement = new XElement(CallManagerSession.ns + "updatePhone");
                    XElement nameElement = new XElement("name", PhoneName.Get(context));
                    
                    // For LinePattern "1001", the finished body is updatePhone > name, addLines >
                    // line > (dirn > pattern "1001", index 1). The line index is always fixed at
                    // 1.
                    XElement lineElement = new XElement("line");
                    lineElement.Add(new XElement("dirn", new XElement("pattern", LinePattern.Get(context))));
                    lineElement.Add(new XElement("index", 1));
                    XElement addLinesElement = new XElement("addLines",lineElement);

                    bodyElement.Add(nameElement);
                    bodyElement.Add(addLinesElement);

                    // Invoke returns the HTTP status code as Key and the response body as Value.
                    KeyValuePair<HttpStatusCode, string> response = session.Invoke(CallManagerSession.InvokeMethod.POST, bodyElement);

                    if (response.Key == HttpStatusCode.OK)
                    {
                        XmlDocument resultDocument = new XmlDocument();
                        // LoadXml throws XmlException if the body is not well-formed XML, which
                        // sends control to the catch block.
                        resultDocument.LoadXml(response.Value);

                        // The XmlNodeList indexer returns null when the response contains no
                        // element named return, so this tests for presence without throwing.
                        if (resultDocument.GetElementsByTagName("return")[0] != null)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData(String.Empty, "Line successfully added to phone", context);
                                // InnerText is the concatenated text of the entire response
                                // document, not only the return element.
                                TrackData("Phone - ", " UUID: " + resultDocument.InnerText, context);
                            }
                            Output.Set(context, resultDocument.InnerText);
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData(String.Empty, "Line could not be added to phone", context);
                                TrackData("Response", response.Value, context);
                            }

                            // An OK status without a return element is treated as a failure, so
                            // Output is cleared rather than left unset.
                            Output.Set(context, String.Empty);
                        }
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // This branch handles every non-OK status. The status and raw body are
                            // tracked only when TrackOutputs is "Yes".
                            TrackData(String.Empty, "Add Phone failed", context);
                            TrackData("Status Code", response.Key.ToString(), context);
                            TrackData("Response", response.Value, context);
                        }
                        Output.Set(context, String.Empty);
                    }
                }
                catch (Exception ex)
                {

                    // Exception.ToString on the inner exception includes its type and stack trace,
                    // so the tracked message can be long.
                    string helpfulException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        helpfulException = helpfulException + "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked whatever the TrackOutputs setting is.
                    TrackData(string.Empty, helpfulException, context);

                    // When StopOnError is not "Yes", the exception is swallowed and Output is not
                    // set on this path.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new Exception carries only the composed text. The original exception
                        // is not attached as its inner exception.
                        throw new Exception(helpfulException);
                    }
                }
            }
        }
        #endregion
    }
}
