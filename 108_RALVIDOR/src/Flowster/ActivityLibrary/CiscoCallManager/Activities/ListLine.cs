/*
 * Lists lines on a Cisco Call Manager through a workflow activity and returns their UUIDs. Execute
 * sends a searchCriteria element with a pattern, plus a returnedTags element asking only for uuid,
 * through the CallManagerSession given as Connection. On an OK status it reads the uuid attribute
 * of each child of the first return element into a list. The inherited Enabled, TrackOutputs and
 * StopOnError settings decide whether it runs, whether failures are tracked and whether errors are
 * rethrown.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    #region Public Classes

    /// <summary>
    /// List Line
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Line")]
    [CustomDescriptionAttribute("Lists the specified lines")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ListLineDesigner))]
    public sealed class ListLine : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ListLine() : base()
        {
        }

        #endregion Constructor

        #region Arguments

        /// <summary>
        /// Search Pattern
        /// </summary>
        [DefaultValue("%")]
        [Category("Parameters")]
        [DisplayName("Search Pattern")]
        [Description("Enter the pattern for the line to be retrieved. Default value is a wildcard (%)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchPattern { get; set; }

        /// <summary>
        /// Connection to Cisco Call Manager
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        /// <summary>
        /// Output Line
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Line")]
        [Description("Outputs a List with all the available Line UUIDs")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputLine { get; set; }

        #endregion Arguments

        #region Execute Method

        /// <summary>
        /// Execute method for the activity (must be overridden).
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled equals the string form of Yes, nothing runs and OutputLine is not
            // set.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A Connection value that is not a CallManagerSession makes this cast throw,
                    // and the catch below reports it.
                    CallManagerSession conn = (CallManagerSession)Connection.Get(context);
                    XElement criteria = new XElement("searchCriteria");
                    // A null, empty or whitespace pattern falls back to %, so leaving the argument
                    // blank lists every line. For example, "abc" is sent as is, while "  " becomes
                    // %.
                    criteria.AddFirst(new XElement("pattern", !string.IsNullOrWhiteSpace(SearchPattern.Get(context)) ? SearchPattern.Get(context) : "%"));

                    // Only uuid is requested back, which is why the reply is read through each
                    // element's uuid attribute.
                    XElement returnTags = new XElement("returnedTags", new XElement("uuid"));
                    // Both elements go to the Invoke overload that takes a list, in this order:
                    // criteria first, then returned tags.
                    List<XElement> searchCriteria = new List<XElement> { criteria, returnTags };

                    KeyValuePair<HttpStatusCode, string> strOutput = conn.Invoke(CallManagerSession.InvokeMethod.POST, searchCriteria);

                    List<string> result = new List<string>();

                    // Any status other than OK skips parsing and leaves the list empty.
                    if (strOutput.Key == HttpStatusCode.OK)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(strOutput.Value);

                        // Only the first return element is read. If the reply has none, the
                        // indexer yields null and the list stays empty.
                        XmlNode nodes = doc.GetElementsByTagName("return")[0];

                        if (nodes != null)
                        {
                            // Each child of return is one line, so a reply with three line
                            // elements yields three UUIDs in document order. A child without a
                            // uuid attribute makes InnerText throw, which the catch reports.
                            foreach (XmlElement n in nodes)
                            {
                                result.Add(n.Attributes["uuid"].InnerText);
                            }
                        }
                    }
                    else if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Status and raw response are tracked only when TrackOutputs is Yes.
                        base.TrackData("", "List Line failed", context);
                        base.TrackData("Status Code", strOutput.Key.ToString(), context);
                        base.TrackData("Response", strOutput.Value, context);
                    }

                    // Written whether or not the call succeeded, so a failed or empty lookup gives
                    // an empty list rather than no value.
                    OutputLine.Set(context, result);
                }
                catch (Exception e)
                {
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // The inner exception's full text is appended only when one exists.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message = message + "\n" + "Additional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // Errors are tracked even when TrackOutputs is not Yes.
                    base.TrackData("", message, context);

                    // Only with StopOnError set to Yes does the error stop the workflow. Otherwise
                    // it is swallowed and OutputLine stays unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        #endregion Execute Method
    }

    #endregion Public Classes
}
