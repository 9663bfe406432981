
/*
 * Lists Cisco Call Manager line groups whose name matches a search value and returns each group's
 * leaf properties as a dictionary. Execute builds a namespaced listLineGroup request with
 * searchCriteria/name and posts it through the CallManagerSession in Connection. On HTTP OK it
 * turns every element under the first return element into a dictionary. Output is set only on OK;
 * non-OK replies are just tracked, and caught exceptions are tracked and then rethrown when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Xml;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;

using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [DisplayName("List Line Groups")]
    [CustomDescription("Lists the specified lines groups by a search criteria")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ListLineDesigner))]

    public sealed class ListLineGroups : RALVIDORActivityBase
    {
        public ListLineGroups()
        {
        }

        /// <summary>
        /// Sent as-is as the name element's text; unlike ListLineExtended, Execute does not replace
        /// a blank value with %.
        /// </summary>
        [DefaultValue("%")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Search Criteria")]
        [Description(@"Enter the search criteria for the line groups which will be returned")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<string> SearchCriteria { get; set; }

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
        /// Keys are whatever leaf tag names the reply contains for each group; nested properties do
        /// not appear.
        /// </summary>
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output List")]
        [Description("Outputs a collection of dictionaries, to use the elements from the collection, must be used the activity GetDictionaryValue with the following keys:" +
                     "'name', 'distributionAlgorithm', 'rnaReversionTimeOut', 'huntAlgorithmNoAnswer', 'huntAlgorithmBusy', 'huntAlgorithmNotAvailable', 'autoLogOffHunt'")]
        [ShowDropDownAttribute(true)]
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {


            // When disabled, the activity returns before building a request and Output is not set.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            // Use try-catch blocks if the activity should not 
            // stop the workflow in case an exception is thrown
            try
            {
                CallManagerSession session = (CallManagerSession)this.Connection.Get(context);

                // Only the root carries the session's namespace; searchCriteria and name are
                // unqualified.
                XElement root = new XElement(CallManagerSession.ns + "listLineGroup");
                XElement tempElemName = new XElement("name", SearchCriteria.Get(context));
                root.Add(new XElement("searchCriteria", tempElemName));

                var response = session.Invoke(CallManagerSession.InvokeMethod.POST, root);

                if (response.Key == System.Net.HttpStatusCode.OK)
                {
                    var xmlResponse = new XmlDocument();
                    xmlResponse.LoadXml(response.Value);

                    // If the reply has no return element this is null and the foreach below
                    // throws, ending in the catch block.
                    var returnNode = xmlResponse.GetElementsByTagName("return")[0];
                    Collection<Dictionary<string, string>> outputResult = new Collection<Dictionary<string, string>>();
                    // Each child of return is cast to XmlElement and yields one dictionary, in
                    // document order.
                    foreach (XmlElement line in returnNode)
                    {
                        var propertyResult = new Dictionary<string, string>();


                        foreach (XmlNode propertyItem in line.ChildNodes)
                        {
                            // Only children without element children are kept, so a property with
                            // sub-elements is left out of the group's dictionary.
                            if (!propertyItem.ChildNodes.OfType<XmlElement>().Any())
                            {
                                // A tag name repeated within one group makes Add throw
                                // ArgumentException, which the catch block reports.
                                propertyResult.Add(propertyItem.Name, propertyItem.InnerText);
                            }
                        }

                        outputResult.Add(propertyResult);
                    }

                    // Set before tracking, so the output is available whether or not tracking is
                    // on.
                    this.Output.Set(context, outputResult);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each property is tracked with its name as the label, followed by a
                        // dashed separator after each group.
                        foreach (var item in outputResult)
                        {
                            foreach (var key in item)
                            {
                                this.TrackData(key.Key, key.Value, context);
                            }

                            this.TrackData(string.Empty, "--------------------------------------------------------------", context);
                        }
                    }
                }
                else
                {
                    // A non-OK status leaves Output unset and throws nothing; details are recorded
                    // only when tracking is on.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData(string.Empty, $"List Line failed", context);
                        this.TrackData("Status Code", response.Key.ToString(), context);
                        this.TrackData("Response", response.Value, context);
                    }
                }

            }
            catch (Exception ex)
            {
                // When present, the inner exception's full ToString text, stack trace included, is
                // appended.
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                this.TrackData(string.Empty, msg, context);
                // Rethrown as a plain Exception only when StopOnError is Yes; otherwise the
                // workflow continues after the message is tracked.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(msg);
                }
            }
        }
    }
}
