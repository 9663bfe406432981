/*
 * Reads entries from a Windows event log, either on the local machine or on a named computer, and
 * keeps only those generated after a given start time. It can further narrow them by a source
 * substring and by an entry type, and returns each match as a collection of labelled strings.
 * Execute does all the work, and only when Enabled is "Yes": it builds the filtered list
 * newest-first, writes it to EntriesCollection, and, when TrackOutputs is "Yes", records every
 * value through TrackData. An exception is reported through TrackData and rethrown as a new
 * exception only when StopOnError is "Yes".
 */
namespace RALVIDOR.Flowster.EventViewer.Activities
{
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using ActivityLibrary.EventViewer.Designers;
    using Common.ActivityLibrary.Attributes;
    using Common.ActivityLibrary.ParameterEditors;
    using Common.ActivityLibrary.Classes;
    using System.Activities.Presentation.PropertyEditing;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Get Event Log Entries")]
    [CustomDescription("Gets a collection of Event Log Entries based on the parameters specified")]
    [ActivityTreePath("Flowster Solutions/Windows Server/Event Log")]
    [Designer(typeof(sendEventLogMsgDesigner))]
    [ShowInToolbox(false)]
    public sealed class getEventLogEntries : RALVIDORActivityBase
    {
        /// <summary>
        /// The defaults select the Application log and the Info type, so a newly placed activity
        /// returns only information entries unless the entry type is cleared to blank.
        /// </summary>
        public getEventLogEntries() // This constructor is where you set your defaults                          
        {
            EventLogName = EventLogTypePickerEditor.EventLogType.Application.ToString();
            EventLogEntryType = EventLogEntryTypePickerEditor.EventLogEntryType.Info.ToString();
        }

        #region Parameters
        /// <summary>
        /// Blank or null means the local machine; any other value becomes the machine name passed
        /// to EventLog.
        /// </summary>
        [DefaultValue((string)"")]
        [Category("Parameters")]
        [DisplayName("Computer IP address")]
        [Description("Enter the computer ip address or computer name where you want to log the message. Not required when used locally")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Computer { get; set; }

        /// <summary>
        /// Matched as a case-insensitive substring of each entry's source, so "app" would match a
        /// source named "MyApp".
        /// </summary>
        [DefaultValue((string)"")]
        [Category("Parameters")]
        [DisplayName("Source")]
        [Description("Enter the source name or leave blank if you want to retrieve all")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Source { get; set; }

        /// <summary>
        /// A plain string, not a workflow argument, compared in Execute against "Error", "Info",
        /// "Warning", "SuccessAudit" and "FailureAudit". Any other non-blank value leaves the list
        /// unfiltered by type.
        /// </summary>
        [DefaultValue((string)"")]
        [Category("Parameters")]
        [DisplayName("EventLogEntryType")]
        [Description("Choose the Event Log Entry Type of the log which will be created")]
        [Editor(typeof(EventLogEntryTypePickerEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public String EventLogEntryType { get; set; }

        /// <summary>
        /// Passed unchanged to the EventLog constructor, so it must name a log that exists on the
        /// target machine.
        /// </summary>
        [DefaultValue((string)"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("EventLogName")]
        [Description("Enter the Event Log Name of the log to be retrieved. This can be Application, System or Security")]
        [Editor(typeof(EventLogTypePickerEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public String EventLogName { get; set; }

        /// <summary>
        /// Parsed with ParseExact in the invariant culture, so the text must follow "dd/MM/yyyy
        /// HH:mm:ss" exactly, day first and with a 24-hour clock. Any other layout throws inside
        /// the query and ends in the catch block.
        /// </summary>
        [DefaultValue((string)"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("DateStart")]
        [Description("Enter the starting date of the entries you want to retrieve. Date should be in the following format: 'dd/MM/yyyy HH:mm:ss'")]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DateStart { get; set; }
        #endregion Parameters

        #region Outputs  

        /// <summary>
        /// Each inner collection holds eleven "Label:value" strings in a fixed order, from Category
        /// at position 0 to UserName at position 10.
        /// </summary>
        [Category("Output")]
        [DisplayName("EntriesCollection")]
        [Description("Collection containing Event Log entries")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> EntriesCollection { get; set; }

        #endregion Outputs

        protected override void Execute(NativeActivityContext context)
        {
            // This is a string comparison with "Yes", so any other value skips the whole body and
            // leaves EntriesCollection unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //===============
                    //Variable defs
                    //===============
                    var computer = Computer.Get(context);
                    // Whitespace-only text counts as no source below, because that check uses
                    // IsNullOrWhiteSpace.
                    var source = Source.Get(context);

                    //define event viewer using the log name passed as an argument (Application,System,Security)
                    var logViewer = new EventLog(EventLogName);
                    //Check if local or external
                    if (!string.IsNullOrEmpty(computer))
                    {
                        // A remote name replaces the local EventLog created just above with one
                        // bound to that computer.
                        logViewer = new EventLog(EventLogName, computer);
                    }
                    //==================================================
                    //Filter by start date and, if entered, by Source
                    //==================================================
                    List<EventLogEntry> entries;
                    // ParseExact runs once per entry inside the predicate. An entry whose
                    // TimeGenerated equals the start time is excluded because the comparison is
                    // strict. Filtering uses TimeGenerated, while ordering uses TimeWritten,
                    // newest first.
                    if (!string.IsNullOrWhiteSpace(source))
                    {
                        entries =
                            logViewer.Entries.Cast<EventLogEntry>()
                                .Where(
                                    entry =>
                                        entry.TimeGenerated >
                                        DateTime.ParseExact(DateStart.Get(context), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) &&
                                        entry.Source.ToLower().Contains(source.ToLower()))
                                .OrderByDescending(entry => entry.TimeWritten)
                                .ToList();
                    }
                    else
                    {
                        // This branch is the same query without the source condition.
                        entries =
                            logViewer.Entries.Cast<EventLogEntry>()
                                .Where(
                                    entry =>
                                        entry.TimeGenerated >
                                        DateTime.ParseExact(DateStart.Get(context), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture))
                                .OrderByDescending(entry => entry.TimeWritten)
                                .ToList();
                    }
                    //======================================================
                    //Apply the event log entry type filter if any selected
                    //======================================================
                    if (!string.IsNullOrWhiteSpace(EventLogEntryType))
                    {
                        // The labels differ from the enum names. "Info" maps to Information, and
                        // the comparison is case-sensitive, so "error" matches no case and filters
                        // nothing.
                        switch (EventLogEntryType)
                        {
                            case "Error":
                                entries = entries.Where(x => x.EntryType == System.Diagnostics.EventLogEntryType.Error).ToList();
                                break;
                            case "Info":
                                entries = entries.Where(x => x.EntryType == System.Diagnostics.EventLogEntryType.Information).ToList();
                                break;
                            case "Warning":
                                entries = entries.Where(x => x.EntryType == System.Diagnostics.EventLogEntryType.Warning).ToList();
                                break;
                            case "SuccessAudit":
                                entries = entries.Where(x => x.EntryType == System.Diagnostics.EventLogEntryType.SuccessAudit).ToList();
                                break;
                            case "FailureAudit":
                                entries = entries.Where(x => x.EntryType == System.Diagnostics.EventLogEntryType.FailureAudit).ToList();
                                break;
                        }                        
                    }
                    //=====================================
                    //Create the output collection of entries
                    //=======================================
                    var milist = new Collection<Collection<String>>();
                    // The order of the Add calls fixes each inner index, for example Message
                    // always at 6 and Source at 7, and the tracking keys below rely on these
                    // positions.
                    foreach (var entry in entries)
                    {
                        var values = new Collection<String>();
                        values.Add("Category:" + entry.Category);
                        values.Add("Category Number:" + entry.CategoryNumber.ToString());
                        values.Add("Entry Type:" + entry.EntryType);
                        values.Add("Instance ID:" + entry.InstanceId.ToString());
                        values.Add("Index:" + entry.Index.ToString());
                        values.Add("Machine name:" + entry.MachineName);
                        values.Add("Message:" + entry.Message);
                        values.Add("Source:" + entry.Source);
                        values.Add("TimeGenerated:" + entry.TimeGenerated);
                        values.Add("TimeWritten:" + entry.TimeWritten);
                        values.Add("UserName:" + entry.UserName);
                        milist.Add(values);
                    }
                    // The output is set before tracking runs, so a failure during tracking still
                    // leaves the result assigned.
                    EntriesCollection.Set(context, milist);

                    //============================================
                    //Track the outputs if that option is selected
                    //============================================
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < milist.Count; i++)
                        {
                            // A separator row with an empty key is recorded before each entry's
                            // values.
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < milist[i].Count; j++)
                            {
                                // Keys follow the pattern Output[entry][field]. For example,
                                // Output[2][6] is the message of the third-newest matching entry.
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", milist[i][j].ToString(), context);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // ToString on the inner exception includes its type and stack trace, not just
                    // its message.
                    String errorText = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && ex.InnerException.ToString().Length > 0)
                    {
                        errorText += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorText, context);
                    // When StopOnError is not "Yes", the error is only tracked and the activity
                    // completes normally. If the failure came before EntriesCollection was set,
                    // the output stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed text is carried forward. The original exception is not
                        // attached as the inner exception, so its type is lost to callers.
                        throw new System.Exception(errorText);
                    }
                }
            }
            // Both paths, executed or skipped, end here without scheduling any child work.
            return;
        }
    }
}
