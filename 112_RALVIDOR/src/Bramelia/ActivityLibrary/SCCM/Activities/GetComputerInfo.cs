/*
 * Workflow activity that looks up SCCM system resources by name or by numeric resource id and
 * outputs selected properties as a flat list of key/value pairs. Execute first checks the Enabled
 * flag. It then resolves the connection argument into a WqlConnectionManager through
 * Utils.PersistanceConnectionCheck and passes it to RunQuery. It sets Output, optionally tracks
 * each pair, and finally hands both the original argument and the manager to
 * Utils.CloseConnection. RunQuery builds the WQL text, runs it, and reads each property of each
 * returned row inside its own try block, so one unreadable property does not drop the others. Any
 * failure in Execute becomes a tracked message and is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Designer metadata; ShowInToolbox is false here, so unlike the other SCCM activities in this
    /// library this one is not offered in the toolbox.
    /// </summary>
    [DisplayName("Get Computer Info")]
    [CustomDescriptionAttribute("Gets computer details")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolboxAttribute(false)]
    public sealed class GetComputerInfo : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetComputerInfo"/> class.
        /// </summary>
        public GetComputerInfo()
        {
        }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Gets or sets the computer id.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer Id")]
        [Description("Enter the computer id (Resource Id). This Id can be obtained by using List Computers Collection activity")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ComputerId { get; set; }

        /// <summary>
        /// Gets or sets the computer name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer Name")]
        [Description("Enter the Computer Name. This parameter takes precedence over Computer Id")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        /// <summary>
        /// Builds and runs the lookup and returns the collected pairs. It never throws, because
        /// every exception is caught and the list gathered so far is returned. This covers
        /// exceptions from building the query text and from IsQueryValid. The list is empty if the
        /// failure came before the first row.
        /// </summary>
        private List<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<KeyValuePair<string, string>> returnValues = new List<KeyValuePair<string, string>>();
            try
            {
                // Stays empty when neither ComputerName nor ComputerId is set, or when ComputerId
                // does not parse as an int; the empty text is then passed to IsQueryValid
                // unchanged.
                string wQuery = "";
                // A non-null name wins even when ComputerId is also set, and an empty name still
                // counts and produces Name=''. Backslashes are doubled before quotes are escaped,
                // so the backslash added for a quote is not doubled again. For example, O'Neil
                // becomes O\'Neil and A\B becomes A\\B.
                if (this.ComputerName.Get(context) != null)
                {
                    // Use this if we have computer name
                    wQuery = "select * from SMS_R_System where Name='" + this.ComputerName.Get(context).Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                }
                else if( this.ComputerId.Get(context) != null)
                {
                    // Else use this if we have resource id
                    int resourceId;
                    // Only a value that int.TryParse accepts reaches the query, so the id is
                    // spliced in as a number. For example, "42" gives ResourceID=42, while "abc"
                    // or "99999999999" (beyond int range) leaves the query empty.
                    if (int.TryParse(this.ComputerId.Get(context), out resourceId))
                    {
                        wQuery = "select * from SMS_R_System where ResourceID=" + resourceId;
                    }
                }

                // Rows are fetched only when the connection accepts the query text.
                if (connection.IsQueryValid(wQuery))
                {
                    IResultObject col = connection.QueryProcessor.ExecuteQuery(wQuery);

                    // Every row appends to the same list, so several matching systems produce
                    // repeated keys in row order.
                    foreach (IResultObject colItem in col)
                    {
                        // Starts as the default pair, with null key and value; if the property
                        // read throws, this default is what gets added below.
                        KeyValuePair<string, string> Active = new KeyValuePair<string, string>();
                        try
                        {
                            // IntegerValue is turned into text with ToString, so Active comes out
                            // as its numeric text, for example "1".
                            Active = new KeyValuePair<string, string>("Active", colItem["Active"].IntegerValue.ToString());
                        }
                        catch { }

                        KeyValuePair<string, string> ADSiteName = new KeyValuePair<string, string>();
                        try
                        {
                            ADSiteName = new KeyValuePair<string, string>("ADSiteName", colItem["ADSiteName"].StringValue);
                        }
                        catch { }

                        KeyValuePair<string, string> AMTFullVersion = new KeyValuePair<string, string>();
                        try
                        {
                            AMTFullVersion = new KeyValuePair<string, string>("AMTFullVersion", colItem["AMTFullVersion"].StringValue);
                        }
                        catch { }

                        try
                        {
                            KeyValuePair<string, string> Name = new KeyValuePair<string, string>("Name", colItem["Name"].StringValue);
                        }
                        catch { }

                        KeyValuePair<string, string> NetbiosName = new KeyValuePair<string, string>();
                        try
                        {
                            NetbiosName = new KeyValuePair<string, string>("NetbiosName", colItem["NetbiosName"].StringValue);
                        }
                        catch { }

                        KeyValuePair<string, string> SNMPCommunityName = new KeyValuePair<string, string>();
                        try
                        {
                            SNMPCommunityName = new KeyValuePair<string, string>("SNMPCommunityName", colItem["SNMPCommunityName"].StringValue);
                        }
                        catch { }

                        // Exactly five pairs are added per row, in this order: Active, ADSiteName,
                        // AMTFullVersion, SNMPCommunityName, NetbiosName. A failed read
                        // contributes a pair with null key and value instead of being left out, so
                        // each position keeps its meaning.
                        returnValues.Add(Active);
                        returnValues.Add(ADSiteName);
                        returnValues.Add(AMTFullVersion);
                        returnValues.Add(SNMPCommunityName);
                        returnValues.Add(NetbiosName);
                    }
                    return returnValues;
                }
            }
            catch 
            {
            }
            // Reached when IsQueryValid rejects the query or an exception was swallowed; the
            // caller then receives an empty or partial list, never null.
            return returnValues;
        }

        /// <summary>
        /// Gets or sets the Output result
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result  - list of KeyValuePairs. To access the values use as key:Active, ADSiteName, AMTFullVersion, Name, NetbiosName, SNMPCommunityName")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Entry point called by the workflow runtime. Everything after the Enabled check runs
        /// inside one try block, so errors from the connection check, Output.Set, tracking or
        /// closing all take the same reporting path.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text against the Yes name; any other value skips the activity
            // without setting Output or touching the connection.
            if (base.Enabled != YesNo.Yes.ToString())
                return;

            try
            {
                // The raw connection argument is resolved here, and the same argument is read
                // again for CloseConnection below.
                WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                List<KeyValuePair<string, string>> results = this.RunQuery(context, connection);

                // Output is set before tracking, so it already holds the list if a later tracking
                // or close call throws.
                this.Output.Set(context, results);

                if (base.TrackOutputs == YesNo.Yes.ToString())
                {
                    foreach (KeyValuePair<string, string> result in results)
                    {
                        // Each pair is tracked as Key:Value, for example Active:1; a default pair
                        // from a failed read concatenates to a bare colon.
                        TrackData("Output", result.Key + ":" + result.Value, context);
                    }
                }

                // Reached only when the query, Output assignment and tracking all completed
                // without throwing.
                Classes.Utils.CloseConnection(this.connection.Get(context), connection);
            }
            catch (Exception e)
            {
                // The exception message is wrapped in quotes; when an inner exception exists, its
                // full ToString text, which includes its stack trace, is appended on a new line.
                string trackMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    trackMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                // Tracked under an empty category, which keeps it apart from the Output entries.
                TrackData("", trackMessage, context);

                // With StopOnError other than Yes, the error is only tracked and the workflow
                // continues. With Yes, a new Exception carrying the combined text is thrown, and
                // the original exception is not attached as its inner exception.
                if (base.StopOnError == YesNo.Yes.ToString())
                {
                    throw new Exception(trackMessage);
                }
            }
           
        }
    }
}
