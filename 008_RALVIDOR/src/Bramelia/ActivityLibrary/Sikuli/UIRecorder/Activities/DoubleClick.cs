/*
 * Defines a workflow activity that looks for an image pattern on the screen and double-clicks it
 * through a Sikuli session. Execute gets the pattern from a PNG path, or, when that path is blank,
 * from a base64 screen snip that it writes to a uniquely named temporary file and deletes in a
 * finally block. It then checks the process base directory to pick one of two routes. In the
 * designer it calls the SikuliSharp session directly; under the execution agent it sends a named
 * command with string parameters through the session's Invoke. Either route writes the boolean
 * result to Output and can also track it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Xml.Linq;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

using SikuliSharp;

namespace RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Activities
{
    /// <summary>
    /// The attributes only place the activity in the toolbox tree and bind its designer. All
    /// behaviour is in Execute, which the workflow runtime calls with the activity context.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Double-Click")]
    [CustomDescriptionAttribute("Tries to double-click on the pattern if it exists on the screen")]
    [ActivityTreePath("Flowster Solutions/Sikuli/UIRecorder")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Designers.DoubleClickDesigner))]
    public sealed class DoubleClick : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Typed as Object so one argument can carry either kind of session. The designer route
        /// casts it to ISikuliSession, and a wrong type throws InvalidCastException, which the
        /// outer catch reports. The agent route converts it with as to the project's own
        /// SikuliSession class.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("UIRecorder Connection. The Output from Connect To UIRecorder activity should be used as Input for this parameter. This parameter is needed only when running from outside of the Designer")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        /// <summary>
        /// Execute checks this with IsNullOrWhiteSpace at four points. Any non-blank value wins
        /// over SelectedPattern, so the snip and its stored offset are ignored and no temporary
        /// file is written or deleted.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern File")]
        [Description("Enter the full path to the pattern file of type PNG that will be searched on the screen and if found it will be double-clicked. This parameter takes preceedence over 'Selected Pattern' parameter")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<String> FilePath { get; set; }

        /// <summary>
        /// Used only when FilePath is blank. Image must be a base64 string holding the PNG bytes,
        /// and the optional OffsetPoint supplies a click offset when neither offset argument is
        /// set.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Selected Pattern")]
        [Description("Please select a pattern from the screen")]
        [Browsable(true)]
        [Editor(typeof(CustomSnippingToolEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public SnippingPattern SelectedPattern { get; set; }

        /// <summary>
        /// An offset is applied only when both OffsetX and OffsetY have values. If only one of them
        /// is set, the call is made without any offset.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Offset X")]
        [Description("Specify the pointer's offset value on the X axis")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> OffsetX { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Offset Y")]
        [Description("Specify the pointer's offset value on the Y axis")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> OffsetY { get; set; }

        /// <summary>
        /// Receives the bool from whichever route ran. If an exception is caught and StopOnError is
        /// not Yes, Execute returns without setting it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs whether the operation succeeded, or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        /// <summary>
        /// Does nothing unless Enabled equals the name of YesNo.Yes. The base-class switches
        /// Enabled, TrackOutputs and StopOnError are strings compared in this way.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            #region Parameters Processing

            if (this.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // Read before the pattern is handled so that a snip's stored offset can
                    // replace them below.
                    int? offsetX = this.OffsetX.Get(context);
                    int? offsetY = this.OffsetY.Get(context);

                    // Validation runs before the inner try, so a missing pattern goes straight to
                    // the outer catch and the finally block never sees it.
                    if (string.IsNullOrWhiteSpace(this.FilePath.Get(context)))
                    {
                        if (this.SelectedPattern == null || this.SelectedPattern.Image == null)
                        {
                            throw new Exception("Please specify a valid PNG pattern file or select it from the screen");
                        }
                    }

                    // Holds the user's path until it is replaced by a temporary name, which
                    // happens only when FilePath is blank.
                    String patternFileName = this.FilePath.Get(context);

                    try
                    {
                        // The snip must become a file because both routes take a pattern path, not
                        // image bytes.
                        if (string.IsNullOrWhiteSpace(this.FilePath.Get(context)))
                        {
                            //create a dedicated folder in ApplicationData for the patterns, if it doesn't exist
                            if (!Directory.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns")))
                            {
                                Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns")); 
                            }

                            // Draws new GUID-based names until one is unused, so an existing file
                            // in the shared folder is never overwritten.
                            do
                            {
                                patternFileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns", "Pattern_" + Guid.NewGuid().ToString() + ".PNG");
                            }
                            while (File.Exists(patternFileName));

                            // Throws FormatException if Image is not valid base64. That happens
                            // inside the inner try, so the finally still runs, and File.Delete
                            // does not throw for a file that was never written.
                            byte[] data = System.Convert.FromBase64String(this.SelectedPattern.Image);
                            File.WriteAllBytes(patternFileName, data);

                            // The stored offset is used only when neither OffsetX nor OffsetY was
                            // supplied; explicit offsets win. If the point's coordinates are
                            // fractional, the cast truncates toward zero, so (12.7, -3.4) gives
                            // offsets 12 and -3.
                            if (this.SelectedPattern.OffsetPoint != null)
                            {
                                if (!this.OffsetX.Get(context).HasValue)
                                {
                                    if (!this.OffsetY.Get(context).HasValue)
                                    {
                                        offsetX = (int)this.SelectedPattern.OffsetPoint.Value.X;
                                        offsetY = (int)this.SelectedPattern.OffsetPoint.Value.Y;
                                    }
                                }
                            }
                        }

                        // Picks the route by looking for the execution agent's folder in the
                        // process base directory. Any other host, such as the designer, takes the
                        // direct SikuliSharp route.
                        if (!AppDomain.CurrentDomain.BaseDirectory.Contains(@"Flowster Studio\Execution Agent"))
                        {
                            #region IDE

                            FileInfo patternFile = new FileInfo(patternFileName);

                            // ToLower makes the extension test case-insensitive, so the generated
                            // .PNG temporary names pass. The agent route below does no such check.
                            if (!patternFile.Exists || patternFile.Extension.ToLower() != ".png")
                            {
                                throw new Exception("Please specify a valid PNG pattern file");
                            }

                            ISikuliSession sikuliSession = (ISikuliSession)this.Session.Get(context);
                            // 0.9 is passed to SikuliSharp as the pattern's similarity, so only
                            // close matches count.
                            IPattern pattern = Patterns.FromFile(patternFile.FullName, 0.9f);
                            bool result = false;
                            // The offset overload is used only when both values are present.
                            if (offsetX.HasValue && offsetY.HasValue)
                            {
                                result = sikuliSession.DoubleClick(pattern, new SikuliSharp.Point(offsetX.Value, offsetY.Value));
                            }
                            else
                            {
                                result = sikuliSession.DoubleClick(pattern);
                            }

                            this.Output.Set(context, result);

                            // The result is tracked as text, for example "True", only when
                            // TrackOutputs is Yes.
                            if (this.TrackOutputs == YesNo.Yes.ToString())
                            {
                                this.TrackData("Output", result.ToString(), context);
                            }

                            #endregion
                        }
                        else
                        {
                            #region Execution Agent

                            // Here the session acts as a command channel: the action name and its
                            // string parameters go through Invoke, and the bool it returns becomes
                            // Output.
                            RALVIDOR.Flowster.ActivityLibrary.Classes.SikuliSession sikuliSession = this.Session.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Classes.SikuliSession;

                            Dictionary<String, String> parameters = new Dictionary<string, string>();
                            // Every parameter is a string. X and Y are added together or not at
                            // all, which matches the offset rule of the designer route.
                            parameters.Add("PatternPath", patternFileName);
                            if (offsetX.HasValue && offsetY.HasValue)
                            {
                                parameters.Add("X", offsetX.Value.ToString());
                                parameters.Add("Y", offsetY.Value.ToString());
                            }

                            string result;
                            bool output = sikuliSession.Invoke("UIRecorder", "DoubleClick", parameters, out result);
                            this.Output.Set(context, output);

                            if (this.TrackOutputs == YesNo.Yes.ToString())
                            {
                                this.TrackData("Output", output.ToString(), context);
                            }

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Sends the exception on to the outer catch; the finally below runs first.
                        throw ex;
                    }
                    finally
                    {
                        // Uses the same blank-FilePath test that created the temporary file, so
                        // only that file is deleted and a user-supplied pattern file is never
                        // removed.
                        if (string.IsNullOrWhiteSpace(this.FilePath.Get(context)))
                        {
                            File.Delete(patternFileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, validation errors included, is tracked twice: once as a short
                    // message and once with the inner exception text appended.
                    this.TrackData(String.Empty, "Error: " + ex.Message, context);

                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData(String.Empty, errorMsg, context);

                    // When StopOnError is Yes, a new exception carrying only the composed message
                    // stops the workflow. Otherwise the error is only tracked and execution
                    // continues.
                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMsg);
                    }
                }
            }

            #endregion
        }
    }
}
