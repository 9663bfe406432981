/*
 * Workflow activity that prepares a Domino connection for the chosen database and runs MakeRequest
 * with it, declaring string-list outputs for servers, users, UNIDs, company names and hrefs.
 * Execute casts the connection input, stores the Database input on it and passes the connection
 * and the context to MakeRequest. Execute itself assigns none of the list outputs; it sets Status
 * only to false, when that work throws. Failures are reported through TrackData, and StopOnError
 * decides whether the outer handler rethrows.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    /// <summary>
    /// This activity will return a list of all contacts in IBM Domino
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Contacts By UNID")]
    [CustomDescriptionAttribute("Gets all contacts from entry using UNID")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed partial class GetContactsByUNID : RALVIDORActivityBase
    {
        public GetContactsByUNID() { }

        /// <summary>
        /// Cast to DominoConnection in Execute; a value of another type, or null, ends in the inner
        /// catch and is tracked as a connection failure.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection." + "The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Written onto the connection's Database before MakeRequest runs, replacing the database
        /// the connection held.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the IBM Notes Database Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Database { get; set; }

        /// <summary>
        /// Execute does not read this itself; MakeRequest receives the context through which it can
        /// be read.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("UNID")]
        [Description("Enter the IBM Notes UNID")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UNID { get; set; }

        /// <summary>
        /// Servers, Users, UNIDS, CompanyName and Hrefs are List&lt;String&gt; outputs, and Execute
        /// assigns none of them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Servers")]
        [Description("Outputs a list of servers ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<String>> Servers { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Users")]
        [Description("Outputs a list of users ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<String>> Users { get; set; }

        /// <summary>
        /// Shares the display name UNID with the input above, so the designer shows two properties
        /// labelled UNID, one under Parameters and one under Read-Only Output.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("UNID")]
        [Description("Outputs a list of UNIDs for contact")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<String>> UNIDS { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("CompanyName")]
        [Description("Outpus a list of company names")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<String>> CompanyName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Hrefs")]
        [Description("Outputs a list of hrefs for entry")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<String>> Hrefs { get; set; }

        /// <summary>
        /// Only the inner catch sets this, and only to false.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            // Does nothing, and leaves every output unset, unless Enabled is Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    try {
                        DominoConnection connection = (DominoConnection)this.IBMNotesConnection.Get(context);
                        connection.Database = Database.Get(context);
                        // Any exception thrown by MakeRequest lands in the catch below, along with
                        // the failed-cast and null-connection cases.
                        MakeRequest(connection, context);
                    }
                    catch (Exception ex) {
                        // The exception message goes in as the first TrackData argument, with a
                        // fixed connection-failure text as the second.
                        TrackData(ex.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }
                catch (Exception generalException) {
                    // Reachable only when the inner catch block throws, since it handles every
                    // Exception itself. For example, a failure Bad cast gives An error has
                    // occurred. The error is "Bad cast", plus the inner exception text on a new
                    // line if there is one.
                    string exceptionString = "An error has occurred. The error is \""
                                + generalException.Message.ToString() + "\"";

                    if (generalException.InnerException != null &&
                        generalException.InnerException.ToString().Length > 0) {
                        exceptionString = exceptionString
                                + "\nAdditional error info: \""
                                + generalException.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionString, context);

                    // With StopOnError set to Yes, a new exception carrying the composed text ends
                    // the workflow; otherwise the activity completes after tracking.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
                        throw new Exception(exceptionString);
                    }
                }
            }
        }
    }
}
