/*
 * Runs an external PowerShell script file as a workflow activity and returns its output objects
 * and their count. CacheMetadata scans the script's param block, when the FilePath expression text
 * names an existing file, and adds any new parameter names to parametersCollection. Execute parses
 * the same block again at run time, reads every argument from the context, creates a bookmark and
 * hands runPsScript to BookmarkThread. runPsScript runs the script either inside an
 * Isolated<WorkOld> or directly through PowershellHelperOld. It then either sets the outputs and
 * resumes the bookmark or throws the script errors into it.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Powershell.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreePath("Flowster Solutions/Powershell")]
    [DisplayName("PS Script External")]
    [CustomDescription("Runs an external powershell script")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.psscript.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PSscriptExternalDesigner))]

    public sealed class PSscriptExternal : RALVIDORActivityBase
    {
        #region Arguments
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }
        [Category("Read-Only Output")]
        [DisplayName("Output Rows")]
        [Description("Outputs the number of 'PSObject' type objects returned by the execution of the script")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Script file")]
        [Description("Enter a Powershell script file")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }
        [Category("Parameters")]
        [DisplayName("Parameters collection")]
        [Description("Specify the parameters that you want to send with the request ")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(NamedObjectValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameObjectValuePair> parametersCollection { get; set; }
        [Category("Parameters")]
        [DisplayName("Run isolated")]
        [Description("Specify whether to execute the script on a new isolated application domain. This parameter should be set to 'True' when the script contains import modules")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> RunIsolated { get; set; }
        [Category("Parameters")]
        [DisplayName("Confirm")]
        [Description("Choose 'False' to send the '-Confirm:$false' parameter with the request, otherwise 'Ignore'")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(ConfirmEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> Confirm { get; set; }
        #endregion


        #region Constructor

        public PSscriptExternal()
        {
            // Execute ends with a bookmark still open, which a background thread later resumes, so
            // the activity must be allowed to go idle.
            _CanInduceIdle = true;

            parametersCollection = new ObservableCollection<NameObjectValuePair> { };
            // Both defaults are stored as enum names, and Execute compares against the same
            // ToString() text.
            RunIsolated = TrueFalseEditor.TrueFalse.True.ToString();
            Confirm = ConfirmEditor.Confirm.Ignore.ToString();
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {

            // Only a FilePath expression whose text is itself an existing file path is scanned,
            // such as a literal path. An expression built from variables fails File.Exists and
            // leaves the collection unchanged.
            if (FilePath != null && FilePath.Expression != null && File.Exists(FilePath.Expression.ToString()))
            {
                // Takes the first "param" or "Param" followed by "(" and lazily extends it to the
                // first whitespace followed by ")". For "param(\n [string]$Name = 'x'\n)" the
                // match ends at "\n)".
                var paramText = Regex.Match(File.ReadAllText(FilePath.Expression.ToString()), @"((param)|(Param))([\s]+)?\((.|\n)*?(\s\))").Value;
                // Each hit is a "]" followed by a "$name" and an optional "=". For example,
                // "[string]$Name =" yields "]$Name =". Only parameters preceded by a "]" are
                // found.
                var matchList = Regex.Matches(paramText, @"\](\s+)?\$(\w+)(\s+)?[\=]?");

                List<NameObjectValuePair> collAdd = new List<NameObjectValuePair> ();

                foreach (var item in matchList)
                {
                    // Strips the punctuation, so "]$Name =" becomes "Name".
                    var itemName = item.ToString().Replace("$", "").Replace("=", "").Replace("]", "").Trim();

                    // Names already present keep their entered values and are not added twice.
                    // Names no longer in the script are not removed.
                    if (!parametersCollection.Any(x => x.Name == itemName)) { collAdd.Add(new NameObjectValuePair { Name = itemName }); }
                }

                if (collAdd.Any())
                {
                    // parametersCollection is observable and edited in the designer, so additions
                    // run on the application dispatcher. Invoke waits until they finish.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        collAdd.ForEach(x => { parametersCollection.Add(x); });
                    }));
                }
            }

            ValuesAreNeeded = true;

            base.CacheMetadata(metadata);
        }
        #endregion


        #region Runtime Methods

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not "Yes" nothing runs and no outputs are set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(FilePath.Get(context))) { throw new Exception("Please specify a valid PS Script File Path"); }

                    var paramText = Regex.Match(File.ReadAllText(FilePath.Get(context)), @"((param)|(Param))([\s]+)?\((.|\n)*?(\s\))").Value;
                    var matchList = Regex.Matches(paramText, @"\](\s+)?\$(\w+)(\s+)?[\=]?");

                    // Holds only the parameter names, in the order they appear in the script. The
                    // runner receives them alongside the valued pairs in scriptParams.
                    var list = new List<NameObjectValuePair> { };

                    foreach (var item in matchList)
                    {
                        var itemName = item.ToString().Replace("$", "").Replace("=", "").Replace("]", "").Trim();
                        list.Add(new NameObjectValuePair { Name = itemName });
                    }

                    var scriptParams = OverwriteObjectAttribute(context, parametersCollection);

                    // The bookmark exists before the thread starts, so runPsScript can resume or
                    // fault it by its ID.
                    var bookmarkId = CreateBookmark(context);
                    // All argument values are read here because the NativeActivityContext is only
                    // valid during Execute, not on the background thread.
                    var filePath = FilePath.Get(context);

                    var runIsolated = this.RunIsolated.Get(context) == TrueFalseEditor.TrueFalse.True.ToString();
                    // sendConfirm is true only when Confirm is "False". "Ignore" or any other text
                    // gives false.
                    var sendConfirm = this.Confirm.Get(context) == ConfirmEditor.Confirm.False.ToString() ? true : false;

                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => runPsScript(runIsolated, filePath, list, scriptParams, sendConfirm, bookmarkId));
                }
                catch (Exception ex)
                {
                    // Clears a bookmark that may have been created before the failure, so the
                    // workflow does not wait on it.
                    context.RemoveAllBookmarks();

                    TrackData("", "Error: " + ex.Message, context);

                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        Error = Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", Error, context);

                    // Otherwise the error is only tracked and the activity completes without
                    // setting its outputs.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(Error);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the bookmark thread and reports its result only through the bookmark calls,
        /// never through the workflow context.
        /// </summary>
        private void runPsScript(bool runIsolated, string filePath, List<NameObjectValuePair> list, List<NameObjectValuePair> scriptParams, bool sendConfirm, string bookmarkId)
        {
            try
            {
                PsResultOld psResult;

                if (runIsolated)
                {
                    using (var isolated = new Isolated<WorkOld>())
                    {
                        psResult = isolated.Value.RunExternalPowerShellOld(filePath, list, scriptParams, sendConfirm);
                    }
                }
                else
                {
                    psResult = PowershellHelperOld.RunExternalPowerShellOld(filePath, list, scriptParams, sendConfirm);
                }

                // Any error fails the whole run, even when Response also holds objects. For
                // example, two errors are joined into one message on two lines.
                if (psResult.Errors.Any())
                {
                    BookmarkThrowException(bookmarkId, new Exception(string.Join(Environment.NewLine, psResult.Errors)));
                }
                else
                {
                    // Both outputs are set before ResumeBookmark, so they are available when the
                    // workflow continues.
                    BookmarkSetValue(bookmarkId, OutputRows, psResult.Response.Count);
                    BookmarkSetValue(bookmarkId, Output, psResult.Response);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Null results are dropped before their string forms are tracked.
                        BookmarkTrackDataForEnumerable(bookmarkId, psResult.Response.Where(o => o != null).Select(x => x.ToString()));
                    }

                    ResumeBookmark(bookmarkId);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the runner or from the bookmark calls are passed into the
                // bookmark rather than escaping the background thread.
                BookmarkThrowException(bookmarkId, ex);
            }
        }

        #endregion
    }
}
