/*
 * Workflow activity that lists SCCM system resources as ResourceID:Name strings, either all of
 * them or only those matching a NetBIOS name or a MAC address. Execute checks the Enabled flag and
 * resolves the connection argument through Utils.PersistanceConnectionCheck. It gets the list from
 * RunQuery, sets Output, optionally tracks each entry, and then calls Utils.CloseConnection.
 * RunQuery picks one query, runs it when the connection accepts it, and swallows its own errors,
 * so Execute always receives a list.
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
    [DisplayName("List Computers")]
    [CustomDescriptionAttribute("Lists computers")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ListComputers : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListComputers"/> class.
        /// </summary>
        public ListComputers()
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
        /// Gets or sets the Net BIOS name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Net BIOS Name")]
        [Description("Enter the Net BIOS name. This parameter takes precedence over MAC Address. E.g. MyPc")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ServerName { get; set; }

        /// <summary>
        /// Gets or sets the MAC Address
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("MAC Address")]
        [Description("Enter the MAC (Media Access Controller) Address. E.g 50:50:54:50:30:30")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MACAddress { get; set; }

        /// <summary>
        /// Result order follows the rows as returned; the list is empty when the query is rejected
        /// or fails before the first row.
        /// </summary>
        private List<string> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<string> returnValues = new List<string>();
            try
            {
                // Default query with no filter: when both ServerName and MACAddress are null,
                // every system's id and name is returned.
                var wQuery = "select ResourceID, Name from SMS_R_System";
                // A non-null ServerName wins over MACAddress, even when empty. Backslashes are
                // doubled before quotes are escaped, so MY'PC becomes MY\'PC inside the literal.
                if (this.ServerName.Get(context) != null)
                {
                    wQuery = "Select ResourceID, Name From SMS_R_System Where NetBIOSName ='" + this.ServerName.Get(context).Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                }
                else if (this.MACAddress.Get(context) != null)
                {
                    // The MAC value gets the same escaping as the name branch; colons need no
                    // escaping, so 50:50:54:50:30:30 passes through unchanged.
                    wQuery = "Select ResourceID, Name From SMS_R_System Where MACAddresses ='"+ this.MACAddress.Get(context).Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                }

                if (connection.IsQueryValid(wQuery))
                {
                    IResultObject col = connection.QueryProcessor.ExecuteQuery(wQuery);

                    foreach (IResultObject colItem in col)
                    {
                        // A row whose ResourceID or Name read throws is dropped; otherwise
                        // ResourceID 42 and Name MyPc give 42:MyPc.
                        try
                        {
                            string val = colItem["ResourceID"].StringValue + ":" + colItem["Name"].StringValue;
                            returnValues.Add(val);
                        }
                        catch { }
                    }
                    return returnValues;
                }
            }
            catch 
            {
            }
            // Fallback after a rejected query or a swallowed exception; the result is empty or
            // partial, never null.
            return returnValues;
        }

        /// <summary>
        /// Gets or sets the Output results
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the results  - list of computers resource ids and names. Format ID:Name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        /// <summary>
        /// Runs the listing; the connection check, query, Output assignment, tracking and close
        /// share one error path.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes text returns at once, leaving Output unset and
            // the connection untouched.
            if (base.Enabled != YesNo.Yes.ToString())
                return;

            try
            {
                WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                List<string> results = this.RunQuery(context, connection);

                // Output is assigned before tracking and closing, so it holds the list even if
                // those steps throw.
                this.Output.Set(context, results);

                if (base.TrackOutputs == YesNo.Yes.ToString())
                {
                    foreach (string result in results)
                    {
                        // Each entry is tracked in its ResourceID:Name form under the Output
                        // category.
                        TrackData("Output", result.ToString(), context);
                    }
                }

                // Reached only when the query and tracking completed without an exception.
                Classes.Utils.CloseConnection(this.connection.Get(context), connection);
            }
            catch (Exception e)
            {
                // The quoted message is extended with the inner exception's full text when one is
                // present.
                string trackMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    trackMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                TrackData("", trackMessage, context);

                // Only StopOnError Yes turns the tracked error into a thrown Exception; otherwise
                // execution continues after tracking.
                if (base.StopOnError == YesNo.Yes.ToString())
                {
                    throw new Exception(trackMessage);
                }
            }
           
        }
    }
}
