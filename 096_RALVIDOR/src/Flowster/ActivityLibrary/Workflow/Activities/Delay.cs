/*
 * Suspends a workflow until a target moment given either as one date string or as separate
 * year-to-millisecond parts. Execute computes the milliseconds left, creates a bookmark so the
 * workflow goes idle, and starts a timer; when the timer fires, DisplayTimeEvent resumes the
 * bookmark through BookmarksExtension, and BookmarkResumed removes it so the activity can
 * complete. The bookmark and extension fields carry state from Execute to the timer callback. The
 * timer is static, so every Delay instance sets its interval and handler on the same object.
 * Failures are logged and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Globalization;
using System.Timers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Delay")]
    [CustomDescription("Creates a delay until the given date & time")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(DelayByDateDesigner))]
    public sealed class Delay : RALVIDORActivityBase
    {
        /// <summary>
        /// Static timer shared by all instances; Execute overwrites its interval each time it runs.
        /// </summary>
        private static Timer delay = new Timer();

        /// <summary>
        /// Set in Execute and read on the timer thread in DisplayTimeEvent, so Execute must run
        /// before the timer fires.
        /// </summary>
        private Bookmark _bookmark;
        private BookmarksExtension _extension;

        /// <summary>
        /// Each part defaults to the current date and time as of when the activity object is built,
        /// not when it executes.
        /// </summary>
        public Delay()
        {
            year = new InArgument<int>(DateTime.Now.Year);
            month = new InArgument<int>(DateTime.Now.Month);
            day = new InArgument<int>(DateTime.Now.Day);
            hour = new InArgument<int>(DateTime.Now.Hour);
            minutes = new InArgument<int>(DateTime.Now.Minute);
            seconds = new InArgument<int>(DateTime.Now.Second);
            miliseconds = new InArgument<int>(DateTime.Now.Millisecond);
        }

        /// <summary>
        /// When this string parses in the exact format it takes precedence and the separate parts
        /// are ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Date - Full Format")]
        [Description("Date in the following format: 'dd/MM/yyyy HH:mm:ss'. If a value is entered, the other parameters will be ignored.")]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> inputDate { get; set; }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Year")]
        [Description("Enter the year when the delay will be finished ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> year { get; set; }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Month")]
        [Description("Enter the month when delay will be finished")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> month { get; set; }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Day")]
        [Description("Enter the day when delay will be finished")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> day { get; set; }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Hour")]
        [Description("Enter the hour when delay will be finished")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> hour { get; set; }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Minute")]
        [Description("Enter the number of minutes when delay will be finished")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> minutes { get; set; }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Second")]
        [Description("Enter the number of seconds when delay will be finished")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> seconds { get; set; }

        [DefaultValue("0")]
        [Category("Parameters")]
        [DisplayName("Millisecond")]
        [Description("Enter the number of milliseconds when delay will be finished")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> miliseconds { get; set; }

        /// <summary>
        /// Required for an activity that creates a bookmark and lets the workflow go idle while
        /// waiting.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get { return true; }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Registers a default BookmarksExtension so GetExtension in Execute finds one even if
            // the host adds none.
            metadata.AddDefaultExtensionProvider<BookmarksExtension>(() => new BookmarksExtension());
            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// Timer callback: it resumes this instance's bookmark, which runs BookmarkResumed, then
        /// stops the timer so it fires once.
        /// </summary>
        public void DisplayTimeEvent(object source, ElapsedEventArgs e)
        {
            _extension.ResumeBookmark(_bookmark, null);
            delay.Stop();
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    _extension = context.GetExtension<BookmarksExtension>();
                    // The open bookmark keeps the activity executing after Execute returns, until
                    // the timer resumes it.
                    _bookmark = context.CreateBookmark("DelayBookmark", new BookmarkCallback(BookmarkResumed));

                    DateTime parsedDate;
                    double interval = 0d;
                    // A null format provider means the current culture is used for parsing.
                    bool isFullDate = DateTime.TryParseExact(inputDate.Get(context), "dd/MM/yyyy HH:mm:ss", null, DateTimeStyles.None, out parsedDate);
                    TimeSpan remaining;

                    if (isFullDate)
                    {
                        // remaining is used only for the log lines; interval is the timer period,
                        // e.g. a target 10 seconds ahead gives about 10000 ms.
                        remaining = RALVIDOR.Utils.Date.formatedStringToDate(inputDate.Get(context)).Subtract(DateTime.Now);
                        interval = (parsedDate - DateTime.Now).TotalMilliseconds;
                    }
                    else
                    {
                        int dayValue = day.Get(context);
                        int monthValue = month.Get(context);
                        int yearValue = year.Get(context);
                        int hourValue = hour.Get(context);
                        int minuteValue = minutes.Get(context);
                        int secondValue = seconds.Get(context);
                        int millisecondValue = miliseconds.Get(context);
                        remaining = new TimeSpan(dayValue, hourValue, minuteValue, secondValue, millisecondValue);
                        // The DateTime constructor throws for impossible values such as month 13
                        // or day 31 in April; the catch below handles it.
                        interval = (new DateTime(yearValue, monthValue, dayValue, hourValue, minuteValue, secondValue, millisecondValue) - DateTime.Now).TotalMilliseconds;
                    }

                    // System.Timers.Timer rejects an interval of zero or less, so a target already
                    // in the past throws here and reaches the catch.
                    delay.Interval = interval;
                    // Removing before adding keeps this instance's handler attached once even if
                    // Execute runs again.
                    delay.Elapsed -= DisplayTimeEvent;
                    delay.Elapsed += new ElapsedEventHandler(DisplayTimeEvent);

                    base.TrackData("Delay", "days: " + remaining.Days.ToString(), context);
                    base.TrackData("Delay", "minutes: " + remaining.Minutes.ToString(), context);
                    base.TrackData("Delay", "seconds: " + remaining.Seconds.ToString(), context);
                    base.TrackData("Delay", "miliseconds: " + remaining.Milliseconds.ToString(), context);
                    base.TrackData("Delay", "delay started..", context);

                    // Execute returns here with the bookmark still open, so the workflow idles
                    // until the timer fires.
                    delay.Start();
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception when present; without StopOnError
                    // set to Yes the error is only logged.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + errorMessage, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Removing the bookmark leaves the activity nothing to wait on, so it completes.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            context.RemoveBookmark("DelayBookmark");
        }
    }
}
