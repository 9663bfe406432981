/*
 * When Enabled is "Yes", the activity writes Message as one entry under Source to the Windows
 * event log named by EventLogName. It writes on the machine given in Computer, or on the local
 * machine when Computer is null or empty. It first checks that the source exists on that target
 * and registers it against EventLogName if it does not. Then it builds an EventLog bound to the
 * source and writes the entry. Output becomes true after the write and false when any step throws;
 * the error text is tracked and is rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Diagnostics;
using RALVIDOR.Flowster.ActivityLibrary.EventViewer.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.EventViewer.Activities
{
    /// <summary>
    /// These attributes attach the sendEventLogMsgDesigner view and place the activity in the
    /// designer toolbox under the Event Log tree path.
    /// </summary>
    [System.ComponentModel.Designer(typeof(sendEventLogMsgDesigner))]
    [ActivityTreePath("Flowster Solutions/Windows Server/Event Log")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Send Event Log Message")]
    [CustomDescription("Creates an entry in the Windows Event Log within the selected folder")]
    [ShowInToolbox(true)]

    public sealed class sendEventLogMsg : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        #region activity arguments and properties
         // properties and arguments
        #region Parameters

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Computer IP address")]
        [Description("Enter the computer ip address or computer name where you want to log the message")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<string> Computer { get; set; }

        /// <summary>
        /// When this name is not registered on the target machine, Execute registers it under the
        /// log named in EventLogName before writing.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Source")]
        [Description("Enter the source name. It will be created if does not exist")]
        [DefaultValue("")]
        [RequiredArgument()]
        [ShowDropDown(true)]
        public InArgument<string> Source { get; set; }

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Message")]
        [Description("Enter the Event Log message. It will be logged under the Event Log Type chosen section.")]
        [DefaultValue("")]
        [RequiredArgument()]
        [ShowDropDown(true)]
        public InArgument<string> Message { get; set; }

        /// <summary>
        /// This is a plain string, not an argument, so it is fixed at design time; the constructor
        /// defaults it to the name of the Application value.
        /// </summary>
        [Editor(typeof(EventLogTypePickerEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("EventLogName")]
        [Description("Choose the Event Log Name. This can be Application, System or Security")]
        [DefaultValue("")]
        [RequiredArgument()]
        public string EventLogName { get; set; }

        #endregion
        #region Output

        /// <summary>
        /// Set to true right after the entry is written and to false in the catch, before any
        /// rethrow; it is not set when Enabled is not "Yes".
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        public OutArgument<bool> Output { get; set; }
        #endregion

        public sendEventLogMsg()
            : base()
        {
            EventLogName = EventLogTypePickerEditor.EventLogType.Application.ToString();
        }

        #endregion
        #region activity implementaiton

        /// <summary>
        /// Enabled, TrackOutputs and StopOnError are compared as strings against the name of
        /// YesNo.Yes, so any other text counts as no.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // A null or empty machine name selects the local-machine branches below; both
                    // checks are needed because an unset argument evaluates to null.
                    string eventMachineName = Computer.Get(context);
                    string eventSource = Source.Get(context);

                    // check if the source exist in the event log, if not then create it
                    if ((eventMachineName != string.Empty) && (eventMachineName != null))
                    {
                        // The two-argument form checks the source on the remote machine; the else
                        // branch below checks only the local machine.
                        if (!System.Diagnostics.EventLog.SourceExists(eventSource, eventMachineName))
                        {
                            // The new source is registered against EventLogName, so later writes
                            // with this source go to that log.
                            EventSourceCreationData thisEventLog = new EventSourceCreationData(eventSource, EventLogName);
                            thisEventLog.MachineName = eventMachineName;
                            System.Diagnostics.EventLog.CreateEventSource(thisEventLog);

                            // Both tracking messages are written only when a new source was
                            // created; an existing source produces neither.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", "CreatedEventSource", context);
                            }

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", "Exiting, trying to use the source.", context);
                            }
                        }
                    }
                    else
                    {
                        if (!System.Diagnostics.EventLog.SourceExists(eventSource))
                        {
                            EventSourceCreationData thisEventLog = new EventSourceCreationData(eventSource, EventLogName);
                            System.Diagnostics.EventLog.CreateEventSource(thisEventLog);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", "CreatedEventSource", context);
                            }

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", "Exiting, trying to use the source.", context);
                            }
                        }
                    }

                    // The instance is first built for the local machine and is replaced below when
                    // a machine name is given, so it is used as-is only for local writes.
                    System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog(EventLogName);
                    eventLog.Source = eventSource;

                    if ((eventMachineName != null) && (eventMachineName != string.Empty))
                    {
                        // http://msdn.microsoft.com/en-us/library/473t81c6(v=vs.110).aspx
                        eventLog = new System.Diagnostics.EventLog(EventLogName, eventMachineName, eventSource);
                    }

                    // Writing only a message text gives an Information entry with event ID 0.
                    eventLog.WriteEntry(Message.Get(context));

                    // We are done!
                    Output.Set(context, true);

                    // Write to tracking file for debugging
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // For the local instance, MachineName reports ".", so the tracked text
                        // reads "on .".
                        TrackData("Output", "Writing to event log on " + eventLog.MachineName, context);
                    }

                }
                catch (Exception e)
                {
                    Output.Set(context, false);

                    // For example, an exception whose message is Access denied produces: An error
                    // has occurred. The error is "Access denied". When present, the full ToString
                    // of the inner exception is appended on a new line.
                    string ErrMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null)
                    {
                        if (e.InnerException.ToString().Length > 0)
                        {
                            ErrMessage = ErrMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                        }
                    }

                    // The error is tracked whatever TrackOutputs is set to.
                    TrackData("", "Error : " + ErrMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed text and does not keep the
                        // caught exception as its inner exception.
                        throw new System.Exception(ErrMessage);
                    }
                }
            }
        }
        #endregion
    }
}
