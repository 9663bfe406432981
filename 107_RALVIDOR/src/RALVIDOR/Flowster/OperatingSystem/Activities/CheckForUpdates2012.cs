/*
 * Workflow activity that, when enabled, decrypts the supplied password, impersonates the given
 * domain user, creates a Windows Update session on the target computer (localhost when none is
 * given) and searches for updates that are neither installed nor hidden. Execute creates a
 * bookmark before doing any work and passes CheckForUpdatesThread to BookmarkThread. That method
 * writes the status, count and titles into the outputs through the bookmark and then resumes it.
 * Search results move from the thread to the outputs through static fields, which every instance
 * of the class shares. A setup error sets Output to false, resumes the bookmark, ends
 * impersonation and is tracked, and it is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Security.Principal;
using System.Security.Permissions;
using System.Collections.Generic;
using System.IO;
using WUApiLib;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.Utils;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Check For Updates 2012"), CustomDescription("Checks for Windows Updates 2012+")]
    [ActivityTreePath("Flowster Solutions/Windows Server/2012")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.CheckForUpdatesDesigner))]
    [ShowInToolbox(true)]
    public sealed class CheckForUpdates2012 : RALVIDORActivityBase
    {
        /// <summary>
        /// Impersonation context that impersonationStart creates and impersonationStop ends. It
        /// stays null if impersonationStart fails while splitting the username, before it is
        /// assigned.
        /// </summary>
        Impersonation impers;
        /// <summary>
        /// These are static, so every instance and every run of this activity reads and writes the
        /// same list, count and status. CheckForUpdatesThread fills them and then copies them into
        /// the outputs.
        /// </summary>
        private static List<string> _updatesTitles = new List<string>();
        private static int _outputCount = 0;
        private static bool _status = false;

        public CheckForUpdates2012()
        {
            // Set because Execute returns with an open bookmark while the update search is still
            // pending.
            _CanInduceIdle = true;
            // Stores the name of the Important enum member, as text, as the default for
            // UpdateType.
            UpdateType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.UpdateTypeEditor.UpdateType.Important.ToString(); //-- !IMPORTANT -- used as default value
        }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username with domain (example: \"domain\\\\user\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> username { get; set; }

        [Description("Enter password for connection")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Update Type")]
        [Description("Choose from the drop down list the type of updates you want to search for")]
        [Browsable(true)]
        [Editor(typeof(UpdateTypeEditor), typeof(PropertyValueEditor))]
        [ShowDropDown(true)]
        public string UpdateType { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer name")]
        [Description("Enter computer name or IP, if not specified localhost will be used. E.g. '10.10.10.10'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the result status. If any missing updates were found then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Updates")]
        [Description("Outputs an array of strings containing the names of the updates")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputUpdates { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of updates found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        #region Impersonation

        /// <summary>
        /// Impersonation function. If "" is given as username, the activity will exit with "false"
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        public bool impersonationStart(string username, string password)
        {
            try
            {
                // The part after the first backslash is the user and the part before it is the
                // domain. For example, with "DOM\admin", IndexOf gives 3, so the user is "admin"
                // and the domain is "DOM".
                string _username = username.Substring(username.IndexOf("\\") + 1);
                // With no backslash, IndexOf returns -1 and Substring(0, -1) throws. The catch
                // below turns that into false.
                string _domain = username.Substring(0, username.IndexOf("\\"));

                string _strLogonType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
                string _strLogonProvider = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();

                impers = new Impersonation();
                // The enum name is parsed back to the enum and cast, which yields the numeric
                // logon type and provider that impers.start takes.
                int _iLogonType = (int)Enum.Parse(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonTypeEditor.ADLogonType), _strLogonType);
                int _iLogonProvider = (int)Enum.Parse(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonProviderEditor.ADLogonProvider), _strLogonProvider);

                return impers.start(_username, _domain, password, _iLogonType, _iLogonProvider, impers.accessToken);
            }
            catch
            {
                // Any failure here, including a badly formed username, returns false instead of
                // throwing. Execute reports that as "Invalid credentials".
                return false;
            }
        }

        /// <summary>
        /// Stop impersonation
        /// </summary>
        public bool impersonationStop()
        {
            try
            {
                // Returns false when no impersonation object exists or when stop throws.
                if (impers != null)
                {
                    return impers.stop();
                }
            }
            catch { }
            return false;
        }

        #endregion

        #region Methods

        protected override void Execute(NativeActivityContext context)
        {
            // The activity does nothing at all unless Enabled is "Yes".
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                // The bookmark is created first so that both the worker and the error path below
                // can resume it.
                string bookmarkId = this.CreateBookmark(context);

                string str_username = username.Get(context);
                string str_password = string.Empty;
                // The password is decrypted only when a username is given, so an empty username
                // leaves str_password empty.
                if (!string.IsNullOrWhiteSpace(username.Get(context)))
                {
                    str_password = "";
                    // A null bound value means no PasswordBinding was supplied, so the
                    // designer-set Password is decrypted instead. Both use the same key from
                    // Globals.
                    if (PasswordBinding.Get(context) == null)
                    {
                        str_password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                    }
                    else
                    {
                        str_password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                    }
                }

                if (string.IsNullOrWhiteSpace(username.Get(context)) || string.IsNullOrWhiteSpace(str_password))
                {
                    // Thrown outside the try below, so this error is not tracked and ignores
                    // StopOnError.
                    throw new Exception("Please specify the user credentials");
                }

                string PCName = string.IsNullOrWhiteSpace(ComputerName.Get(context)) ? "localhost" : ComputerName.Get(context);

                // Path of the result file under the common application data folder.
                var tempDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FlowsterUpdateFiles\\CheckUpdatesResult.txt");

                if (PCName != "localhost")
                {
                    // Turns the local path into an administrative share path. For example, with
                    // "C:\ProgramData\FlowsterUpdateFiles\CheckUpdatesResult.txt" and PCName
                    // "srv1", the colon becomes "$" and the result is
                    // "\\srv1\C$\ProgramData\FlowsterUpdateFiles\CheckUpdatesResult.txt".
                    tempDirectory = Path.Combine(@"\\" + PCName, tempDirectory.Replace(':', '$'));
                }

                try
                {
                    // Impersonation starts before the COM object is created, so the update session
                    // is created under the given user.
                    if (!impersonationStart(username.Get(context), str_password))
                    {
                        throw new Exception("Invalid credentials");
                    }

                    // The server argument makes the COM type resolve on PCName. With "localhost",
                    // it resolves on this machine.
                    System.Type updateSessionType =
                      System.Type.GetTypeFromProgID("Microsoft.Update.Session", PCName);

                    UpdateSession uSession =
                       (UpdateSession)
                       Activator.CreateInstance(updateSessionType);

                    // The lambda captures the session and the bookmark id. The outputs are then
                    // set and the bookmark resumed from inside CheckForUpdatesThread, not from
                    // Execute.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => { CheckForUpdatesThread(uSession, bookmarkId); });
                }
                catch (Exception ex)
                {
                    // Output is false on any setup failure, and the bookmark is resumed so the
                    // workflow does not wait for the search.
                    Output.Set(context, false);
                    ResumeBookmark(bookmarkId);
                    impersonationStop();

                    string strTrackMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Adds the inner exception's full text when there is one.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        strTrackMessage = strTrackMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + strTrackMessage, context);
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strTrackMessage);
                    }
                }
            }
        }

        private void CheckForUpdatesThread(UpdateSession uSession, string bookmarkId)
        {
            try
            {
                // The loop flag is set true after the first pass, so the search runs once.
                bool loop = false;
                while (!loop)
                {
                    IUpdateSearcher uSearcher = uSession.CreateUpdateSearcher();
                    // With Online false, the Windows Update Agent searcher does not go online for
                    // this search.
                    uSearcher.Online = false;                    

                    try
                    {
                        ISearchResult uResult =
                           uSearcher.Search($"IsInstalled=0 And IsHidden=0");
                        _outputCount = uResult.Updates.Count;
                        _status = true;

                        // The shared list is cleared only after a search returns, so it never
                        // mixes titles from two searches.
                        _updatesTitles.Clear();
                        foreach (IUpdate u in uResult.Updates)
                        {
                            _updatesTitles.Add(u.Title);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed search is written to the console and not rethrown. The outputs
                        // below then receive whatever the shared fields already hold.
                        Console.WriteLine("Something went wrong: " + ex.Message);
                    }
                    loop = true;
                }

                // Values are set through the bookmark because this method does not have the
                // activity context.
                BookmarkSetValue(bookmarkId, Output, _status);
                BookmarkSetValue(bookmarkId, OutputCount, _outputCount);
                BookmarkSetValue(bookmarkId, OutputUpdates, _updatesTitles);

                // Tracking runs only when TrackOutputs is "Yes". It writes a separator line, the
                // status, the count and then one entry per title.
                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    BookmarkTrackDataWithTitle(bookmarkId, "Output", "***************************************");
                    BookmarkTrackDataWithTitle(bookmarkId, "Status ", _status.ToString() ?? "");
                    BookmarkTrackDataWithTitle(bookmarkId, "Updates Count ", _outputCount.ToString() ?? "");
                    BookmarkTrackData(bookmarkId, "Updates List:");
                    if (_updatesTitles.Count > 0)
                    {
                        for (int i = 0; i < _updatesTitles.Count; i++)
                        {
                            BookmarkTrackData(bookmarkId, _updatesTitles[i]);
                        }
                    }
                }
                // Resumed last, so the workflow continues only after every output has been set.
                ResumeBookmark(bookmarkId);
            }
            catch (Exception ex)
            {
                // Any error in setting outputs, tracking or resuming goes to the bookmark as an
                // exception.
                BookmarkThrowException(bookmarkId, ex);
            }

        }

        #endregion
    }
}
