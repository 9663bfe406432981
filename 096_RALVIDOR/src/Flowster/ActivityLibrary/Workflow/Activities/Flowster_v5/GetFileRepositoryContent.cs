/*
 * Reads a file's text from the Flowster repository through a REST session and puts it into a
 * workflow output. Execute checks the path, and GetFileContent fetches the text by its URL-encoded
 * path. The text then passes through two InlineScriptDialog steps that share the _usingVariables
 * set, and the result is set on FileContent. Any failure becomes one tracked message, which is
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using System.Web;

using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;


namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities.Flowster_v5
{
    [DisplayName("Get File Repository Content")]
    [CustomDescriptionAttribute("This activity gets the content of the active version of the file. If variables/global variables/arguments are used in the file, they will be replaced during execution if they are declared in the workflow. Variables that store an encrypted value or global variables of type password will be replaced with the decrypted value.")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [Designer(typeof(GetFileRepositoryContentDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetFileRepositoryContent : RALVIDORActivityBase
    {
        /// <summary>
        /// Written by RemoveUsingPrefix through its out parameter and read straight after by
        /// ReplaceUsingVariablesWithValues, so it carries state between those two calls within one
        /// run.
        /// </summary>
        private HashSet<string> _usingVariables;

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Flowster Connection. The Output from Connect To Flowster RestAPI activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("The path to the file in the following format: 'RootFolder/SubFolder/File'. The file version does not need to be specified in this field, because the active version of the file will be automatically selected.")]
        [DefaultValue(null)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> FilePath { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("File Content")]
        [Description("Returns the content of the file")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> FileContent { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and the other switches are strings compared with "Yes"; any other value
            // skips the whole body and leaves FileContent unset.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null, empty or whitespace path fails here before any request is sent; the
                    // exception goes to the catch below like any other error.
                    if(String.IsNullOrWhiteSpace(this.FilePath.Get(context)))
                    {
                        throw new Exception("Please specify a valid script path");
                    }

                    string fileContent = GetFileContent(context);

                    fileContent = InlineScriptDialog.RemoveUsingPrefix(fileContent, out _usingVariables, false);

                    // Must follow RemoveUsingPrefix, since it needs both the stripped text and the
                    // variable set that call produced.
                    fileContent = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, fileContent, _usingVariables, true);

                    this.FileContent.Set(context, fileContent);

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("File content set to ", fileContent, context);
                    }
                }
                catch (Exception ex)
                {
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Only the first inner exception's full ToString, with its stack trace, is
                    // appended; deeper nesting shows only as far as that text includes it.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // When StopOnError is not Yes the error is only tracked, FileContent stays
                    // unset and the workflow goes on.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        private string GetFileContent(NativeActivityContext context)
        {
            string filePath = this.FilePath.Get(context);

            // The connection must be a FlowsterRestAPISession or the cast throws. UrlEncode also
            // encodes the slashes, so "Root/Sub/File" is sent as the single segment
            // "Root%2fSub%2fFile". Reading Result blocks until the call finishes, and a failure
            // then surfaces as an AggregateException caught in Execute.
            string fileContent = ((FlowsterRestAPISession)Connection.Get(context)).Invoke<string>("api/Scripts/GetFileRepositoryContentByFilePath/" + HttpUtility.UrlEncode(filePath), FlowsterRestAPISession.MethodEnum.GET, null, 1).Result;

            return fileContent;
        }
    }
}
