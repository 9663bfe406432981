/*
 * Finds the primary users of one SCCM device, chosen by resource ID or by machine name. RunQuery
 * joins systems, active user-machine relationships and users in one WQL query. It turns each
 * returned row's text form into fields through ParseQueryVal and keeps only rows whose id or name
 * matches the input exactly. The gathered values travel back in a QueryResult. Execute copies that
 * result into five output arguments and, when asked, tracks them. Any failure either becomes an
 * empty QueryResult inside RunQuery or is tracked by Execute's catch.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using Microsoft.ConfigurationManagement.ManagementProvider;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Get Device Primary Users")]
    [CustomDescription("Lists device primary users")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetDevicePrimaryUsers : RALVIDORActivityBase
    {
        /// <summary>
        /// Carries RunQuery's findings to Execute. errorCode is -1 when the query ran without
        /// returning rows or failed, 0 when rows came back but none matched the input, and 1 when
        /// at least one row matched.
        /// </summary>
        public class QueryResult
        {
            public string resourceIds;
            public string name;
            public string netBiosName;
            public List<string> users = new List<string>();
            public List<string> uniqueUserNames = new List<string>();
            public int errorCode = -1;
        }

        public GetDevicePrimaryUsers()
        {
        }

        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Machine Name"), Description("Enter the machine name e.g. DemoMachine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Resource ID"), Description("Enter the resource ID e.g. 16778991. This parameter takes precedence over the MachineName parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceID
        {
            get;
            set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Doubles backslashes before escaping single quotes so that the added escapes are not
        /// doubled again. For example, PC'1 becomes PC\'1.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Reads a few property values from the multi-line text form of one result row. For each
        /// key it takes the first line that, after trimming tabs only, starts with that key. For
        /// example, the line "\tName = "PC01";" yields MachineName=PC01. A key whose line is
        /// missing or has no '=' is simply left out of the dictionary.
        /// </summary>
        private Dictionary<string, string> ParseQueryVal(string queryValString)
        {
            var dictionary = new Dictionary<string, string>();
            var splittedString = queryValString.Split('\n');

            // The prefix test needs index 0, so a line such as "NetbiosName = ..." is not taken
            // for Name. Lines indented with spaces instead of tabs would match nothing.
            var nameString = splittedString.FirstOrDefault(a => { return a.Trim(new char[] { '\t' }).IndexOf("Name") == 0; });
            if (nameString != null)
            {
                try
                {
                    // Takes the text after the first '=', removes every quote and semicolon, and
                    // trims leading spaces: ' "PC01";' becomes 'PC01'. With no '=', the index [1]
                    // throws, the empty catch swallows the error, and the key is not added.
                    var machineName = nameString.Split('=')[1].Replace("\"", "").Replace(";", "");
                    dictionary.Add("MachineName", machineName.TrimStart());
                }
                catch { }
            }

            var resourceIDString = splittedString.FirstOrDefault(a => { return a.Trim(new char[] { '\t' }).IndexOf("ResourceId") == 0; });
            if (resourceIDString != null)
            {
                try
                {
                    var resIDString = resourceIDString.Split('=')[1].Replace("\"", "").Replace(";", "");
                    dictionary.Add("ResourceID", resIDString.TrimStart());
                }
                catch { }
            }

            var uniqueUserNameString = splittedString.FirstOrDefault(a => { return a.Trim(new char[] { '\t' }).IndexOf("UniqueUserName") == 0; });
            if (uniqueUserNameString != null)
            {
                try
                {
                    var resIDString = uniqueUserNameString.Split('=')[1].Replace("\"", "").Replace(";", "");
                    dictionary.Add("UniqueUserName", resIDString.TrimStart());
                }
                catch { }
            }

            var netbiosNameString = splittedString.FirstOrDefault(a => { return a.Trim(new char[] { '\t' }).IndexOf("NetbiosName") == 0; });
            if (netbiosNameString != null)
            {
                try
                {
                    var nbString = netbiosNameString.Split('=')[1].Replace("\"", "").Replace(";", "");
                    dictionary.Add("NetbiosName", nbString.TrimStart());
                }
                catch { }
            }

            // "UniqueUserName" lines do not match here because the prefix must sit at position 0
            // of the trimmed line.
            var userNameString = splittedString.FirstOrDefault(a => { return a.Trim(new char[] { '\t' }).IndexOf("UserName") == 0; });
            if (userNameString != null)
            {
                try
                {
                    var resIDString = userNameString.Split('=')[1].Replace("\"", "").Replace(";", "");
                    dictionary.Add("UserName", resIDString.TrimStart());
                }
                catch { }
            }

            return dictionary;
        }

        /// <summary>
        /// Returns the primary users of the requested device. The machineName parameter is not
        /// read; MachineName and ResourceID are read from the context instead.
        /// </summary>
        QueryResult RunQuery(NativeActivityContext context, WqlConnectionManager connection, string machineName )
        {
            // Only null is tested, so an empty string still counts as given and is used in the
            // query. This throw happens outside the try below, so it reaches Execute's catch.
            if (MachineName.Get(context) == null && ResourceID.Get(context) == null)
            {
                throw new Exception("Please specify a machine name or a resource id");
            }
            try
            {
                // Joins systems to users through active user-machine relationships of type 1,
                // matching systems by name and users by unique user name.
                var query = "Select SMS_R_User.Username, SMS_R_User.UniqueUsername, SMS_R_SYSTEM.ResourceID, SMS_R_SYSTEM.Name, SMS_R_SYSTEM.NetbiosName from SMS_R_System JOIN SMS_UserMachineRelationship ON SMS_R_System.Name=SMS_UserMachineRelationship.MachineResourceName AND SMS_UserMachineRelationship.isActive <> 0 JOIN SMS_R_User ON SMS_UserMachineRelationship.UniqueUserName=SMS_R_User.UniqueUserName where SMS_UserMachineRelationship.Types=1";
                // ResourceID takes precedence over MachineName, matching the parameter
                // description.
                if (ResourceID.Get(context)!=null)
                {
                    query = query + " AND SMS_R_SYSTEM.ResourceID = '" + EscapeWql(ResourceID.Get(context)) + "'";
                }
                else if (MachineName.Get(context) != null)
                {
                    query = query + " AND SMS_R_SYSTEM.Name = '" + EscapeWql(MachineName.Get(context)) + "'";
                }

                string machineNameRes = "";
                List<string> users = new List<string>();
                string machineIds = "";
                List<string> uniqueUsers = new List<string>();
                string netbiosName = "";
                int errorCode = -1;
                // If the query is reported invalid, execution skips to the final empty QueryResult
                // with errorCode -1.
                if (connection.IsQueryValid(query))
                {
                    foreach (var queryRes in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        // Any returned row raises errorCode to 0, even if that row is later
                        // skipped for not matching.
                        errorCode = 0;
                        try
                        {
                            // The row's ToString text is parsed. Any field missing from the parsed
                            // dictionary makes an indexer throw, and the empty catch skips that
                            // row.
                            var dict = ParseQueryVal(queryRes.ToString());
                            KeyValuePair<string, string> res = new KeyValuePair<string, string>(dict["MachineName"], dict["UserName"]);

                            // The input is compared again with an exact, case-sensitive string
                            // equality, so rows that differ only in letter case are ignored here.
                            if (ResourceID.Get(context) != null && dict["ResourceID"] == ResourceID.Get(context))
                            {
                                // Scalar fields are overwritten by each matching row, so the last
                                // match wins. Users and unique user names accumulate across rows.
                                machineNameRes = dict["MachineName"];
                                users.Add(dict["UserName"]);
                                machineIds = dict["ResourceID"];
                                uniqueUsers.Add(dict["UniqueUserName"]);
                                netbiosName = dict["NetbiosName"];
                                errorCode = 1; //Machine found.
                            }
                            else if (MachineName.Get(context) != null && dict["MachineName"] == MachineName.Get(context))
                            {
                                machineNameRes = dict["MachineName"];
                                users.Add(dict["UserName"]);
                                machineIds = dict["ResourceID"];
                                uniqueUsers.Add(dict["UniqueUserName"]);
                                netbiosName = dict["NetbiosName"];
                                errorCode = 1; //Machine found.
                            }

                        }
                        catch { }
                    }
                    return new QueryResult()
                    {
                        name = machineNameRes,
                        netBiosName = netbiosName,
                        resourceIds = machineIds,
                        uniqueUserNames = uniqueUsers.Select(a => { return a.Replace("\\\\", "\\"); }).ToList(),
                        users = users.Distinct().ToList(),
                        errorCode = errorCode
                    };
                }
            }

            catch (Exception)
            {
            }
            // Reached when the query was invalid or threw. It returns empty lists, null strings
            // and errorCode -1.
            return new QueryResult();
        }

        [Category("Read-Only Output"), DisplayName("Output Users"), Description("Outputs the usernames list of primary users")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }


        [Category("Read-Only Output"), DisplayName("Output ResourceID"), Description("Outputs the Resource ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputResourceIDs { get; set; }

        [Category("Read-Only Output"), DisplayName("Output Machine Name"), Description("Outputs the device name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputMachines { get; set; }

        [Category("Read-Only Output"), DisplayName("Output Unique Usernames"), Description("Outputs the unique usernames list of primary users e.g. MyDomain\\user ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputUniqueUsernames { get; set; }

        [Category("Read-Only Output"), DisplayName("Output NetBIOSName"), Description("Outputs the NetBIOSName of the device")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputNetBiosNames { get; set; }


        /// <summary>
        /// Runs only when Enabled is Yes. Otherwise no outputs are set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The machine name argument passed here has no effect on RunQuery.
                    var queryResult = RunQuery(context, conn, MachineName.Get(context));

                    // All five outputs are set even when nothing was found, in which case they
                    // receive null strings or empty lists.
                    OutputMachines.Set(context, queryResult.name);
                    OutputNetBiosNames.Set(context, queryResult.netBiosName);
                    OutputUniqueUsernames.Set(context, queryResult.uniqueUserNames);
                    Output.Set(context, queryResult.users);
                    OutputResourceIDs.Set(context, queryResult.resourceIds);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // errorCode 0 also passes this check, so rows that returned but did not
                        // match are tracked with empty values rather than the "no data" message.
                        if (queryResult.errorCode != -1)
                        {
                            TrackData("Output ResourceID", queryResult.resourceIds, context);
                            TrackData("Output Name", queryResult.name, context);
                            TrackData("Output NetBiosName", queryResult.netBiosName, context);

                            foreach (var user in queryResult.uniqueUserNames)
                            {
                                TrackData("Output Unique Username", user, context);
                            }

                            foreach (var user in queryResult.users)
                            {
                                TrackData("Output Username", user, context);
                            }
                        }
                        else
                        {
                            // Covers the cases where no row came back or the query failed inside
                            // RunQuery.
                            TrackData("Output Result", "No data available for the specified device", context);
                        }
                    }

                    // Called with the raw argument and the resolved manager, and skipped when an
                    // earlier step threw.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception e)
                {
                    // The tracked message includes the inner exception's full text when there is
                    // one.
                    var msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", msg, context);

                    // Unless StopOnError is Yes, the failure is only tracked and the workflow
                    // continues with any outputs set before the failure.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
