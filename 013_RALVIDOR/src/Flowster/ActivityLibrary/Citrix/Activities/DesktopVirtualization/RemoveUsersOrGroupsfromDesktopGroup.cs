/*
 * Removes one or more users or groups from the included users of every entitlement policy rule
 * returned for a named desktop group. Execute resolves the connection, builds a three-step script
 * (fetch the group, fetch its rules by the group's Uid, update those rules) and runs it,
 * discarding the output. The user list typed into the workflow is first parsed by BuildNameList,
 * which re-quotes each name through QuotePowerShellLiteral so the names reach the script as
 * separate single-quoted literals. Errors are tracked, rethrown and finally thrown only when
 * StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    using System;
    using RALVIDOR.Helpers.Cryptography;
    using System.Activities;
    using System.Activities.Tracking;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.Text;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using ActivityLibrary.Citrix.Classes;
    using ActivityLibrary.Citrix.Designers.DesktopVirtualization;
   

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Remove Users or Groups from DesktopGroup")]
    [CustomDescription("Remove users or groups from all Broker Entitlement Policy Rules attached to a specified desktop group")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemoveUsersorGroupsfromDesktopGroupDesigner))]
    public sealed class RemoveUsersorGroupsfromDesktopGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        public RemoveUsersorGroupsfromDesktopGroup()
        {
        }

        /// <summary>
        /// PS connection (object)
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;

        }

        /// <summary>
        /// Group name (string)
        /// Must use '' and , as described. Example : 'Everyone','user1'
        /// </summary>
        [Category("Parameters")]
        [DisplayName("GroupOrUserName")]
        [Description("Please enter a group or user name that you wish to remove from the specified desktopgroup encased in ''. If you wish to remove more than one user, encase each entity in '' and separate them by ,. Ex: 'user1', 'user2', 'user3'  ")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupOrUserName
        {
            get;
            set;

        }

        /// <summary>
        /// Group name (string)
        /// </summary>
        [Category("Parameters")]
        [DisplayName("DesktopGroupName")]
        [Description("The group name from which you wish to remove the users or groups")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName
        {
            get;
            set;

        }


        void TrackData(string title, string data, NativeActivityContext context)
        {

            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles each apostrophe, including the curly and low
        /// single-quote characters that PowerShell also accepts as single-quote delimiters, so the
        /// value cannot close the literal. Example: it’s becomes 'it’’s'; a null or empty value
        /// gives ''.
        /// </summary>
        private static string QuotePowerShellLiteral(string value)
        {
            StringBuilder sb = new StringBuilder("'");
            foreach (char c in value ?? string.Empty)
            {
                sb.Append(c);
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                {
                    sb.Append(c);
                }
            }
            return sb.Append('\'').ToString();
        }

        /// <summary>
        /// Splits the free-text list on commas outside quotes and returns the names re-quoted and
        /// comma-joined for use inside @( ). Single or double quotes group characters, text outside
        /// quotes is kept as well, each item is trimmed and empty items are dropped. Example:
        /// 'a,b', "c",, 'x''y' yields 'a,b','c','x''y'; null or empty input yields an empty string.
        /// </summary>
        private static string BuildNameList(string input)
        {
            List<string> items = new List<string>();
            StringBuilder current = new StringBuilder();
            string text = input ?? string.Empty;
            // quote holds the delimiter of the currently open quoted run, or '\0' outside one; an
            // unclosed quote keeps everything to the end of the text in the last item.
            char quote = '\0';
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        // Inside a run the same quote twice in a row stands for one literal quote:
                        // one copy is kept and the index skips the second.
                        if (i + 1 < text.Length && text[i + 1] == quote) { current.Append(c); i++; }
                        else quote = '\0';
                    }
                    else current.Append(c);
                }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == ',') { if (current.ToString().Trim().Length > 0) items.Add(current.ToString().Trim()); current.Clear(); }
                else current.Append(c);
            }
            // Adds the text after the last comma, if any remains after trimming.
            if (current.ToString().Trim().Length > 0) items.Add(current.ToString().Trim());

            List<string> quoted = new List<string>();
            foreach (string item in items)
            {
                // Re-quoting here means the input's own quoting style never reaches the script,
                // only the escaped single-quoted form.
                quoted.Add(QuotePowerShellLiteral(item));
            }
            return string.Join(",", quoted);
        }

        /// <summary>
        /// Activity code
        /// </summary>
        /// <param name="context">NativeActivityContext</param>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    DesktopVirtualizationConnection connprestore = HelperXenapp.CheckPersistanceConnection(connection.Get(context));

                    try
                    {

                        // The decrypted server address is computed once and reused in all three
                        // commands.
                        string brokerconn = Decrypt.TripleDES(connprestore.Server, Globals.GetString(Globals.lsb));
                        // The desktop group name is passed positionally as an escaped
                        // single-quoted literal.
                        string powershellinvoke = "$desktopgroup = get-BrokerDesktopGroup " + QuotePowerShellLiteral(DesktopGroupName.Get(context)) + " -AdminAddress '" + brokerconn + "';";
                        // Rules are looked up by the Uid of the group fetched in the previous
                        // statement, so all three statements must run in one script to share
                        // $desktopgroup and $rulelist.
                        powershellinvoke += "$rulelist = get-brokerentitlementpolicyrule -desktopgroupuid $desktopgroup.uid -AdminAddress '" + brokerconn + "';";
                        // For the input 'user1', 'user2' this produces -RemoveIncludedUsers
                        // @('user1','user2'); an empty list produces @().
                        powershellinvoke += "Set-BrokerEntitlementPolicyRule $rulelist -RemoveIncludedUsers @(" + BuildNameList(GroupOrUserName.Get(context)) +") -AdminAddress '" + brokerconn + "';";

                       // The script output is discarded and the activity has no outputs, so
                       // success is shown only by the absence of an exception.
                       connprestore.RunScript(powershellinvoke, false);


                    }
                    catch (Exception ex)
                    {
                        // Rethrowing skips CloseConnection below and keeps only the message of the
                        // original exception.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }

                    HelperXenapp.CloseConnection(connection.Get(context), connprestore);
                }
                catch (Exception ex)
                {

                    // Combines the caught message with the inner exception text, which is present
                    // only for exceptions raised outside the inner try.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);

                    // Throws only when StopOnError is Yes; otherwise the tracked message is the
                    // only record of the failure.
                    if (StopOnError == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception( errorMessage);
                }
            }
        }

    }
}
