/*
 * Reads the entries of one Domino database and returns four parallel string lists: titles, links,
 * modification values and UNIDs. Execute sets the connection's Database from DatabaseName and
 * calls MakeRequest(connection) for a List<Entry>. It walks that list once, adding each entry's
 * fields to every list in the same pass, so all four stay aligned by index. Status turns true
 * after the four outputs are set. Any exception in these steps sets Status false and records the
 * message instead.
 */
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.Contracts;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    // Start ActivityLibraryOperationsInformation
    // FriendlyName = Get Entries 	
    // Description = Gets All Entries From Database 	
    // EndActivityLibraryOperationsInformation
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Entries")]
    [CustomDescriptionAttribute("Gets All Entries From Database")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed partial class GetEntries : RALVIDORActivityBase
    {
        public GetEntries()
        {
        }
        #region Parameters
        /// <summary>
        /// Expected to hold a DominoConnection. The cast in Execute sends any other value to the
        /// connection-error path.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection." +
                            "The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Written onto connection.Database before the request, because MakeRequest takes only the
        /// connection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the IBM Notes Database Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatabaseName { get; set; }


        /// <summary>
        /// Index i here, in Hrefs, in Changes and in UNIDS all refer to the same entry.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Titles")]
        [Description("Outputs a list of entry title")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> Titles { get; set; }

        /// <summary>
        /// Each entry's Modified value, in the same order as Titles.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Changes")]
        [Description("Outputs a list of date changes for entry")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> Changes { get; set; }

        /// <summary>
        /// The property is named UNIDS but is shown to users as "UNID". Workflows bind to the
        /// property name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("UNID")]
        [Description("Outputs a list of UNIDs for entry")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> UNIDS { get; set; }

        /// <summary>
        /// Each entry's Link value, in the same order as Titles.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Hrefs")]
        [Description("Outputs a list of hrefs for entry")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> Hrefs { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }
        #endregion

        /// <summary>
        /// When Enabled is not "Yes", nothing runs and no output is assigned.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        // A null argument fails on the next line with a NullReferenceException,
                        // and a wrong type fails here with an InvalidCastException. Both are
                        // handled by the inner catch.
                        DominoConnection connection = (DominoConnection)IBMNotesConnection.Get(context);
                        connection.Database = DatabaseName.Get(context);
                        // An empty result yields four empty lists, not null, and still sets Status
                        // true.
                        List<Entry> entries = MakeRequest(connection);
                        List<string> names = new List<string>();
                        List<string> hrefs = new List<string>();
                        List<string> changes = new List<string>();
                        List<string> unids = new List<string>();
                        // Example: entries (T1, L1, M1, U1) and (T2, L2, M2, U2) give Titles [T1,
                        // T2], Hrefs [L1, L2], Changes [M1, M2] and UNIDS [U1, U2].
                        foreach (Entry c in entries)
                        {
                            names.Add(c.Title);
                            hrefs.Add(c.Link);
                            changes.Add(c.Modified);
                            unids.Add(c.UNID);
                        }
                        // The four outputs are assigned one after another. If an exception is
                        // thrown before Status is set, Status is set to false in the handler
                        // instead.
                        Titles.Set(context, names);
                        Hrefs.Set(context, hrefs);
                        Changes.Set(context, changes);
                        UNIDS.Set(context, unids);
                        // Assigned last, so a true value means all four lists were written.
                        Status.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Writes four records per entry in a fixed order, so two entries
                            // produce eight records.
                            foreach (Entry c in entries)
                            {
                                TrackData("Title", c.Title, context);
                                TrackData("HREF", c.Link, context);
                                TrackData("Modified", c.Modified, context);
                                TrackData("UNID", c.UNID, context);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Records the exception message as the tracking key with fixed text, then
                        // marks Status false. The outer handler below runs only if this block
                        // throws.
                        TrackData(e.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }

                catch (Exception e)
                {
                    // Combines the exception message with the full text of its inner exception,
                    // when that text is not empty.
                    string exceptionDetails = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionDetails += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionDetails, context);
                    // Only when StopOnError is "Yes" is the failure raised again as a new
                    // Exception carrying the composed text. Otherwise the activity ends normally
                    // after logging.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionDetails);
                    }
                }
            }
        }
    }
}
