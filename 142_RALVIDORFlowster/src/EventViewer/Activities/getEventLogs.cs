/*
 * When Enabled is "Yes", the activity builds an XPath query over the log named in EventLogName
 * that selects events created at or after DateStart, optionally narrowed by Source and
 * EventLogLevel. It opens an EventLogReader on that query, either locally or against Computer with
 * optional domain credentials. Execute creates a bookmark first and hands the reading to
 * getEventLogsThread through BookmarkThread. That thread turns each event, newest first, into a
 * collection of "Name:value" strings. It stores the list in EntriesCollection through the bookmark
 * and resumes it, and it forwards any failure with BookmarkThrowException. Setup errors in Execute
 * resume the bookmark, are tracked, and are rethrown only when StopOnError is "Yes".
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Diagnostics.Eventing.Reader;
using RALVIDOR.Helpers.Cryptography;
using System.Net;
using RALVIDOR.Flowster.ActivityLibrary.EventViewer.Designers;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Security;
using RALVIDOR.Flowster.ActivityLibrary.EventLog.Classes;

namespace RALVIDOR.Flowster.EventViewer.Activities
{
    /// <summary>
    /// The toolbox placement and icon match the send activity, so both appear under the same Event
    /// Log path.
    /// </summary>
    [System.ComponentModel.Designer(typeof(sendEventLogMsgDesigner))]
    [ActivityTreePath("Flowster Solutions/Windows Server/Event Log")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Get Event Logs")]
    [CustomDescription("Gets a collection of Event Logs based on the parameters specified")]
    [ShowInToolbox(true)]
    public sealed class getEventLogs : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        #region activity arguments and properties
        // properties and arguments
        #region Parameters

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Computer IP address")]
        [Description("Enter the computer ip address or computer name where you want to log the message. Not required when used locally")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<string> Computer { get; set; }

        /// <summary>
        /// When this is blank, no provider condition is added to the query and events from every
        /// source are returned.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Source")]
        [Description("Enter the exact source name or leave blank if you want to retrieve all. E.g. 'Microsoft-Windows-Servicing'")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<string> Source { get; set; }

        /// <summary>
        /// Execute matches this exactly against Critical, Error, Info, Warning and Verbose; any
        /// other non-blank text adds no level filter.
        /// </summary>
        [Editor(typeof(EventLogLevelEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("Event Log Level")]
        [Description("Choose the Event Log Level")]
        [DefaultValue("")]
        public string EventLogLevel { get; set; }


        /// <summary>
        /// The value must contain exactly one backslash, as in DemoDomain\DemoUser; when it is
        /// blank, no credentials are used and a remote session runs as the current identity.
        /// </summary>
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Full Username")]
        [ShowDropDown(true)]
        [Description("Enter Domain and Username with access to the Remote Computer. E.g. 'DemoDomain\\DemoUser'")]
        public InArgument<string> Username { get; set; }
               
        /// <summary>
        /// This holds TripleDES-encrypted text that is decrypted in Execute. It is read only when
        /// PasswordBinding evaluates to blank and Username is set.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the Remote Computer Username")]
        public string Password { get; set; }

        /// <summary>
        /// When this evaluates to non-blank text, it takes precedence over Password and goes
        /// through the same decryption.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password")]
        [ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// The value is passed as the log path of the EventLogQuery; the constructor assigns the
        /// name of the Application value as a literal argument.
        /// </summary>
        [Editor(typeof(EventLogTypesEditor), typeof(ExtendedPropertyValueEditor))]
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("EventLogName")]
        [Description("Enter the Event Log Name of the log to be retrieved. E.g. 'Application'")]
        [DefaultValue("")]
        [RequiredArgument()]
        public InArgument<string> EventLogName { get; set; }

        /// <summary>
        /// The value is parsed with this exact pattern and the invariant culture; any other layout
        /// throws a FormatException, which the catch in Execute handles.
        /// </summary>
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("DateStart")]
        [Description("Enter the starting date of the entries you want to retrieve. Date should be in the following format: 'dd/MM/yyyy HH:mm:ss'")]
        [DefaultValue("")]
        [RequiredArgument()]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DateStart { get; set; }
        #endregion
        #region Output

        /// <summary>
        /// Each inner collection holds 14 strings in a fixed order, from Id to Properties. The
        /// outer collection is ordered newest event first and is set only when the whole read
        /// succeeds.
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Category("Output")]
        [DisplayName("EntriesCollection")]
        [Description("Collection containing Event Log entries")]
        [ShowDropDown(true)]
        public OutArgument<Collection<Collection<string>>> EntriesCollection { get; set; }
        #endregion

        public getEventLogs()
            : base()
        {
            // Set to true because Execute leaves a bookmark pending until the reading thread
            // resumes it.
            _CanInduceIdle = true;
            EventLogName = EventLogTypesEditor.EventLogType.Application.ToString();
            EventLogLevel = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.EventLogLevelEditor.EventLogLevel.Info.ToString();
        }

        #endregion
        #region activity implementation
        /// <summary>
        /// This runs on the workflow thread and only prepares the reader; the events are read by
        /// the thread that BookmarkThread starts.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // We need to create a bookmark so that we can pass a new thread for execution
                string bookmarkId = CreateBookmark(context);
                // The bookmark exists before the try, so the catch can always resume it.
                try
                {
                    string ComputerUsername = string.Empty;
                    string ComputerDomain = string.Empty;
                    // The SecureString stays empty when no Username is given, and it is passed to
                    // a session only when a domain and user were parsed.
                    SecureString seString = new SecureString();

                    #region Determine if we need to specify credentials to access remote machine's Event Log

                    if (!string.IsNullOrWhiteSpace(Username.Get(context)))
                    {
                        string[] pieces;
                        pieces = Username.Get(context).Split('\\');

                        // DemoDomain\DemoUser splits into two pieces and is accepted; a bare user
                        // name gives one piece and A\B\C gives three, and both are rejected.
                        if (pieces.Count() != 2)
                        {
                            throw new System.Exception("The specified 'Full Username' is incorrect. Please specify a valid domain and username");
                        }

                        // The domain comes before the backslash and the user name after it.
                        ComputerUsername = pieces[1];
                        ComputerDomain = pieces[0];

                        // decrypt password
                        string decryptedPassword = "";
                        // if using a binded password then we need to make sure that we use the decrypted version
                        if (string.IsNullOrWhiteSpace(PasswordBinding.Get(context)))
                        {
                            // The stored Password is passed to Decrypt.TripleDES together with the
                            // SecureString built from Globals.lsb.
                            decryptedPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            decryptedPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }

                        // All is used only for its side effect: the lambda returns true for each
                        // char, so every char is appended. An empty result leaves seString empty.
                        decryptedPassword.ToCharArray().All(x =>
                        {
                            seString.AppendChar(x);
                            return true;
                        });
                    }
                    #endregion

                    #region log parameters

                    // computerName stays empty when Computer is blank, and that keeps the query on
                    // the local machine later on.
                    string computerName = "";
                    // resolve computerName if possible
                    if (!string.IsNullOrWhiteSpace(Computer.Get(context)))
                    {
                        try
                        {
                            // The DNS lookup swaps an address or short name for the resolved host
                            // name; on any lookup failure the text is used exactly as entered.
                            computerName = Dns.GetHostEntry(Computer.Get(context)).HostName;
                        }
                        catch
                        {
                            computerName = Computer.Get(context);
                        }
                    }

                    // Get Event Log Source
                    string sourceName = Source.Get(context);

                    // Get Start Date
                    DateTime startDate = DateTime.ParseExact(DateStart.Get(context), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

                    // We need to convert this to match the Machine's time
                    startDate = startDate.ToUniversalTime();

                    // ParseExact yields an unspecified kind, so ToUniversalTime treats the value
                    // as local time on the machine running the workflow. The K specifier then
                    // prints Z. For example, a local time of 14:30:00 on a UTC+2 machine becomes
                    // 12:30:00.000000000Z after the date part: seven fraction digits followed by
                    // the literal 00.
                    string dateStart = startDate.ToString("yyyy-MM-ddTHH:mm:ss.fffffff00K", CultureInfo.InvariantCulture);

                    // An empty providerName leaves the query without a provider condition.
                    string providerName = "";
                    if (!string.IsNullOrWhiteSpace(sourceName))
                    {
                        // this will add the provider name into the query, if requested
                        string quote = sourceName.Contains("'") ? "\"" : "'";
                        // A name that contains a single quote is wrapped in double quotes, and
                        // otherwise in single quotes; any occurrence of the chosen quote is
                        // stripped from the name. For example, Src gives Provider[@Name = 'Src']
                        // and My'Src gives Provider[@Name = "My'Src"].
                        providerName = " and Provider[@Name = " + quote + sourceName.Replace(quote, "") + quote + "]";
                    }

                    string eventLevel = "";
                    // A blank level leaves eventLevel empty, so events of every level are
                    // returned.
                    if (!string.IsNullOrWhiteSpace(this.EventLogLevel))
                    {
                        switch (this.EventLogLevel)
                        {
                            case "Critical":
                                eventLevel = " and Level=1";
                                break;
                            case "Error":
                                eventLevel = " and Level=2";
                                break;
                            case "Info":
                                // Info matches both level 4 and level 0, so events recorded with
                                // level 0 are returned along with informational ones.
                                eventLevel = " and (Level=0 or Level=4)";
                                break;
                            case "Warning":
                                eventLevel = " and Level=3";
                                break;
                            case "Verbose":
                                eventLevel = " and Level=5";
                                break;
                        }
                    }

                    // With Error selected and no source, the query reads
                    // *[System[TimeCreated[@SystemTime >='…']  and Level=2]]; each optional
                    // condition is joined to the time condition with and.
                    EventLogQuery query = new EventLogQuery(this.EventLogName.Get(context), PathType.LogName, "*[System[TimeCreated[@SystemTime >='" + dateStart + "'] " + providerName + eventLevel + "]]");

                    // Reversed reading returns the newest matching events first.
                    query.ReverseDirection = true;

                    // Without a computer name no session is set, and the query runs against the
                    // local machine.
                    if (!string.IsNullOrWhiteSpace(computerName))
                    {
                        if (string.IsNullOrWhiteSpace(ComputerUsername))
                        {
                            // A session without credentials connects as the identity the workflow
                            // runs under.
                            query.Session = new EventLogSession(computerName);
                        }
                        else
                        {
                            // Default authentication lets Windows choose the authentication method
                            // for the remote session.
                            query.Session = new EventLogSession(computerName, ComputerDomain, ComputerUsername, seString, System.Diagnostics.Eventing.Reader.SessionAuthentication.Default);
                        }
                    }

                    // Because the reader is built here on the workflow thread, any error its
                    // constructor raises reaches the catch below.
                    EventLogReader reader = new EventLogReader(query);

                    #endregion

                    // The lambda captures the reader and the bookmark id, and Execute returns
                    // while the bookmark is still pending.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => getEventLogsThread(reader, bookmarkId));
                }
                catch (Exception e)
                {
                    // The bookmark is resumed first, so the workflow does not wait for a thread
                    // that never started; EntriesCollection is not set on this path.
                    ResumeBookmark(bookmarkId);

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

        /// <summary>
        /// This runs off the workflow thread, so it reaches outputs and tracking only through the
        /// Bookmark helpers and never through a context.
        /// </summary>
        private void getEventLogsThread(EventLogReader reader, string bookmarkId)
        {
            try
            {
                EventRecord eventdetail;
                Collection<Collection<string>> entriesCollection = new Collection<Collection<string>>();

                int eventNumber = 0;
                // ReadEvent returns null once no more matching events remain, which ends the loop;
                // if no event matches, the result is an empty collection.
                while ((eventdetail = reader.ReadEvent()) != null)
                {
                    Collection<string> itemCollection = new Collection<string>();
                    // Version, Level, Task and TimeCreated are nullable, and a missing value
                    // prints as an empty string, as in "Version:". TimeCreated is formatted with
                    // the current culture.
                    itemCollection.Add("Id:" + eventdetail.Id.ToString());
                    itemCollection.Add("Version:" + eventdetail.Version.ToString());
                    itemCollection.Add("Level:" + eventdetail.Level.ToString());
                    itemCollection.Add("Task:" + eventdetail.Task.ToString());
                    itemCollection.Add("ProviderName:" + eventdetail.ProviderName);
                    itemCollection.Add("ProviderId:" + eventdetail.ProviderId.ToString());
                    itemCollection.Add("LogName:" + eventdetail.LogName);
                    itemCollection.Add("MachineName:" + eventdetail.MachineName);
                    itemCollection.Add("TimeCreated:" + eventdetail.TimeCreated.ToString());
                    #region more parameters
                    // Each display value is read in its own try, so one failure leaves only that
                    // value empty. The key is still added, which keeps every inner collection at
                    // 14 items in the same order.
                    string LevelDisplayName = "";
                    try
                    {
                        LevelDisplayName = eventdetail.LevelDisplayName;
                    }
                    catch
                    {
                        // do not write as it can throw an error with messages while formatting message in en-US. So not to worry
                    }
                    itemCollection.Add("LevelDisplayName:" + LevelDisplayName);


                    string OpcodeDisplayName = "";
                    try
                    {
                        OpcodeDisplayName = eventdetail.OpcodeDisplayName;
                    }
                    catch
                    {
                        // do not write as it can throw an error with messages while formatting message in en-US. So not to worry
                    }
                    itemCollection.Add("OpcodeDisplayName:" + OpcodeDisplayName);


                    string KeywordsDisplayNames = "";
                    try
                    {
                        // The keyword display names are joined with commas into a single string.
                        KeywordsDisplayNames = string.Join(",", eventdetail.KeywordsDisplayNames);
                    }
                    catch
                    {
                        // do not write as it can throw an error with messages while formatting message in en-US. So not to worry
                    }
                    itemCollection.Add("KeywordsDisplayNames:" + KeywordsDisplayNames);

                    string TaskDisplayName = "";
                    try
                    {
                        TaskDisplayName = eventdetail.TaskDisplayName;
                    }
                    catch
                    {
                        // do not write as it can throw an error with messages while formatting message in en-US. So not to worry
                    }
                    itemCollection.Add("TaskDisplayName:" + TaskDisplayName);

                    string Properties = "";
                    try
                    {
                        // The property values are joined with commas; string.Join calls ToString
                        // on each value, and a null value becomes empty.
                        Properties = string.Join(",", from x in eventdetail.Properties select x.Value);
                    }
                    catch
                    {
                        // do not write as it can throw an error with messages while formatting message in en-US. So not to worry
                    }

                    itemCollection.Add("Properties:" + Properties);
                    #endregion

                    entriesCollection.Add(itemCollection);

                    // output detailed properties into tracking data file
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Events are tracked as Event[n], with n counting from 0 in read order, so
                        // Event[0] is the newest event.
                        BookmarkTrackData(bookmarkId, "***************************************");
                        BookmarkTrackDataForEnumerable(bookmarkId, "Event[" + eventNumber.ToString() + "]", itemCollection);
                    }

                    eventNumber = eventNumber + 1;
                }

                // The output is set only after every event has been read; an exception partway
                // through discards the partial list.
                BookmarkSetValue(bookmarkId, EntriesCollection, entriesCollection);

                // We are done!
                ResumeBookmark(bookmarkId);
            }
            catch (Exception ex)
            {
                // Any failure, including one from ReadEvent, is handed to the bookmark instead of
                // going through the tracking and StopOnError handling in Execute.
                BookmarkThrowException(bookmarkId, ex);
            }
        }
        #endregion
    }
}
