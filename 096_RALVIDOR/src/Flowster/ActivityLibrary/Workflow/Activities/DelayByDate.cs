/*
 * Holds a workflow until a date and time given as text, using a timer and a bookmark. Execute
 * parses the date and creates a bookmark. It then sets the timer interval to the milliseconds left
 * and starts the timer. When the timer elapses, DisplayTimeEvent resumes the bookmark through the
 * BookmarksExtension captured during Execute, and BookmarkResumed removes it so the activity can
 * complete. The timer is static, so every instance of this activity in the process shares one
 * timer. Parsing or timer errors are written to track data and rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Utils;

using RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Classes;

using System.Timers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("Delay by Date")]
    [CustomDescription("Creates a delay until the given date & time")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(DelayByDateDesigner))]
    public sealed class DelayByDate : RALVIDORActivityBase
    {
        /// <summary>
        /// Execute turns this text into a DateTime with Date.formatedStringToDate; the description
        /// names the format it expects.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Date")]
        [Description("Date in the following format: 'dd/MM/yyyy HH:mm:ss'")]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> inputDate { get; set; }
        /// <summary>
        /// Set in Execute and read by the timer callback, which has no workflow context to look the
        /// bookmark up again.
        /// </summary>
        private Bookmark _bookmark;

        /// <summary>
        /// Returning true lets Execute create a bookmark; the workflow runtime refuses bookmarks
        /// from a native activity that cannot induce idle.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get { return true; }
        }

        /// <summary>
        /// Captured in Execute so the timer callback, running outside the workflow, can still reach
        /// the extension that resumes the bookmark.
        /// </summary>
        BookmarksExtension _extension;
        /// <summary>
        /// Registers BookmarksExtension as the default provider, so the GetExtension call in
        /// Execute finds one even when the host adds none.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.AddDefaultExtensionProvider(() => new BookmarksExtension());
            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// A single static timer serves every DelayByDate instance, so its Interval and Elapsed
        /// subscribers are shared state.
        /// </summary>
        private static System.Timers.Timer delay = new System.Timers.Timer();

        /// <summary>
        /// Runs on the timer's thread rather than in the workflow, and passes null as the resume
        /// value, so BookmarkResumed receives nothing to read.
        /// </summary>
        public void DisplayTimeEvent(object source, ElapsedEventArgs e)
        {
            _extension.ResumeBookmark(_bookmark, null);
            delay.Stop();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, no bookmark is created and the activity completes at once
            // without waiting.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    _extension = context.GetExtension<BookmarksExtension>();
                    // The callback runs when the bookmark named here is resumed; that name is also
                    // used to remove the bookmark afterwards.
                    _bookmark = context.CreateBookmark("DelayByDateBookmark", this.BookmarkResumed);

                    DateTime inputDateTime = RALVIDOR.Utils.Date.formatedStringToDate(this.inputDate.Get(context));

                    //get the time span till the given date in miliseconds
                    TimeSpan TimeDiff = inputDateTime.Subtract(DateTime.Now);
                    // Example: 1 day, 2 h, 3 min, 4 s, 5 ms gives ((((1*24+2)*60+3)*60+4)*1000)+5
                    // = 93,784,005 ms. A date that is now or in the past gives zero or less, which
                    // Timer.Interval rejects with an ArgumentException that the catch below
                    // handles.
                    double startcountdown = ((((TimeDiff.Days * 24 + TimeDiff.Hours) * 60 + TimeDiff.Minutes) * 60 + TimeDiff.Seconds) * 1000) + TimeDiff.Milliseconds;

                    DelayByDate.delay.Interval = startcountdown;
                    DelayByDate.delay.Elapsed += DisplayTimeEvent;

                    // Logs the parts of the remaining span under the key "Delay" before the
                    // countdown starts.
                    base.TrackData("Delay", "days: " + TimeDiff.Days.ToString(), context);
                    base.TrackData("Delay", "minutes: " + TimeDiff.Minutes.ToString(), context);
                    base.TrackData("Delay", "seconds: " + TimeDiff.Seconds.ToString(), context);
                    base.TrackData("Delay", "miliseconds: " + TimeDiff.Milliseconds.ToString(), context);
                    base.TrackData("Delay", "delay started..", context);

                    //start countdown-timer
                    DelayByDate.delay.Start();
                }
                catch (Exception e)
                {
                    // This is the general exeption 
                    String errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // This is to let the user know when an InnerException is found
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // Writes the error message to Track Data
                    TrackData("", "Error : " + errorMessage, context);

                    // Determines whether activityflow continues or stops when an exception occurs
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the message text is carried into the new exception, so its type and
                        // stack trace are not passed on.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Removing the last pending bookmark lets the runtime complete the activity and continue
        /// the workflow.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            context.RemoveBookmark("DelayByDateBookmark");
        }
    }
}
