/*
 * Workflow activity that produces the connection value which DBQuery and DisconnectFromSQL take as
 * their session input. When Persistable is blank or "False", it builds a SqlConnection from
 * Server, Username and Password, opens it, and writes it to Output. For any other Persistable
 * value, it writes a PersistenceConnectionData holding the same three strings instead.
 * PersistenceCheckSQL then opens a connection from that data when a later activity runs. Errors
 * are logged through TrackData and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CustomActivity.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Xml.Serialization;
using SampleActivityLibrary.Helper.Persistence;


namespace RALVIDOR.Flowster.Database.Activities
{
    [ActivityTreeIcon("CustomALCommon.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Connect To SQL"),
     CustomDescription("This activity will show you how to use persistence"),
     ActivityTreePath("Demo/Database"),
         Designer(typeof(DemoActivityDesigner)), ShowInToolbox(true)]

    public sealed class ConnectToSQL : CustomActivityBase
    {

        public ConnectToSQL()
        {
            // New instances default to the branch of Execute that opens a live connection at once.
            Persistable = "False";
        }
        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Username"),
        Description("Enter database username"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Server"),
        Description("Enter database server name"),
        Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Server { get; set; }

        /// <summary>
        /// A plain string, not an InArgument, so it is fixed at design time and compared as text in
        /// Execute.
        /// </summary>
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"),
        DisplayName("Persistence"),
        Description("Enable this parameter in order to serialize activities for persistence"),
        Browsable(true), ShowDropDown(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        /// <summary>
        /// A plain string set in the designer, so it is copied as is rather than evaluated per run
        /// like Server and Username.
        /// </summary>
        [Category("Parameters"), Browsable(true), DisplayName("Password"), Description("The username password for database server"),
        Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }


        #region Output

        [Category("Read-Only Output"),
        DisplayName("Output"),
        Description("Outputs the connection object"), ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Any value of Enabled other than "Yes" makes the activity do nothing and leaves
            // Output unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    var per = SampleActivityLibrary.Classes.Editors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
                    // The comparison is case-sensitive: "" or "False" take the live branch, while
                    // "True" or "false" take the persistence branch.
                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == per)
                    {
                        var sql = new SampleActivityLibrary.Classes.SqlConnection(Server.Get(context),
                            Username.Get(context),
                            Password);
                        // Open runs before Output is set, so if it throws, the catch runs and
                        // Output stays unassigned.
                        sql.Open();

                        Output.Set(context,
                                sql);
                    }
                    else
                    {
                        // Only the strings are stored here; no connection is opened until
                        // PersistenceCheckSQL.GetSQLConnection resolves this object.
                        PersistenceConnectionData per1 = new PersistenceConnectionData();
                        per1.Password = Password;
                        per1.Server = Server.Get(context);
                        per1.Username = Username.Get(context);
                        Output.Set(context,
                            per1);
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception is appended with its full ToString, so its type and
                    // stack trace go into the tracked message too.
                    string traceMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        traceMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + traceMessage, context);

                    // With StopOnError not "Yes", the exception is swallowed after logging and the
                    // workflow goes on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(traceMessage);
                    }
                }
        }
    }
}
