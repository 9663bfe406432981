/*
 * Base workflow activity that gives derived activities designer support and shared runtime
 * plumbing. The first instance built reads shared lists by reflection from the running WPF
 * Application: global variables, snippets, parameter groups, roles and tenants. It also subscribes
 * to the Application's refresh events, so the static lists and that instance's DropdownValues stay
 * current. CacheMetadata collects the arguments and variables in scope on a background worker,
 * then rebuilds DropdownValues from them plus the global variables. At run time a derived activity
 * calls CreateBookmark and BookmarkThread, and the thread calls the Bookmark* helpers. Those
 * helpers resume the bookmark through BookmarksExtension, and BookmarkResumed turns each payload
 * into tracking records, argument sets or exceptions until the instance's threads are finished.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Activities;
using System.Runtime.CompilerServices;
using RALVIDOR.Flowster.Common.Utils;
using RALVIDOR.Flowster.Common.GlobalModels;
using System.Collections.ObjectModel;
using System.Reflection;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Activities.Tracking;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    [ShowInToolbox(false)]
    public class RALVIDORActivityBase : NativeActivity, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing value for Enabled, holding a YesNo name; the constructor sets it to "Yes".
        /// </summary>
        private string _enabled;
        /// <summary>
        /// Backing value for StopOnError; the constructor sets it to "Yes".
        /// </summary>
        private string _StopOnError;
        /// <summary>
        /// Backing value for ShowQB, true unless changed.
        /// </summary>
        private bool _ShowQB;
        public Dictionary<string, object> CustomData;
        /// <summary>
        /// Arguments and variables in scope, filled by LoadDetailedQuickBindingList. The key is the
        /// name plus the ValueType name, so a variable and an argument that share a name both get
        /// an entry.
        /// </summary>
        public ConcurrentDictionary<string, QuickBindingValues> CurrentItems;
        /// <summary>
        /// Items offered in designer dropdowns. Entries whose name starts with "GV_" or "GVA_" are
        /// treated as global-variable entries and are removed and re-added as a block on every
        /// refresh.
        /// </summary>
        public List<QuickBindingValues> DropdownValues;
        /// <summary>
        /// Shared by every instance. These lists are filled when an instance is constructed while
        /// GlobalVariables is still null, and the refresh handlers replace them afterwards.
        /// </summary>
        public static List<GlobalVariableWithTypeModel> GlobalVariables;
        public static List<string> ParameterGroups;
        public static List<WfSnippet> WfSnippets;
        public static List<string> ApprovalRoles;
        public bool ValuesAreNeeded;
        public static List<string> AvailableTenants;
        /// <summary>
        /// Raised with a null sender and null args once the matching refresh handler has finished
        /// updating its static list.
        /// </summary>
        public static event EventHandler SnippetRefreshFinishedCallback;
        public static event EventHandler ParamGroupsAndRolesRefreshFinishedCallback;
        public static event EventHandler GVariableRefreshFinishedCallback;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Threads started by BookmarkThread, grouped by workflow instance id and paired with the
        /// bookmark key they report to. BookmarkResumed, Cancel and Abort remove entries.
        /// </summary>
        private static ConcurrentDictionary<Guid, List<KeyValuePair<string, Thread>>> threadsDictionary = new ConcurrentDictionary<Guid, List<KeyValuePair<string, Thread>>>();

        /// <summary>
        /// Bookmarks created by CreateBookmark for all instances of all derived activities. The
        /// Bookmark* helpers look them up by name suffix, and completion looks them up by instance
        /// id.
        /// </summary>
        private static ConcurrentBag<Bookmark> ralvidorBookmarks = new ConcurrentBag<Bookmark>();
        /// <summary>
        /// Taken from the context on the first CreateBookmark. Until then every Bookmark* helper
        /// returns without doing anything.
        /// </summary>
        private BookmarksExtension _extension;

        /// <summary>
        /// Value reported by CanInduceIdle. Windows Workflow refuses bookmark creation from an
        /// activity that reports false, so a derived class that calls CreateBookmark needs this set
        /// to true.
        /// </summary>
        protected bool _CanInduceIdle;

        /// <summary>
        /// Time the working set was last trimmed by TrackData; it starts at construction.
        /// </summary>
        private DateTime timestampMemory;

        /// <summary>
        /// Location of the designer Settings.config file under the common application data folder,
        /// read by QBFilterByType.
        /// </summary>
        private static string SettingsPath;

        /// <summary>
        /// Native psapi call that trims the given process's working set, used by both TrackData
        /// overloads.
        /// </summary>
        [DllImport("psapi.dll")]
        public static extern bool EmptyWorkingSet(IntPtr hProcess);

        public RALVIDORActivityBase()
        {
            _enabled = "";
            _StopOnError = "";
            _ShowQB = true;

            timestampMemory = DateTime.Now; //Initialize timestamp memory

            PropertyInfo GlobalVariablesProperty;
            PropertyInfo WfSnippetsProperty;

            PropertyInfo ParamGroupsProperty;
            PropertyInfo RolesProperty;

            // Defaults: the activity is enabled, stops on error and does not track outputs.
            Enabled = ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
            StopOnError = ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
            TrackOutputs = ParameterEditors.YesNoEditor.YesNo.No.ToString();
            IsPersistable = true;

            CustomData = new Dictionary<string, object>();

            if (CurrentItems != null)
            {
                CurrentItems.Clear();
            }

            CurrentItems = new ConcurrentDictionary<string, QuickBindingValues>();

            DropdownValues = new List<QuickBindingValues>();

            // This block runs only while GlobalVariables is null, in practice on the first
            // construction. ParameterGroups starts with an empty entry and "Unassigned
            // Parameters", and the refresh handler keeps those two in front.
            if (GlobalVariables == null)
            {
                GlobalVariables = new List<GlobalVariableWithTypeModel>();

                WfSnippets = new List<WfSnippet>();

                ParameterGroups = new List<string> { "", "Unassigned Parameters" };

                ApprovalRoles = new List<string>();

                // Events and properties are looked up by name on the concrete Application type,
                // static or instance, public or not. A missing member leaves its handler
                // unattached. A null Application.Current or any thrown error is swallowed by the
                // outer catch, and the lists stay as just created.
                try
                {
                    EventInfo GVariableRefresh = Application.Current.GetType().GetEvent("GVRefreshCallback", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                    EventInfo ParamGroupsRefresh = Application.Current.GetType().GetEvent("ParamGroupsRefreshCallback", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                    EventInfo WFSnippetsRefresh = Application.Current.GetType().GetEvent("SnippetsRefreshCallback", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

                    GlobalVariablesProperty = Application.Current.GetType().GetProperty("GlobalVariablesList", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                    WfSnippetsProperty = Application.Current.GetType().GetProperty("WfSnippets", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

                    ParamGroupsProperty = Application.Current.GetType().GetProperty("ParamGroups", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

                    PropertyInfo AvailableTenantsProperty = Application.Current.GetType().GetProperty("AvailableTenants", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

                    RolesProperty = Application.Current.GetType().GetProperty("Roles", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

                    // Tenants are read only this once, since no refresh event is wired for them;
                    // failures leave AvailableTenants unset.
                    try
                    {
                        if (AvailableTenantsProperty != null)
                        {
                            var availableTenants = AvailableTenantsProperty.GetValue(Application.Current);

                            if (availableTenants != null && availableTenants is List<string>)
                            {
                                AvailableTenants = availableTenants as List<string>;

                                lock (AvailableTenants)
                                {
                                    AvailableTenants = availableTenants as List<string>;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (GVariableRefresh != null)
                    {
                        // The handler round-trips the Application's value through JSON, so any
                        // shape with matching fields becomes a GlobalVariableWithTypeModel list.
                        // It then sorts the list by name and replaces the GV_/GVA_ block in
                        // DropdownValues. An empty list clears both. The lambda captures this
                        // instance, so only the first instance's DropdownValues is updated here;
                        // other instances get global entries in CacheMetadata.
                        EventHandler gvrefHandler = new EventHandler((a, e) =>
                        {
                            if (GlobalVariablesProperty != null)
                            {
                                var value = GlobalVariablesProperty.GetValue(Application.Current);
                                if (value != null)
                                {
                                    
                                    var gvList = JsonConvert.DeserializeObject<List<GlobalVariableWithTypeModel>>(JsonConvert.SerializeObject(value));
                                    if (gvList.Count > 0)
                                    {
                                        GlobalVariables = gvList.OrderBy(x => x.Name).ToList();

                                        var formatted = GlobalVariableHandling.GetGVsForDropdownList(GlobalVariables);

                                        lock (DropdownValues)
                                        {
                                            DropdownValues.RemoveAll(x => x.Name != null && (x.Name.StartsWith("GV_") || x.Name.StartsWith("GVA_")));

                                            DropdownValues.AddRange(formatted);
                                        }
                                    }
                                    else
                                    {
                                        GlobalVariables = new List<GlobalVariableWithTypeModel>();

                                        lock (DropdownValues)
                                        {
                                            DropdownValues.RemoveAll(x => x.Name != null && (x.Name.StartsWith("GV_") || x.Name.StartsWith("GVA_")));
                                        }
                                    }
                                }
                            }

                            if (GVariableRefreshFinishedCallback != null)
                            {
                                GVariableRefreshFinishedCallback(null, null);
                            }
                        });

                        // The handler is attached and then called at once, so the lists are filled
                        // without waiting for the first event.
                        GVariableRefresh.AddEventHandler(Application.Current, gvrefHandler);

                        gvrefHandler(null, null);
                    }

                    if (WFSnippetsRefresh != null)
                    {
                        // Swaps WfSnippets for the Application's list and raises PropertyChanged
                        // on the first instance. The finish callback fires only when a list value
                        // was found.
                        EventHandler snipHandler = new EventHandler((a, e) =>
                        {
                            if (WfSnippetsProperty != null)
                            {
                                var value = WfSnippetsProperty.GetValue(Application.Current);
                                if (value != null && value is List<WfSnippet>)
                                {
                                    lock (WfSnippets)
                                    {
                                        WfSnippets = value as List<WfSnippet>;

                                        OnPropertyChanged("WfSnippets");
                                    }

                                    if (SnippetRefreshFinishedCallback != null)
                                    {
                                        SnippetRefreshFinishedCallback(null, null);
                                    }
                                }
                            }
                        });

                        WFSnippetsRefresh.AddEventHandler(Application.Current, snipHandler);

                        snipHandler(null, null);
                    }

                    if (ParamGroupsRefresh != null)
                    {
                        // Rebuilds ParameterGroups with its two fixed entries first; for example,
                        // an Application list ["HR","IT"] gives ["", "Unassigned Parameters",
                        // "HR", "IT"]. It also replaces ApprovalRoles. The finish callback fires
                        // even when neither property exists.
                        EventHandler pgrefHandler = new EventHandler((a, e) =>
                        {
                            if (ParamGroupsProperty != null)
                            {
                                var value = ParamGroupsProperty.GetValue(Application.Current);
                                if (value != null && value is List<string>)
                                {
                                    lock (ParameterGroups)
                                    {
                                        ParameterGroups = new List<string> { "", "Unassigned Parameters" };

                                        ParameterGroups.AddRange(value as List<string>);
                                    }
                                }
                            }

                            if (RolesProperty != null)
                            {
                                var value = RolesProperty.GetValue(Application.Current);
                                if (value != null && value is List<string>)
                                {
                                    lock (ApprovalRoles)
                                    {
                                        ApprovalRoles = value as List<string> ?? new List<string>();
                                    }
                                }
                            }

                            if (ParamGroupsAndRolesRefreshFinishedCallback != null)
                            {
                                ParamGroupsAndRolesRefreshFinishedCallback(null, null);
                            }
                        });

                        ParamGroupsRefresh.AddEventHandler(Application.Current, pgrefHandler);

                        pgrefHandler(null, null);
                    }
                }
                catch
                {
                }

                //Initialize settings file path
                SettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Settings.config");
            }

            ValuesAreNeeded = false;
        }

        /// <summary>
        /// Raises PropertyChanged with this instance as sender. Setters of Enabled, StopOnError and
        /// ShowQB call it, and so does the snippet refresh handler.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Hidden from the property grid; the constructor sets it to true.
        /// </summary>
        [Browsable(false)]
        public bool IsPersistable
        {
            get;
            set;
        }

        /// <summary>
        /// Compared with the exact text "Yes". Any other value makes CacheMetadata skip the
        /// extension provider and base metadata, and makes CreateBookmark return an empty string.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [CustomDescription("If set to 'No', activity will not execute. 'Yes' by default")]
        [Category("(Activity)")]
        [DisplayName("")]
        [Editor(typeof(ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;

                OnPropertyChanged("Enabled");
            }
        }

        /// <summary>
        /// Read by BookmarkResumed and ThrowException after they have tracked an error. Only "Yes"
        /// makes them rethrow and end the activity.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [CustomDescription("If set to 'Yes', activity will throw its exceptions and cause the task to terminate(if there is no activity to catch that exception) . 'Yes' by default")]
        [Category("(Activity)")]
        [DisplayName("Stop on error")]
        [Editor(typeof(ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string StopOnError
        {
            get
            {
                return _StopOnError;
            }
            set
            {
                _StopOnError = value;

                OnPropertyChanged("StopOnError");
            }
        }

        /// <summary>
        /// Gates both TrackOptionalData overloads; only "Yes" enables them. Unlike Enabled and
        /// StopOnError, this property raises no PropertyChanged.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [CustomDescription("If set to 'Yes', activity will track its outputs. 'No' by default")]
        [Category("(Activity)")]
        [DisplayName("Track Outputs")]
        [Editor(typeof(ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string TrackOutputs
        {
            get;
            set;
        }

        /// <summary>
        /// Hidden from the property grid and raises PropertyChanged on every set.
        /// </summary>
        [Browsable(false)]
        public bool ShowQB
        {
            get
            {
                return _ShowQB;
            }
            set
            {
                _ShowQB = value;

                OnPropertyChanged("ShowQB");
            }
        }

        /// <summary>
        /// Reads the settings file on every get and returns its QBFilterByType flag. It returns
        /// false when the path is blank, the file is missing, parsing throws or the result is not a
        /// Settings. The setter discards its value, so the flag can only change through the file.
        /// </summary>
        public static bool QBFilterByType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(SettingsPath) && File.Exists(SettingsPath))
                {
                    using (Stream stream = new MemoryStream())
                    {
                        try
                        {
                            // The text is re-encoded as UTF-8 into a memory stream rewound to
                            // position 0, so the serializer reads it from the start.
                            byte[] data = System.Text.Encoding.UTF8.GetBytes(File.ReadAllText(SettingsPath));

                            stream.Write(data, 0, data.Length);

                            stream.Position = 0;

                            DataContractSerializer deserializer = new DataContractSerializer(typeof(Settings));

                            Settings settings = deserializer.ReadObject(stream) as Settings;

                            if (settings != null)
                            {
                                return settings.QBFilterByType;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return false;
            }
            set { }
        }

        /// <summary>
        /// Walks from parent up the Parent chain and adds each runtime variable with a non-null
        /// Name as a Variable entry, stopping when Parent is null. Scopes are visited inner first
        /// and TryAdd keeps the first value for a key, so an inner "count" hides an outer "count".
        /// Within a single scope the parallel loop makes the order arbitrary.
        /// </summary>
        private void GetDetailedVariables(ConcurrentDictionary<string, QuickBindingValues> variables, object parent)
        {
            if (parent == null)
            {
                return;
            }

            if (parent != null)
            {
                // RuntimeVariables is read by reflection, including non-public members, and each
                // item is used dynamically through its Name.
                Parallel.ForEach(parent.GetType().GetProperty("RuntimeVariables", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parent, null) as IEnumerable<dynamic>, item =>
                {
                    if (item.Name != null)
                    {
                        QuickBindingValues temp = new QuickBindingValues();

                        temp.Name = item.Name;
                        temp.Value = item;
                        temp.ValueType = QuickBindingValues.ValueTypeEnum.Variable;

                        variables.TryAdd(temp.Name + temp.ValueType.ToString(), temp);
                    }
                });
            }

            // Moves one scope outward; the recursion depth equals the nesting depth of the
            // activity.
            parent = parent.GetType().GetProperty("Parent", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parent, null);

            GetDetailedVariables(variables, parent);
        }

        /// <summary>
        /// The quick-binding list is built on a BackgroundWorker, so this method returns before
        /// CurrentItems and DropdownValues are ready; the completed handler does the rebuild.
        /// Metadata registration below does not wait for it.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            using (BackgroundWorker bg = new BackgroundWorker())
            {
                //start bg worker
                bg.DoWork += (a, e) =>
                {
                    LoadDetailedQuickBindingList(metadata);
                };

                bg.RunWorkerCompleted += (a, e) =>
                {
                    lock (DropdownValues)
                    {
                        // The second OrderBy is the primary key and is stable. Entries are
                        // therefore grouped by ValueType and stay alphabetical within each group.
                        DropdownValues = CurrentItems.Values.Where(x => x != null && x.Name != null).OrderBy(x => x.Name).OrderBy(x => x.ValueType).ToList();

                        //Filter out GVs
                        DropdownValues.RemoveAll(x => x.Name != null && (x.Name.StartsWith("GV_") || x.Name.StartsWith("GVA_")));

                        // Global variables are taken from the static GlobalVariables list, not
                        // from CurrentItems, so they always come after the scoped entries.
                        var gvDropDownValues = GlobalVariableHandling.GetGVsForDropdownList(GlobalVariables);

                        DropdownValues.AddRange(gvDropDownValues);
                    }
                };

                //Run worker
                bg.RunWorkerAsync();
            }

            // Only an enabled activity registers the BookmarksExtension provider and runs the base
            // reflection-based metadata. A disabled one declares neither to the runtime.
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                metadata.AddDefaultExtensionProvider<BookmarksExtension>(() => new BookmarksExtension());

                base.CacheMetadata(metadata);
            }
        }

        /// <summary>
        /// Load detailed quick binding list
        /// </summary>
        protected void LoadDetailedQuickBindingList(NativeActivityMetadata metadata)
        {
            //Get the properties of all variables accessible from this activity
            PropertyInfo root = metadata.Environment.Root.GetType().GetProperty("Properties", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);

            if (this.GetType().GetProperties().Any(prop => Attribute.IsDefined(prop, typeof(Attributes.ShowDropDownAttribute))) && root != null)
            {
                CurrentItems.Clear();

                // The activity is read from the metadata's private "activity" field, and its
                // non-public Parent is the start of the variable walk.
                System.Activities.Activity activity = (System.Activities.Activity)metadata.GetType().GetField("activity", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(metadata);

                object Parent = activity.GetType().GetProperty("Parent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(activity, null);

                // An item is kept when its Type derives directly from InArgument, InOutArgument or
                // OutArgument, which holds for their generic forms such as InArgument<string>. An
                // argument named "input" is stored under the key "inputArgument".
                Parallel.ForEach(root.GetValue(metadata.Environment.Root, null) as IEnumerable<dynamic>, item =>
                {
                    if (item.Type.BaseType == typeof(InArgument) ||
                        item.Type.BaseType == typeof(InOutArgument) ||
                        item.Type.BaseType == typeof(OutArgument))
                    {
                        if (item.Name != null)
                        {
                            QuickBindingValues temp = new QuickBindingValues();

                            temp.Name = item.Name;
                            temp.Value = item;
                            temp.ValueType = QuickBindingValues.ValueTypeEnum.Argument;

                            CurrentItems.TryAdd(temp.Name + temp.ValueType.ToString(), temp);
                        }
                    }
                });

                GetDetailedVariables(CurrentItems, Parent);
            }
        }

        /// <summary>
        /// Emits a single custom tracking record named "*" that maps title to data. It then trims
        /// the working set if at least 5 seconds have passed since the last trim or since
        /// construction. For example, calls 2 s and 6 s after construction trim only on the second
        /// call and reset the clock. Trim failures are ignored.
        /// </summary>
        protected void TrackData(string title, string data, NativeActivityContext context)
        {
            var record = new CustomTrackingRecord("*");
            record.Data.Add(title, data);
            context.Track(record);

            try
            {
                if ((DateTime.Now - timestampMemory).TotalSeconds >= 5) //emptying every 5 seconds
                {
                    EmptyWorkingSet(Process.GetCurrentProcess().Handle);
                    timestampMemory = DateTime.Now;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Emits one record per item, named "SnippetSender:" plus the sender when one is set and
        /// "*" otherwise. The 5-second trim check runs once, after all records are sent.
        /// </summary>
        protected void TrackData(List<Data> listData, NativeActivityContext context)
        {
            listData.ForEach(x =>
            {
                if (!string.IsNullOrWhiteSpace(x.SnippetSender))
                {
                    var record = new CustomTrackingRecord("SnippetSender:" + x.SnippetSender);
                    record.Data.Add(x.Title, x.Detail);
                    context.Track(record);
                }
                else
                {
                    var record = new CustomTrackingRecord("*");
                    record.Data.Add(x.Title, x.Detail);
                    context.Track(record);
                }
            });

            try
            {
                if ((DateTime.Now - timestampMemory).TotalSeconds >= 5) //emptying every 5 seconds
                {
                    EmptyWorkingSet(Process.GetCurrentProcess().Handle);
                    timestampMemory = DateTime.Now;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Tracks only when TrackOutputs is "Yes"; the list overload below follows the same rule.
        /// </summary>
        protected void TrackOptionalData(string title, string data, NativeActivityContext context)
        {
            if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                TrackData(title, data, context);
            }
        }

        protected void TrackOptionalData(List<Data> listData, NativeActivityContext context)
        {
            if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                TrackData(listData, context);
            }
        }

        /// <summary>
        /// Starts workToStart on a background thread, so it cannot keep the process alive. It
        /// records the thread under the instance id with the bookmark key from CreateBookmark, and
        /// BookmarkResumed uses that record to tell when every thread of the instance has finished.
        /// </summary>
        protected void BookmarkThread(Guid wfGuid, string bookmarkName, ThreadStart workToStart)
        {
            Thread thread = new Thread(workToStart);

            thread.IsBackground = true;

            thread.Start();

            if (!threadsDictionary.ContainsKey(wfGuid))
            {
                threadsDictionary.TryAdd(wfGuid, new List<KeyValuePair<string, Thread>> { new KeyValuePair<string, Thread>(bookmarkName, thread) });
            }
            else
            {
                threadsDictionary[wfGuid].Add(new KeyValuePair<string, Thread>(bookmarkName, thread));
            }
        }

        /// <summary>
        /// Workflow reads this to allow bookmark creation; it returns _CanInduceIdle unchanged.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get
            {
                return _CanInduceIdle;
            }
        }

        /// <summary>
        /// Returns an empty string and creates no bookmark when the activity is disabled. The
        /// callback is BookmarkResumed for every bookmark made here.
        /// </summary>
        protected string CreateBookmark(NativeActivityContext context)
        {
            string bookmark = "";

            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                if (_extension == null)
                {
                    _extension = context.GetExtension<BookmarksExtension>();
                }

                // The returned key is "<instance id>_<new guid>", and the full bookmark name
                // prefixes it with "RALVIDORActivityBaseBookmark_". The Bookmark* helpers find the
                // bookmark by EndsWith on this key, and the completion step finds all bookmarks of
                // an instance by Contains on the instance id.
                bookmark = context.WorkflowInstanceId.ToString() + "_" + Guid.NewGuid().ToString();

                string bkName = "RALVIDORActivityBaseBookmark_" + bookmark;

                // Only the first Bookmark object with a given name is stored in the shared bag.
                if (!ralvidorBookmarks.Any(x => x.Name == bkName))
                {
                    ralvidorBookmarks.Add(context.CreateBookmark(bkName, BookmarkResumed));
                }
            }

            return bookmark;
        }

        /// <summary>
        /// Resumes the first stored bookmark whose name ends with the key, with a null payload.
        /// BookmarkResumed treats null as the thread's completion. Nothing happens if this instance
        /// has no extension or no name matches.
        /// </summary>
        protected void ResumeBookmark(string bookmarkName)
        {
            if (_extension != null)
            {
                if (ralvidorBookmarks.Any(x => x.Name.EndsWith(bookmarkName)))
                {
                    _extension.ResumeBookmark(ralvidorBookmarks.First(x => x.Name.EndsWith(bookmarkName)), null);
                }
            }
        }

        /// <summary>
        /// Sends the exception as the payload; BookmarkResumed throws it inside its own try, tracks
        /// it and also treats it as the thread's completion.
        /// </summary>
        protected void BookmarkThrowException(string bookmarkName, Exception e)
        {
            if (_extension != null)
            {
                if (ralvidorBookmarks.Any(x => x.Name.EndsWith(bookmarkName.ToString())))
                {
                    _extension.ResumeBookmark(ralvidorBookmarks.First(x => x.Name.EndsWith(bookmarkName.ToString())), e);
                }
            }
        }

        /// <summary>
        /// The argument object is invoked dynamically as Set(context, value) on the workflow
        /// thread, so it has to be something like an OutArgument&lt;T&gt; of this activity.
        /// </summary>
        protected void BookmarkSetValue(string bookmarkName, object argument, object value)
        {
            if (_extension != null)
            {
                if (ralvidorBookmarks.Any(x => x.Name.EndsWith(bookmarkName.ToString())))
                {
                    _extension.ResumeBookmark(ralvidorBookmarks.First(x => x.Name.EndsWith(bookmarkName.ToString())), new KeyValuePair<object, object>(argument, value));
                }
            }
        }

        /// <summary>
        /// A plain string payload is tracked with an empty title.
        /// </summary>
        protected void BookmarkTrackData(string bookmarkName, string trackData)
        {
            if (_extension != null)
            {
                if (ralvidorBookmarks.Any(x => x.Name.EndsWith(bookmarkName.ToString())))
                {
                    _extension.ResumeBookmark(ralvidorBookmarks.First(x => x.Name.EndsWith(bookmarkName.ToString())), trackData);
                }
            }
        }

        /// <summary>
        /// A string[] of title and data is tracked as one record with that title.
        /// </summary>
        protected void BookmarkTrackDataWithTitle(string bookmarkName, string title, string trackData)
        {
            if (_extension != null)
            {
                if (ralvidorBookmarks.Any(x => x.Name.EndsWith(bookmarkName.ToString())))
                {
                    _extension.ResumeBookmark(ralvidorBookmarks.First(x => x.Name.EndsWith(bookmarkName.ToString())), new string[] { title, trackData });
                }
            }
        }

        /// <summary>
        /// An object[] with a null title makes every string a separate "*" record with an empty
        /// title.
        /// </summary>
        protected void BookmarkTrackDataForEnumerable(string bookmarkName, IEnumerable<string> trackData)
        {
            if (_extension != null)
            {
                if (ralvidorBookmarks.Any(x => x.Name.EndsWith(bookmarkName.ToString())))
                {
                    _extension.ResumeBookmark(ralvidorBookmarks.First(x => x.Name.EndsWith(bookmarkName.ToString())), new object[] { null, trackData });
                }
            }
        }

        /// <summary>
        /// With a title the strings are tracked in one batch with indexed titles; for example,
        /// title "Users" and data ["a","b"] give "Users[0]"→"a" and "Users[1]"→"b".
        /// </summary>
        protected void BookmarkTrackDataForEnumerable(string bookmarkName, string title, IEnumerable<string> trackData)
        {
            if (_extension != null)
            {
                if (ralvidorBookmarks.Any(x => x.Name.EndsWith(bookmarkName.ToString())))
                {
                    _extension.ResumeBookmark(ralvidorBookmarks.First(x => x.Name.EndsWith(bookmarkName.ToString())), new object[] { title, trackData });
                }
            }
        }

        /// <summary>
        /// Dispatches on the payload type. The string[] test has to stay ahead of the object[]
        /// test, because array covariance makes a string[] also match object[]. After any non-null,
        /// non-exception payload the bookmark is created again under the same name, so the thread
        /// can report more than once.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            try
            {
                if (_extension != null && value != null)
                {
                    if (value is KeyValuePair<object, object>)
                    {
                        KeyValuePair<object, object> argSet = (KeyValuePair<object, object>)value;

                        dynamic targetArg = argSet.Key;

                        targetArg.Set(context, argSet.Value);
                    }
                    else if (value is string[])
                    {
                        string[] trackParams = (string[])value;

                        TrackData(trackParams[0], trackParams[1], context);
                    }
                    else if (value is string)
                    {
                        TrackData("", (string)value, context);
                    }
                    else if (value is object[])
                    {
                        object[] trackParams = (object[])value;
                        object title = trackParams[0];
                        IEnumerable<string> dataStrings = (IEnumerable<string>)trackParams[1];

                        if (title == null)
                        {
                            for (int i = 0; i < dataStrings.Count(); i++)
                            {
                                TrackData("", dataStrings.ElementAt(i), context);
                            }
                        }
                        else
                        {
                            int count = 0;

                            TrackData(dataStrings.Select(x => new Data { Title = string.Format("{0}[{1}]", title, count++), Detail = x }).ToList(), context);
                        }
                    }
                    else if (value is Exception)
                    {
                        // Thrown here so that the catch below tracks it and applies StopOnError
                        // like any other failure.
                        throw (Exception)value;
                    }

                    context.CreateBookmark(bookmark.Name, BookmarkResumed);
                }
            }
            catch (Exception e)
            {
                // Tracks a short "Error:" line and a longer message that includes any inner
                // exception text. It rethrows only when StopOnError is "Yes"; otherwise execution
                // falls through to the completion handling below.
                TrackData("", "Error: " + e.Message, context);

                string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    msg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                TrackData("", msg, context);

                if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    throw e;
                }
            }

            // Reached for a null payload (a finished thread) when the extension is set, and for
            // any Exception payload that the catch did not rethrow.
            if (_extension != null && value == null || value is Exception)
            {
                if (threadsDictionary.ContainsKey(context.WorkflowInstanceId))
                {
                    // Drops the thread entry whose key the bookmark name ends with, since that is
                    // the thread that just finished.
                    if (threadsDictionary[context.WorkflowInstanceId].Any(x => bookmark.Name.EndsWith(x.Key)))
                    {
                        KeyValuePair<string, Thread> tempKVP = threadsDictionary[context.WorkflowInstanceId].First(x => bookmark.Name.EndsWith(x.Key));

                        threadsDictionary[context.WorkflowInstanceId].Remove(tempKVP);
                    }

                    // When the last thread of the instance is gone, the instance entry is removed
                    // and every stored bookmark containing the instance id is resumed with null.
                    // Those resumptions find no instance entry and take the removal branch below.
                    // While other threads remain, this bookmark is recreated so it can be resumed
                    // again.
                    if (!threadsDictionary[context.WorkflowInstanceId].Any())
                    {
                        List<KeyValuePair<string, Thread>> removedThreadList;

                        threadsDictionary.TryRemove(context.WorkflowInstanceId, out removedThreadList);

                        removedThreadList = null;

                        ralvidorBookmarks.Where(x => x.Name.Contains(context.WorkflowInstanceId.ToString())).ToList().ForEach(x =>
                        {
                            _extension.ResumeBookmark(x, null);
                        });
                    }
                    else
                    {
                        context.CreateBookmark(bookmark.Name, BookmarkResumed);
                    }
                }
                else
                {
                    // No thread record exists for this instance, so the bookmark is removed and
                    // the activity can complete.
                    context.RemoveBookmark(bookmark.Name);

                    ralvidorBookmarks.TakeWhile(x => x.Name == bookmark.Name);
                }
            }
        }

        /// <summary>
        /// Copies each pair into a new object so the configured collection stays unchanged. For
        /// every property of the workflow data context (the values in scope), it calls
        /// RuntimeOverwriteValue on each copy whose Name is not blank. That makes properties ×
        /// pairs calls, e.g. 4 variables and 3 pairs give 12.
        /// </summary>
        protected List<NameValuePair> OverwriteAttribute(NativeActivityContext context, ObservableCollection<NameValuePair> attributes)
        {
            List<NameValuePair> newAttributes = new List<NameValuePair>();
            attributes.ToList().ForEach(x => newAttributes.Add(new NameValuePair { Name = x.Name, Value = x.Value }));

            WorkflowDataContext variables = context.DataContext;

            foreach (PropertyDescriptor prop in variables.GetProperties())
            {
                string prop_name = prop.Name;
                object property_value = prop.GetValue(variables);
                newAttributes.ToList().ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x.Name))
                    {
                        x.RuntimeOverwriteValue(prop_name, property_value);
                    }
                });
            }

            return newAttributes;
        }

        /// <summary>
        /// Works like OverwriteAttribute, but for pairs that hold object values.
        /// </summary>
        protected List<NameObjectValuePair> OverwriteObjectAttribute(NativeActivityContext context, ObservableCollection<NameObjectValuePair> attributes)
        {
            List<NameObjectValuePair> newAttributes = new List<NameObjectValuePair>();
            attributes.ToList().ForEach(x => newAttributes.Add(new NameObjectValuePair { Name = x.Name, Value = x.Value }));

            WorkflowDataContext variables = context.DataContext;

            foreach (PropertyDescriptor prop in variables.GetProperties())
            {
                string prop_name = prop.Name;
                object property_value = prop.GetValue(variables);
                newAttributes.ToList().ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x.Name))
                    {
                        x.RuntimeOverwriteValue(prop_name, property_value);
                    }
                });
            }

            return newAttributes;
        }

        /// <summary>
        /// Copies the six listed fields of each entry and then applies every data-context property
        /// to each copy. There is no blank-name filter here, and the entry is passed to its own
        /// RuntimeOverwriteValue.
        /// </summary>
        protected List<CiscoCallForwarding> OverwriteCiscoCallForwardingAttributes(NativeActivityContext context, ObservableCollection<CiscoCallForwarding> attributes)
        {
            List<CiscoCallForwarding> newAttributes = new List<CiscoCallForwarding>();
            attributes.ToList().ForEach(x => newAttributes.Add(new CiscoCallForwarding {
                ApiName = x.ApiName, 
                CallingSearchSpace = x.CallingSearchSpace,
                Destination = x.Destination,
                IsEnabled = x.IsEnabled,
                Name = x.Name,
                Voicemail = x.Voicemail
            }));

            WorkflowDataContext variables = context.DataContext;

            foreach (PropertyDescriptor prop in variables.GetProperties())
            {
                string prop_name = prop.Name;
                object property_value = prop.GetValue(variables);
                newAttributes.ToList().ForEach(x =>
                {
                    x.RuntimeOverwriteValue(x, prop_name, property_value);
                });
            }

            return newAttributes;
        }

        /// <summary>
        /// Copies the four listed fields of each speed-dial entry and then applies every
        /// data-context property to each copy, with no name filter.
        /// </summary>
        protected List<CiscoSpeedDial> OverwriteCiscoSpeeddialAttributes(NativeActivityContext context, ObservableCollection<CiscoSpeedDial> attributes)
        {
            List<CiscoSpeedDial> newAttributes = new List<CiscoSpeedDial>();
            attributes.ToList().ForEach(x => newAttributes.Add(new CiscoSpeedDial
            {
                DirectoryNumber = x.DirectoryNumber,
                Index = x.Index,
                Name = x.Name,
                SpeedDialLabel = x.SpeedDialLabel
            }));

            WorkflowDataContext variables = context.DataContext;

            foreach (PropertyDescriptor prop in variables.GetProperties())
            {
                string prop_name = prop.Name;
                object property_value = prop.GetValue(variables);
                newAttributes.ToList().ForEach(x =>
                {
                    x.RuntimeOverwriteValue(x, prop_name, property_value);
                });
            }

            return newAttributes;
        }

        /// <summary>
        /// Copies Name, Password and PasswordBinding of each entry, then applies the data-context
        /// properties to each copy whose Name is not blank.
        /// </summary>
        protected List<NamePasswordPair> OverwritePasswordAttributes(NativeActivityContext context, ObservableCollection<NamePasswordPair> passwords)
        {
            List<NamePasswordPair> newAttributes = new List<NamePasswordPair>();
            passwords.ToList().ForEach(x => newAttributes.Add(new NamePasswordPair { Name = x.Name, Password = x.Password, PasswordBinding = x.PasswordBinding }));

            WorkflowDataContext variables = context.DataContext;

            foreach (PropertyDescriptor prop in variables.GetProperties())
            {
                string prop_name = prop.Name;
                object property_value = prop.GetValue(variables);
                newAttributes.ToList().ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x.Name))
                    {
                        x.RuntimeOverwriteValue(prop_name, property_value);
                    }
                });
            }

            return newAttributes;
        }

        /// <summary>
        /// Does nothing; derived activities supply the real work.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

        }

        /// <summary>
        /// Aborts every registered thread of this workflow instance, ignoring failures, and removes
        /// the instance entry before base cancellation. The threads are keyed by instance id, so
        /// threads started by other activities of the same instance are aborted too.
        /// </summary>
        protected override void Cancel(NativeActivityContext context)
        {
            string bkName = context.WorkflowInstanceId.ToString();

            KeyValuePair<Guid, List<KeyValuePair<string, Thread>>> set = threadsDictionary.FirstOrDefault(x => x.Key == context.WorkflowInstanceId);

            //Close threads
            if (set.Value != null)
            {
                foreach (var item in set.Value)
                {
                    try
                    {
                        item.Value.Abort();
                    }
                    catch
                    {
                    }
                }

                List<KeyValuePair<string, Thread>> removedThreadList;

                threadsDictionary.TryRemove(context.WorkflowInstanceId, out removedThreadList);
            }

            ralvidorBookmarks.TakeWhile(x => x.Name.Contains(bkName));

            base.Cancel(context);
        }

        /// <summary>
        /// Mirrors Cancel: it aborts and unregisters the instance's threads before the base abort
        /// runs.
        /// </summary>
        protected override void Abort(NativeActivityAbortContext context)
        {
            string bkName = context.WorkflowInstanceId.ToString();

            KeyValuePair<Guid, List<KeyValuePair<string, Thread>>> set = threadsDictionary.FirstOrDefault(x => x.Key == context.WorkflowInstanceId);
            //Close threads
            if (set.Value != null)
            {
                foreach (var item in set.Value)
                {
                    try
                    {
                        item.Value.Abort();
                    }
                    catch
                    {
                    }
                }

                List<KeyValuePair<string, Thread>> removedThreadList;

                threadsDictionary.TryRemove(context.WorkflowInstanceId, out removedThreadList);
            }
            ralvidorBookmarks.TakeWhile(x => x.Name.Contains(bkName));

            base.Abort(context);
        }

        /// <summary>
        /// Builds a message from the calling member's name, supplied by CallerMemberName, and
        /// ex.ToString(), then tracks it under the title "Error". For example, a call from Execute
        /// gives "An error has occurred in method 'Execute' -&gt; '…'". When StopOnError is "Yes"
        /// it throws a new Exception carrying only that text; otherwise it returns and the caller
        /// carries on.
        /// </summary>
        public void ThrowException(NativeActivityContext context, Exception ex, [CallerMemberName] string memberName = "")
        {
            StringBuilder excepList = new StringBuilder();

            excepList.AppendLine(string.Format("An error has occurred in method '{0}' -> '{1}'", memberName, ex));

            TrackData("Error", excepList.ToString(), context);

            if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                throw new Exception(excepList.ToString());
            }
        }
    }
}
