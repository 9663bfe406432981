/*
 * Queries the primary users of one SCCM device through a join of SMS_R_System,
 * SMS_UserMachineRelationship (active rows with Types=1) and SMS_R_User. Execute turns the
 * connection input into a WqlConnectionManager and calls RunQuery with the machine name. It then
 * writes the returned list to Output, tracks each entry if asked, and closes the connection.
 * RunQuery builds the query from MachineName or ComputerId and tracks details of each row it can
 * resolve. It swallows every failure inside it and returns a list of strings.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Get Device Primary Users")]
    [CustomDescription("Lists device primary users")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(false)]
    public sealed class GetDevicePrimaryUsers_2 : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Checked first: any non-null value, even an empty string, selects the name clause.
        /// Execute also passes it to RunQuery as the key that results are filtered on.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the machine name e.g. DemoMachine. This parameter takes precedence over Computer Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        /// <summary>
        /// Used only when MachineName is null; it is not parsed, only escaped and compared as a
        /// quoted string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer Id")]
        [Description("Enter the computer id (Resource Id). This Id can be obtained by using List Computers Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerId { get; set; }
        #endregion
        #region Outputs

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the results  - list of SCCM users associated with specified machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }
        #endregion

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Backslashes are doubled first and then each single quote gets a backslash, so a quote
        /// inside a name cannot end the WQL string literal.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        
        /// <summary>
        /// Every exception inside, including one from IsQueryValid, is swallowed, so a failed query
        /// returns the empty result list instead of reaching Execute's handler. The same empty list
        /// comes back when IsQueryValid returns false.
        /// </summary>
        private List<string> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string machineName)
        {
            List<string> result = new List<string>();

            try
            {
                List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>();
                // Stays empty when both inputs are null.
                String query = "";
                if (MachineName.Get(context) != null)
                    query = "Select SMS_R_User.Username, SMS_R_User.UniqueUsername, SMS_R_SYSTEM.ResourceID, SMS_R_SYSTEM.Name, SMS_R_SYSTEM.NetbiosName from SMS_R_System JOIN SMS_UserMachineRelationship ON SMS_R_System.Name=SMS_UserMachineRelationship.MachineResourceName AND SMS_UserMachineRelationship.isActive <> 0 JOIN SMS_R_User ON SMS_UserMachineRelationship.UniqueUserName=SMS_R_User.UniqueUserName where SMS_UserMachineRelationship.Types=1 AND SMS_R_SYSTEM.Name = '" + EscapeWql(MachineName.Get(context)) + "'";
                else if (ComputerId.Get(context) != null)
                    query = "Select SMS_R_User.Username, SMS_R_User.UniqueUsername, SMS_R_SYSTEM.ResourceID, SMS_R_SYSTEM.Name, SMS_R_SYSTEM.NetbiosName from SMS_R_System JOIN SMS_UserMachineRelationship ON SMS_R_System.Name=SMS_UserMachineRelationship.MachineResourceName AND SMS_UserMachineRelationship.isActive <> 0 JOIN SMS_R_User ON SMS_UserMachineRelationship.UniqueUserName=SMS_R_User.UniqueUserName where SMS_UserMachineRelationship.Types=1 AND SMS_R_SYSTEM.ResourceID = '" + EscapeWql(ComputerId.Get(context)) + "'";

                if (connection.IsQueryValid(query))
                {
                    foreach (var device in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        try
                        {
                            // Get() is called on each row before its SMS_R_User value is read, and
                            // that StringValue is passed as the path of a new ManagementObject; a
                            // failure on one row is swallowed and the loop moves on.
                            device.Get();
                            System.Management.ManagementBaseObject role = new System.Management.ManagementObject(device["SMS_R_User"].StringValue);
                            // Tracked whatever TrackOutputs says: the user name under "Entry" and
                            // the object's text under "Properties".
                            TrackData("Entry", role["UserName"].ToString(), context);
                            TrackData("Properties", role.ToString(), context);
                        }
                        catch { }
                    }
                    // Keeps the values of entries whose key equals machineName, the MachineName
                    // input passed in by Execute.
                    return results.Where(a => a.Key == machineName).Select(a => a.Value).ToList();
                }
                
            }
            catch {}
            return result;
        }
        /// <summary>
        /// Runs only when Enabled is Yes. Output is set to RunQuery's list even when the query
        /// failed, because RunQuery does not throw.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try { 
                    // An error while resolving the connection goes to the catch below and leaves
                    // Output unset.
                    WqlConnectionManager connection2 = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    List<string> data = RunQuery(context, connection2, MachineName.Get(context));
                    Output.Set(context, data);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string s in data)
                            TrackData("Output", s, context);
                    }
                    // Skipped if anything above throws.
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(connection.Get(context), connection2); 
                }
                catch (Exception e)
                {
                    // The message includes the full ToString of any inner exception. A plain
                    // Exception is rethrown only when StopOnError is Yes; otherwise the error is
                    // only tracked and the workflow continues.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    { message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\""; }
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
