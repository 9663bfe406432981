using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace RALVIDOR.Flowster.ActivityLibrary.UIRecorder.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Type Text")]
    [CustomDescriptionAttribute("Sends the characters to the application")]
    [ActivityTreePathAttribute(@"Flowster Solutions/UIRecorder")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.UIRecorder.Designers.ClickDesigner))]

    public sealed class InputText : RALVIDORActivityBase
    {
        public InputText()
        {
            Delay = 2;
            SendKeyCombination = TrueFalseEditor.TrueFalse.True.ToString();
        }

        [DefaultValue(@"")]
        [System.Activities.RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Send Key Combination")]
        [Description("Specify if the activity will send a special key combination. E.g. '^(v)' for Ctrl-V(paste)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string SendKeyCombination { get; set; }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("UIRecorder Connection. The Output from Connect To UIRecorder activity should be used as Input for this parameter. This parameter is needed only when running from outside of the Designer")]
        [DefaultValue(@"")]
        [System.Activities.RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("Text")]
        [Description(@"Specify the text to be typed in the application. Note: Double-escape special characters (e.g. '\\n' should be '\\\\n' or @'\\n')")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Text { get; set; }

        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("Delay")]
        [Description(@"Specify the delay before text typing (seconds)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Delay { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs whether the operation succeeded, or not")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #region "Executer"
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled, it does nothing and Output is not set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The install path decides the mode. Outside the execution agent's directory,
                    // keystrokes go to whatever window has focus. Inside it, the request goes to
                    // the session. The match is case-sensitive.
                    if (!AppDomain.CurrentDomain.BaseDirectory.Contains(@"Flowster Studio\Execution Agent"))
                    {
                        // Delay is in seconds, so the default of 2 waits 2000 ms. A negative Delay
                        // makes Thread.Sleep throw, as does one above 2,147,483, where the
                        // millisecond product overflows int.
                        Thread.Sleep(Delay.Get(context) * 1000);
                        var sendValue = Text.Get(context);

                        // With the default "True", each character goes through SendKeys as its own
                        // string, 150 ms apart. Ten characters add 1.5 s after the delay.
                        if (SendKeyCombination == TrueFalseEditor.TrueFalse.True.ToString())
                        {
                            // A null Text throws here and is handled by the catch block.
                            foreach (var c in sendValue)
                            {
                                SendKeys.SendWait(new string(c, 1));
                                Thread.Sleep(150);
                            }
                        }
                        else
                        {
                            // The whole text is parsed as one SendKeys sequence, so codes like
                            // "^(v)" or "{ENTER}" act as keys here.
                            SendKeys.SendWait(sendValue);
                        }
                    }
                    else
                    {
                        // A Session value that is not a SikuliSession becomes null, and the Invoke
                        // call then throws into the catch block.
                        var session = Session.Get(context) as SikuliSession;

                        var args = new Dictionary<string, string>();
                        args.Add("Delay", Delay.Get(context).ToString());
                        args.Add("Text", Text.Get(context));
                        args.Add("SendKeyCombination", SendKeyCombination);

                        string result;
                        bool wordCount = session.Invoke("InteractiveUIRecorder", "InputText", args, out result);

                        TrackData("", result, context);
                        Output.Set(context, wordCount);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", wordCount.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    TrackData("", "Error: " + ex.Message, context);
                    string additionalErrorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is added with its full ToString text, stack trace
                    // included.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        additionalErrorInfo = additionalErrorInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", additionalErrorInfo, context);
                    // Unless StopOnError is Yes, the error is only tracked and the workflow goes
                    // on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(additionalErrorInfo);
                }
            }
        }
        #endregion //- "Executer"
    }
}
