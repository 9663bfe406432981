/*
 * Keeps a workflow idle until a timeout passes, tracking changes to files in one folder,
 * optionally only those with a given extension. Execute validates the folder, starts a
 * FileSystemWatcher on it, creates a bookmark and starts a one-shot timer. Watcher events, raised
 * on thread-pool threads, resume the bookmark through the extension with a message that
 * BookmarkResumed tracks before renewing the bookmark. The timer clears the running flag and
 * resumes a last time, after which BookmarkResumed removes the bookmark instead.
 */
#region Imports

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Timers;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    /// <summary>
    /// The custom activity
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Monitor Folder")]
    [CustomDescriptionAttribute("Tracks the changes of the files that you specify in folders and sub-folders")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(MonitorFolderDesigner))]
    public sealed class MonitorFolder : RALVIDORActivityBase
    {
        #region field

        #region parameters

        #region parameter1

        /// <summary>
        /// The Folder Path
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Folder Path")]
        [Description("Type the path to the file that you are monitoring or browse for it")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        #endregion

        #region parameter2

        /// <summary>
        /// The Filter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Filter file type")]
        [Description("Specify the extension type of the files that you want to filter. E.g. 'txt'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Filter { get; set; }

        #endregion

        #region parameter3

        /// <summary>
        /// The Timeout
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Time Out")]
        [Description("Specify the timeout value in format 'HH:mm:ss'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<TimeSpan>  TimeOut { get; set; }

        #endregion

        #endregion

        #region Bookmarks Fields
        /// <summary>
        /// Bookmark object
        /// </summary>
        private Bookmark _bookmark;

        /// <summary>
        /// BookmarksExtension object
        /// </summary>
        private BookmarksExtension _extension;

        /// <summary>
        /// FileSystemWatcher object
        /// </summary>
        FileSystemWatcher watcher;

        /// <summary>
        /// True until OnTimedEvent runs; BookmarkResumed reads it to choose between renewing and
        /// removing the bookmark.
        /// </summary>
        bool running = true;

        #endregion Bookmarks Fields
        #endregion field

        #region ctor

        public MonitorFolder()
        {
            // This default of zero, wrapped as a literal argument, makes Execute fall back to its
            // tick-based interval.
            TimeOut= (TimeSpan)TimeSpan.Zero;
            
        }

        #endregion

        #region properties

        /// <summary>
        /// Required so the runtime accepts the bookmark Execute leaves outstanding and lets the
        /// activity go idle.
        /// </summary>
        protected override bool CanInduceIdle { get { return true; } }

        #endregion

        /// <summary>
        /// Adderss the Default Bookmark Extension
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Adds a BookmarksExtension only if the host supplies none, so GetExtension in Execute
            // returns an instance.
            metadata.AddDefaultExtensionProvider<BookmarksExtension>(() => new BookmarksExtension());
            base.CacheMetadata(metadata);
        }

        #region methods

        /// <summary>
        /// Executes the Activity
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            #region only if activity enabled
            // Enabled holds the option as text; anything other than Yes skips all work and the
            // activity completes immediately.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Check if the given directory path exists

                    // A folder that does not exist throws into the catch, so nothing is watched.
                    if (new DirectoryInfo(FolderPath.Get(context)).Exists == false)
                    {
                        throw new Exception("The given path does not exist");
                    }

                    #endregion
                    // new TimeSpan(Int32.MaxValue) takes ticks, so a zero timeout becomes about
                    // 214.7 seconds; a set value such as 00:00:30 is used as is, giving 30,000 ms.
                    TimeSpan interval = TimeOut.Get(context).TotalMilliseconds==0 ? new TimeSpan(Int32.MaxValue) : TimeOut.Get(context);
                    watcher = new FileSystemWatcher();
                    watcher.Path = FolderPath.Get(context);
                    // FileName reports files appearing, vanishing or being renamed; LastWrite
                    // reports content edits.
                    watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
                    // An empty filter becomes '*.*'; otherwise the text is treated as a bare
                    // extension, e.g. 'txt' becomes '*.txt', so a value that already starts with a
                    // dot yields '*..txt'.
                    watcher.Filter = String.IsNullOrEmpty(Filter.Get(context)) ? "*.*" : string.Format("*.{0}", Filter.Get(context));

                    // Add event handlers.
                    watcher.Changed += OnChanged;
                    watcher.Created += OnChanged;
                    watcher.Deleted += OnChanged;
                    watcher.Renamed += OnRenamed;
                    watcher.Error += watcher_Error;
                    watcher.EnableRaisingEvents = true;


                    _extension = context.GetExtension<BookmarksExtension>();
                    // The bookmark left outstanding here is what keeps the activity from
                    // completing when Execute returns.
                    _bookmark = context.CreateBookmark("MonitorFolderBookmark", new BookmarkCallback(BookmarkResumed));


                    // Create a timer 
                    System.Timers.Timer aTimer = new System.Timers.Timer(interval.TotalMilliseconds);
                    // The timer is one-shot, and its single Elapsed event ends the monitoring; a
                    // negative TimeOut makes the constructor above throw into the catch.
                    aTimer.AutoReset = false;
                    // Hook up the Elapsed event for the timer. 
                    aTimer.Elapsed += OnTimedEvent;
                    aTimer.Enabled = true;

                }
                catch (Exception e)
                {
                    string error = "An error has occurred. The error is " + '"';
                    error = error + e.Message.ToString() + '"';

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        error = error + "\n" + "Additional error info: " + '"' + e.InnerException.ToString() + '"';

                    // Track the data..
                    TrackData("", "Error : " + error, context);

                    // Only Yes rethrows and faults the activity; otherwise the error is tracked
                    // and Execute returns.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }


            #endregion
        }

        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            running = false;
            // Resumes with null; the value goes unread because running is already false.
            _extension.ResumeBookmark(_bookmark, null);
        }

        /// <summary>
        /// Runs for each resumption. A bookmark is spent once resumed, so while running a new one
        /// with the same name is created and stored in _bookmark before the message is tracked.
        /// After the timeout the bookmark is removed, leaving nothing outstanding and letting the
        /// activity complete.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            if(running)
            {
                string msg = (string)value;
                _bookmark = context.CreateBookmark("MonitorFolderBookmark", new BookmarkCallback(this.
            BookmarkResumed));
                TrackData("", msg, context);
            }            
            else
            {
                context.RemoveBookmark("MonitorFolderBookmark");
            }            
        }

        // Define the event handlers.
        private void OnChanged(Object sender, FileSystemEventArgs e)
        {
            // The message carries the full path and the change type, e.g. 'File: C:\in\a.txt
            // Created', and arrives as the value in BookmarkResumed.
            _extension.ResumeBookmark(_bookmark, "File: " + e.FullPath +
                 " " + e.ChangeType);            
        }
        private void OnRenamed(Object source, RenamedEventArgs e)
        {
            // Reports both the old and the new full path in one message.
            _extension.ResumeBookmark(_bookmark, String.Format("File: {0} renamed to {1}", e.OldFullPath, e.FullPath));
        }

        private void watcher_Error(object sender, ErrorEventArgs e)
        {
        }
        #endregion
    }
}
