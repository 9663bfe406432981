/*
 * Sample workflow activity that reads two path arguments and two combo parameters, then joins them
 * into one formatted string on Output. When TrackOutputs is "Yes", it also logs one TrackData
 * entry per parameter, choosing a "nothing chosen" message when the value is null or whitespace.
 * ComboParameter is a plain design-time string, while the other three are InArguments evaluated
 * against the context each time Get is called. Errors follow the shared pattern: they are logged
 * and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CustomActivity.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.Demo.Activities
{
    [ActivityTreeIcon("CustomALCommon.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Demo Activity"),
     CustomDescription("This activity will show you how to use the parameter editors"),
     ActivityTreePath("Demo/DemoActivity"),
     Designer(typeof(DemoActivityDesigner)), ShowInToolbox(true)]

    public sealed class DemoActivity : CustomActivityBase
    {
        public DemoActivity()
        {
            // The string literal converts implicitly to an InArgument<string> holding that
            // constant.
            ComboWithTextParameter = "Demo Text";
            // Matches the "False" member name offered by the True/False editor.
            ComboParameter = "False";
        }

        #region Parameters

        [Category("Parameters"),
         DisplayName("File Path"),
         Description("Please choose a file"),
         Browsable(true), ShowDropDown(true), Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        [Category("Parameters"),
        DisplayName("Folder Path"),
        Description("Please choose a folder"),
        Browsable(true), ShowDropDown(true), Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FolderPath { get; set; }

        [Category("Parameters"),
        DisplayName("Combo Parameter"),
        Description("Please choose True or False"),
        Browsable(true), ShowDropDown(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string ComboParameter { get; set; }

        [Category("Parameters"),
        DisplayName("Combo With Text Parameter"),
        Description("Please choose True, False or write any text"),
        Browsable(true), ShowDropDown(true), Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> ComboWithTextParameter { get; set; }
        #endregion

        #region Output

        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs the string result"),
         ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // For example, FilePath "a.txt", an empty FolderPath and the defaults give
                    // "File: a.txt ,Folder:  ,ComboParameter: False ,ComboWithTextParameter: Demo
                    // Text".
                    Output.Set(context, string.Format("File: {0} ,Folder: {1} ,ComboParameter: {2} ,ComboWithTextParameter: {3}",
                          FilePath.Get(context),
                          FolderPath.Get(context),
                          ComboParameter,
                          ComboWithTextParameter.Get(context)
                        ));

                    // Tracking runs only after Output is set; each Get here evaluates the argument
                    // again rather than reusing the earlier values.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A null or whitespace-only path counts as not chosen.
                        if (string.IsNullOrWhiteSpace(FilePath.Get(context)))
                            TrackData("FilePath Output", "You didn't choose a file", context);
                        else
                            TrackData("FilePath Output", "The selected file is " + FilePath.Get(context), context);

                        if (string.IsNullOrWhiteSpace(FolderPath.Get(context)))
                            TrackData("FolderPath Output", "You didn't choose a folder", context);
                        else
                            TrackData("FolderPath Output", "The selected folder is " + FolderPath.Get(context), context);

                        // ComboParameter is read directly because it is a property value, not an
                        // argument.
                        if (string.IsNullOrWhiteSpace(ComboParameter))
                            TrackData("ComboParameter Output", "You didn't choose anything", context);
                        else
                            TrackData("ComboParameter Output", "You chose " + ComboParameter, context);

                        // A whitespace-only text entry is reported as empty, not echoed back.
                        if (string.IsNullOrWhiteSpace(ComboWithTextParameter.Get(context)))
                            TrackData("ComboWithTextParameter Output", "ComboWithTextParameter is empty", context);
                        else
                            TrackData("ComboWithTextParameter Output", "You chose " + ComboWithTextParameter.Get(context), context);
                    }
                }
                catch (Exception ex)
                {
                    // The same error text goes to TrackData and, when rethrown, becomes the
                    // message of a new plain Exception.
                    string traceMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        traceMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + traceMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(traceMessage);
                    }
                }
            }
        }
    }
}
