
/*
 * Searches Cisco Call Manager lines by pattern and returns each match's uuid, description and
 * pattern as a dictionary. Execute builds a searchCriteria element with the pattern and a
 * returnedTags element naming those three fields, then posts both as a list through the
 * CallManagerSession in Connection. On HTTP OK it reads every element under the first return
 * element. Output is set to the list, which is empty when the status is not OK, and is left unset
 * when an exception is caught; StopOnError decides whether that exception is rethrown.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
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
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [DisplayName("List Line Extended")]
    [CustomDescription("Lists the specified lines with additional return values")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ListLineDesigner))]

    public sealed class ListLineExtended : RALVIDORActivityBase
    {
        public ListLineExtended()
        {
        }

        /// <summary>
        /// Null, empty or whitespace values are replaced by the % wildcard in Execute itself, not
        /// only through this design-time default.
        /// </summary>
        [DefaultValue("%")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Search Pattern")]
        [Description(@"Enter the pattern for the line to be retrieved. Default value is a wildcard (%)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<string> SearchPattern { get; set; }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgumentAttribute()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Each dictionary always has the three keys uuid, description and pattern; description and
        /// pattern may be null.
        /// </summary>
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output List")]
        [Description("Outputs a List<Dictionary<string,string>> with the lines that matched the pattern. " +
"Possible values: uuid, description, pattern")]
        [ShowDropDownAttribute(true)]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            // Use try-catch blocks if the activity should not 
            // stop the workflow in case an exception is thrown
            try
            {
                CallManagerSession session = (CallManagerSession)this.Connection.Get(context);


                // Neither element gets the session's namespace here; both are passed to Invoke
                // together as a list.
                XElement root = new XElement("searchCriteria");
                // The argument is read twice; a blank value such as "  " becomes "%", which
                // matches every line.
                root.AddFirst(new XElement("pattern", string.IsNullOrWhiteSpace(this.SearchPattern.Get(context)) ? "%" : this.SearchPattern.Get(context)));
                
                // Requests exactly the three fields the parsing below reads.
                XElement returnedTags = new XElement("returnedTags", new XElement("uuid"), new XElement("description"), new XElement("pattern"));;
                List<XElement> parameters = new List<XElement> { root, returnedTags};

                var response = session.Invoke(CallManagerSession.InvokeMethod.POST, parameters);
                List<Dictionary<string, string>> outputResult = new List<Dictionary<string, string>>();
                if (response.Key == System.Net.HttpStatusCode.OK)
                {
                    var xmlResponse= new XmlDocument();
                    xmlResponse.LoadXml(response.Value);

                    // Only the first return element is read; without one the output list stays
                    // empty.
                    var returnElement = xmlResponse.GetElementsByTagName("return")[0];
                    if(returnElement != null)
                    {
                        // Each child of return is cast to XmlElement and produces one dictionary.
                        foreach (XmlElement line in returnElement)
                        {
                            Dictionary<string, string> lineItem = new Dictionary<string, string>();

                            // A line without a uuid attribute throws NullReferenceException here,
                            // which the catch block reports.
                            lineItem.Add("uuid", line.Attributes["uuid"].InnerText);
                            // Values are taken by position, first child as description and last as
                            // pattern, so they match only when the reply lists those tags in that
                            // order; a line with no children gives null for both.
                            lineItem.Add("description", line.FirstChild?.InnerText);
                            lineItem.Add("pattern", line.LastChild?.InnerText);

                            outputResult.Add(lineItem);
                        }
                    }



                    // Tracks the whole reply XML as one entry rather than the parsed dictionaries.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("result", xmlResponse.InnerXml, context);
                    }
                }
                else
                {
                    // A failed status is recorded only when tracking is on, and Output is still
                    // set below, to an empty list.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData(string.Empty, $"List Line failed", context);
                        this.TrackData("Status Code", response.Key.ToString(), context);
                        this.TrackData("Response", response.Value, context);
                    }
                }

                this.Output.Set(context, outputResult);

            }
            catch (Exception ex)
            {
                // The inner exception is appended with its full ToString text, stack trace
                // included.
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                this.TrackData(string.Empty, msg, context);
                // Rethrown as a plain Exception only when StopOnError is Yes; otherwise the
                // workflow continues.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(msg);
                }
            }
        }
    }
}
