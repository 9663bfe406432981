/*
 * Reads the attributes of one Active Directory entry into a table and can pull out one attribute's
 * values as separate outputs. Execute turns the connection argument into an ADConnection and
 * passes the entry path to ADirectory.GetUsedAttributes. It publishes the rows and their count,
 * then looks for a row whose name matches the selected attribute. Every message goes out through
 * TrackData: results only when TrackOutputs is Yes, errors always. Errors are rethrown only when
 * StopOnError is Yes, and Helper.CloseConnection runs once the outputs are set.
 */
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.DirectoryServices;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Gets specified entry and retrieves a collection containing the attributes and their corresponding values")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Entry Attibutes")]
    [Designer(typeof(GetEntryAttributesDesigner))]
    public sealed class GetEntryAttributes : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        #region Constructors
        public GetEntryAttributes()
        {
        }
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Typed as object because it holds what the connect activity produced;
        /// Helper.CheckPersistanceConnection turns it into an ADConnection at run time.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the 'Output entry path' parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EntryPath { get; set; }

        /// <summary>
        /// Not a required argument: when it is null or empty, the selection step is skipped and
        /// both Selected outputs stay unset.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Attribute")]
        [Description("Specify an attribute for which you want a separate output")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SelectedAttribute { get; set; }

        /// <summary>
        /// Each inner collection is one attribute row: item 0 is the attribute name that the
        /// selection step matches against, and the items after it are that attribute's values.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Groups and their AD paths." +
                        "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Selected Attr Multiple Output")]
        [Description("Outputs a collection of values of the specified 'Selected Attribute' parameter." +
                "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> SelectedMultipleOutput { get; set; }

        /// <summary>
        /// Set from item 0 of the value list, i.e. the first value after the attribute name has
        /// been dropped.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Selected Attr Single Output")]
        [Description("Outputs a single value (first) of the specified 'Selected Attribute' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> SelectedSingleOutput { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Output Rows Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }
        #endregion

        #region Activity Logic
        /// <summary>
        /// Wraps the text in a custom tracking record named "*" and stores it under an empty data
        /// key. Each call builds a new record, so the empty key never repeats within one record.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord customTrackingRecord1 = new CustomTrackingRecord("*");
            customTrackingRecord1.Data.Add("", data);
            context.Track(customTrackingRecord1);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of YesNo.Yes, so any other setting skips
            // the whole body and leaves every output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Getting the Active Directory Connection Object
                    ADirectory.ADConnection connection = Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry con = connection.getADConnection();

                    Collection<Collection<string>> rows = new Collection<Collection<string>>();
                    bool Found = false;

                    try
                    {
                        // Replaces the empty collection created above. If this call fails, the
                        // error is tracked here and thrown again, and the outer catch then tracks
                        // it a second time with its own prefix before checking StopOnError.
                        rows = ADirectory.GetUsedAttributes(con, EntryPath.Get(context));
                    }
                    catch (Exception ex)
                    {
                        TrackData("", "Error getting attributes: " + ex.Message.ToString(), context);
                        throw new Exception("Error getting attributes: " + ex.Message.ToString());
                    }

                    // Output and OutputRows are set before the selection step, so they keep their
                    // values even if that step fails.
                    Output.Set(context, rows);
                    //output all the names and attributes being used
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each row is tracked as a line of asterisks followed by one record per
                        // cell; for example, a row holding a name and two values produces four
                        // records.
                        for (int i = 0; i < rows.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < rows[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", rows[i][j].ToString(), context);
                            }
                        }
                    }
                    OutputRows.Set(context, rows.Count);

                    try
                    {
                        //Try fetching selected atrrribute rows
                        if (!string.IsNullOrEmpty(SelectedAttribute.Get(context)))
                        {
                            foreach (Collection<string> row in rows)
                            {
                                // The match ignores case and surrounding spaces, so a Selected
                                // Attribute of " Mail " matches a row named "mail". If several
                                // rows match, each later one overwrites the outputs set by an
                                // earlier one.
                                if (row[0].Trim().ToLower() == (SelectedAttribute.Get(context)).Trim().ToLower())
                                {
                                    Collection<string> data = new Collection<string>();
                                    data = row;
                                    // Removes the attribute name so that only its values remain in
                                    // the list sent to SelectedMultipleOutput.
                                    data.RemoveAt(0);
                                    SelectedMultipleOutput.Set(context, data);
                                    // When the matched row held only a name, indexing [0] throws
                                    // ArgumentOutOfRangeException, which the catch below handles.
                                    SelectedSingleOutput.Set(context, SelectedMultipleOutput.Get(context)[0].ToString());

                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("", "***************************************", context);
                                        for (int i = 0; i < data.Count; i++)
                                        {
                                            TrackData("", "Selected Attr Multiple Output[" + i.ToString() + "]: " + data[i].ToString(), context);
                                        }

                                        TrackData("", "***************************************", context);
                                        TrackData("", "Selected Attr Single Output: " + SelectedSingleOutput.Get(context).ToString(), context);
                                    }

                                    Found = true;
                                }
                            }

                            // A missing attribute is not an error: it only produces a tracking
                            // record, and only when TrackOutputs is Yes.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !Found)
                            {
                                TrackData("", "***************************************", context);
                                TrackData("Not Found", "Selected Attribute '" + SelectedAttribute.Get(context).ToString() + "' does not exist ", context);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while selecting is always tracked. When StopOnError is Yes, it
                        // is rethrown as a new exception carrying only the message, which the
                        // outer catch tracks and throws again.
                        TrackData("", "Error building Output: " + ex.Message.ToString(), context);
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            throw new Exception(ex.Message.ToString());
                    }

                    // Receives both the raw input argument and the resolved connection. It is
                    // reached only when no exception has escaped the steps above.
                    Helper.CloseConnection(input.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Combines the exception message with the inner exception's full ToString text
                    // when there is one. Unless StopOnError is Yes, the activity then completes
                    // normally and the failure shows only in tracking.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
        #endregion
    }
}
