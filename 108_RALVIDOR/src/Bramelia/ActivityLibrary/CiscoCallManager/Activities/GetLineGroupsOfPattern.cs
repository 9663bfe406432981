/*
 * Finds which of the given line groups contain a member whose directory-number pattern equals
 * Pattern. Execute sends one getLineGroup request per name, one after another over the same
 * session, then walks each group's members and compares their patterns. Groups whose request
 * returns a non-OK status are tracked and skipped, so OutputLineGroups holds only matches from
 * groups that were read successfully. Any exception, such as malformed XML or a bad connection,
 * stops the loop. In that case OutputLineGroups is left unset, and the error is tracked and
 * optionally rethrown.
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
    [DisplayName("Get Line Groups Of Pattern")]
    [CustomDescription("Gets all line groups where the specified pattern is included")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(Designers.GetLineGroupDesigner))]
    #endregion
    public sealed class GetLineGroupsOfPattern : RALVIDORActivityBase
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public GetLineGroupsOfPattern()
        {
        }
        #endregion

        #region Input Parameter Properties

        /// <summary>
        /// The name of the line goups
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Line Group Names")]
        [Description("Enter the list of line group names that you want to search for the pattern")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<List<string>> LineGroupNames { get; set; }

        /// <summary>
        /// The pattern of the line to find in the line groups
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Pattern")]
        [Description("Enter the the pattern that you want to find in the line groups")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Pattern { get; set; }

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
        /// Output result of the webservice call. 
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Line Groups")]
        [Description("Outputs a List<string> with the line group names where the specified pattern was found.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputLineGroups { get; set; }
        #endregion

        #region Execute Method
        /// <summary>
        /// The method that executes when the activity is called.
        /// </summary>
        /// <param name="context">NativeActivity Context</param>
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // With Enabled not "Yes", no requests are sent and OutputLineGroups is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A wrong or null Connection throws here or at the first Invoke, and the catch
                    // block handles it.
                    CallManagerSession session = (CallManagerSession)Connection.Get(context);
                    // Matches are added in the order of the input names. Nothing removes
                    // duplicates, so a name given twice is queried twice and can be added twice.
                    List<string> resultLineGroups = new List<string>();

                    // An empty list sends no requests and outputs an empty list. A null list
                    // throws NullReferenceException, which is caught below.
                    foreach (string lineGroup in LineGroupNames.Get(context))
                    {
                        // Each iteration builds a fresh body, so one group's request never carries
                        // another group's name.
                        XElement bodyElement = new XElement(CallManagerSession.ns + "getLineGroup");
                        XElement nameElement = new XElement("name", lineGroup);
                        bodyElement.Add(nameElement);

                        KeyValuePair<HttpStatusCode, string> response = session.Invoke(CallManagerSession.InvokeMethod.POST, bodyElement);
                        
                        if (response.Key == HttpStatusCode.OK)
                        {
                            XmlDocument resultDocument = new XmlDocument();
                            // One malformed response aborts the whole loop through the catch
                            // block, discarding matches already found.
                            resultDocument.LoadXml(response.Value);

                            // Only the first lineGroup element is examined. A response without one
                            // is skipped silently, with nothing tracked.
                            XmlNode result = resultDocument.GetElementsByTagName("lineGroup")[0];

                            if (result!=null)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The full inner XML of each group is tracked, which can be
                                    // large for groups with many members.
                                    TrackData("result", result.InnerXml, context);
                                }

                                // SelectSingleNode("members") finds only a direct child named
                                // members with no namespace prefix.
                                XmlNode members = result.SelectSingleNode("members");
                                if (members!=null)
                                {
                                    // Each child of members is treated as one member line.
                                    // Children without a directoryNumber/pattern path yield null
                                    // and are ignored.
                                    foreach (XmlNode line in members.ChildNodes)
                                    {
                                        // The null-conditional chain gives null when
                                        // directoryNumber or pattern is missing, instead of
                                        // throwing.
                                        string pattern = line.SelectSingleNode("directoryNumber")?.SelectSingleNode("pattern")?.InnerText;
                                        if (!string.IsNullOrWhiteSpace(pattern))
                                        {
                                            // This comparison is exact and case-sensitive. Pattern
                                            // "2001" matches "2001" but not "02001" or " 2001".
                                            // There is no break after a match, so a group with two
                                            // matching members is added twice.
                                            if (pattern==Pattern.Get(context))
                                            {
                                                resultLineGroups.Add(lineGroup);
                                            }
                                        }
                                    }
                                }
                                
                            }
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // A failed group does not stop the loop. Its status and body are
                                // tracked only when TrackOutputs is "Yes".
                                TrackData(String.Empty, "Get line group failed", context);
                                TrackData("Status Code", response.Key.ToString(), context);
                                TrackData("Response", response.Value, context);
                            }

                        }                        
                    }

                    // Set only after every group has been processed. An empty list means no group
                    // matched or every request failed.
                    OutputLineGroups.Set(context, resultLineGroups);
                }
                catch (Exception ex)
                {

                    // The composed message wraps ex.Message in quotes and is tracked even when
                    // TrackOutputs is not "Yes".
                    string helpfulException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        helpfulException = helpfulException + "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData(string.Empty, helpfulException, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown exception contains only the message text, without the
                        // original exception object.
                        throw new Exception(helpfulException);
                    }
                }
            }
        }
        #endregion
    }
}
