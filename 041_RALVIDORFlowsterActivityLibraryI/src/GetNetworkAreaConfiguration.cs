/*
 * Fetches a network record by its address through a stored Infoblox connection and returns its
 * properties as key/value strings. Execute checks the network input, runs a GET query filtered by
 * network, and turns each property of the first returned object into a pair, with _ref reduced to
 * its identifier part. Only the query call is wrapped in a not-found message; parsing errors after
 * it reach the outer handler with their own text. Results go to Output and, when TrackOutputs is
 * Yes, to TrackData one entry per pair, while StopOnError decides whether a reported error is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [CustomDescription("Gets the specified Network's Configuration")]
    [ActivityTreePath("Flowster Solutions/Network/Infoblox")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Network Area Configuration")]
    [Designer(typeof(GetNetworkAreaConfigurationDesigner))]
    public sealed class GetNetworkAreaConfiguration : RALVIDORActivityBase
    {
        #region Constructor
        public GetNetworkAreaConfiguration()
        {
        }
        #endregion

        #region Activity Parameters
        #region Input
        /// <summary>
        /// Execute casts this to PersistableInfobloxConnection; a value of another type fails with
        /// an InvalidCastException that the outer handler reports.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }
        /// <summary>
        /// Appended without URL encoding as the network filter of the lookup query.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Network")]
        [Description("Enter the Network Area. E.g. '10.10.0.0'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedNetwork { get; set; }
        #endregion

        #region Output

        /// <summary>
        /// Entries follow the JSON property order, and properties whose conversion throws are left
        /// out, so the list may hold fewer keys than described.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of network area configuration names and their values. Available keys are: '_ref', 'comment', 'network', 'network_view'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string,string>>> Output { get; set; }
        #endregion
        #endregion

        #region On Execute
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the string form of YesNo.Yes, nothing runs and Output is not
            // assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //#### Check out all Input/Output and other parameters #####
                    #region Check Parameters
                    if (string.IsNullOrWhiteSpace(SpecifiedNetwork.Get(context))) { throw new Exception("Please specify a valid Network Name"); }
                    #endregion

                    var m_connection = (PersistableInfobloxConnection)Session.Get(context);
                    //#### PROCESS START ####
                    #region Process
                    string result = "";
                    try
                    {
                        // Only a failure of the call itself is mapped to the not-found message; a
                        // successful call that returns an empty array is handled further down.
                        result = Classes.Infoblox.Invoke(m_connection, "network?network=" + SpecifiedNetwork.Get(context), "GET", null);
                    }
                    catch
                    {
                        throw new Exception("The specified network could not be found");
                    }
                    // An empty reply array makes the indexer throw here, and the outer handler
                    // reports that exception with its own message instead of the not-found one.
                    JObject NetObj = JToken.Parse(result)[0].Value<JObject>();
                    List<KeyValuePair<string, string>> FullConfig = new List<KeyValuePair<string, string>>();
                    foreach (KeyValuePair<string, JToken> Config in NetObj)
                    {
                        // A property that fails to convert, such as a _ref without '/', is skipped
                        // silently so the remaining keys are still returned.
                        try
                        {
                            if (Config.Key == "_ref")
                            {
                                string ref_ = Config.Value.ToString().Split('/')[1].Split(':')[0];
                                FullConfig.Add(new KeyValuePair<string, string>(Config.Key, ref_));
                            }
                            else
                            {
                                // String values come out without quotes, while array or object
                                // values come out as indented JSON text.
                                FullConfig.Add(new KeyValuePair<string, string>(Config.Key, Config.Value.ToString()));
                            }
                        }
                        catch
                        {
                        }
                    }
                    Output.Set(context, FullConfig);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        int i = 0;
                        foreach (KeyValuePair<string,string> Config in FullConfig)
                        {
                            TrackData("Output[" + i.ToString() + "]", Config.Key + ":" + Config.Value, context);
                            i++;
                        }
                    }
                    #endregion
                    //#### PROCESS END ####
                }

                catch (Exception ex)
                {
                    // Adds the full inner exception string, including its stack trace, when the
                    // caught exception has one.
                    string output = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        output += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", output, context);
                    // With StopOnError off, the activity ends normally after tracking the message
                    // and Output stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(output); }
                }
            }
        }
        #endregion
    }
}
