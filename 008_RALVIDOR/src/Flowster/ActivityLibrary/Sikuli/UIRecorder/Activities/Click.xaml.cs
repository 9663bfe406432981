/*
 * Clicks an image pattern on the screen and reports whether the click succeeded. The pattern comes
 * from the PNG path in FilePath or, when that is blank, from the base64 image in SelectedPattern.
 * That image is written to a uniquely named temporary PNG, and the finally block deletes it again.
 * Depending on the process's base directory, the click either runs directly on the session object
 * or is sent as string arguments through the session's Invoke call. Errors are recorded with
 * TrackData and are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using SikuliSharp;
using System.Xml.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Designers;
using System.Xml.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Security.Policy;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Drawing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Click")]
    [CustomDescriptionAttribute("Tries to click on the pattern if it exists on the screen")]
    [ActivityTreePath("Flowster Solutions/Sikuli/UIRecorder")]
    [ShowInToolbox(true)]
    [Designer(typeof(ClickDesigner))]
    public sealed class Click : RALVIDORActivityBase
    {
        #region Constructors
        public Click()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Typed as object because Execute casts it to ISikuliSession in one branch and to
        /// SikuliSession in the other. A direct cast to the wrong type throws, and the outer error
        /// handler deals with it.
        /// </summary>
        [Category("Parameters")]

        [DisplayName("Connection")]
        [Description(@"UIRecorder Connection. The Output from Connect To UIRecorder activity should be used as Input for this parameter. This parameter is needed only when running from outside of the Designer")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// When non-blank, this wins outright: SelectedPattern, including its OffsetPoint, is
        /// ignored, and no temporary file is created or deleted.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern File")]
        [Description(@"Enter the full path to the pattern file of type PNG that will be searched on the screen and if found it will be clicked. This parameter takes precedence over 'Selected Pattern' parameter")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Its Image is read as base64 PNG data. Its OffsetPoint supplies the click offset only
        /// when neither OffsetX nor OffsetY is given.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Pattern")]
        [Description(@"Please select a pattern from the screen")]
        [Browsable(true)]
        [Editor(typeof(CustomSnippingToolEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public SnippingPattern SelectedPattern { get; set; }

        /// <summary>
        /// Used only together with OffsetY. If just one of the two is set, the click is made with
        /// no offset at all.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Offset X")]
        [Description(@"Specify the pointer's offset value on the X axis")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> OffsetX { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Offset Y")]
        [Description(@"Specify the pointer's offset value on the Y axis")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> OffsetY { get; set; }

        /// <summary>
        /// Output from the activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description(@"Outputs whether the operation succeeded, or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Runs when the custom activity executes.
        /// </summary>
        /// <param name="context">Activity context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any other Enabled value skips the activity entirely, and Output is not set by this
            // run.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // Copied into locals so that the selected pattern's OffsetPoint can replace
                    // them below without changing the arguments.
                    int? offsetX = OffsetX.Get(context);
                    int? offsetY = OffsetY.Get(context);
                    // Fails early when there is neither a path nor a selected image. Only a null
                    // Image is rejected here.
                    if (string.IsNullOrWhiteSpace(FilePath.Get(context)) && (SelectedPattern == null || SelectedPattern.Image == null))
                    {
                        throw new Exception("Please specify a valid PNG pattern file or select it from the screen");
                    }
                    var patternPath = FilePath.Get(context);
                    try
                    {

                        if (string.IsNullOrWhiteSpace(FilePath.Get(context)))
                        {
                            if (!System.IO.Directory.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns")))
                            {
                                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns"));
                            }

                            // Keeps drawing GUID-based names until one is not already taken, so an
                            // existing file is never overwritten.
                            do
                            {
                                patternPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns", "Pattern_" + Guid.NewGuid().ToString() + ".PNG");
                            } while (File.Exists(patternPath));
                            {

                                // Malformed base64 throws here. That ends in the outer error
                                // handler, after the finally block has tried to delete the path.
                                Byte[] bitmapData = Convert.FromBase64String(SelectedPattern.Image);
                                File.WriteAllBytes(patternPath, bitmapData);
                                // Example: OffsetPoint (12.7, 5.2) with both offset arguments
                                // unset gives offsetX 12 and offsetY 5, because the (int) cast
                                // drops the fraction. If either offset argument is set,
                                // OffsetPoint is not used.
                                if (SelectedPattern.OffsetPoint.HasValue)
                                {
                                    if (!OffsetX.Get(context).HasValue)
                                    {
                                        if (!OffsetY.Get(context).HasValue)
                                        {
                                            offsetX = (int)SelectedPattern.OffsetPoint.Value.X;
                                            offsetY = (int)SelectedPattern.OffsetPoint.Value.Y;
                                        }
                                    }
                                }
                            }
                        }
                        // Outside a base directory containing Flowster Studio\Execution Agent, the
                        // click runs in this process. Inside it, the request is passed to the
                        // session's Invoke instead.
                        if (!AppDomain.CurrentDomain.BaseDirectory.Contains(@"Flowster Studio\Execution Agent"))
                        {
                            FileInfo pattern = new FileInfo(patternPath);

                            // The extension check lowercases first, so shot.PNG passes but
                            // shot.jpg throws. This check applies to both user paths and temporary
                            // files.
                            if (!pattern.Exists || pattern.Extension.ToLower() != ".png")
                            {
                                throw new Exception("Please specify a valid PNG pattern file");
                            }
                            var session = (ISikuliSession)Session.Get(context);

                            // 0.9f is given as the similarity a screen match must reach.
                            var patternFile = Patterns.FromFile(pattern.FullName, 0.9f);

                            var ret = false;

                            // Both offsets must be present for the offset overload to be used.
                            // Otherwise the plain Click is used.
                            if (offsetX.HasValue && offsetY.HasValue)
                            {
                                ret = session.Click(patternFile, new SikuliSharp.Point(offsetX.Value, offsetY.Value));
                            }
                            else
                            {
                                ret = session.Click(patternFile);
                            }

                            // The result is recorded as text, for example "True", only when
                            // TrackOutputs is Yes.
                            Output.Set(context, ret);
                            if (TrackOutputs == YesNo.Yes.ToString()) TrackData("Output", ret.ToString(), context);
                        }
                        else
                        {
                            // The invoked call always receives PatternPath, and receives X and Y
                            // only when both offsets are known. Only the bool result is used; the
                            // text in output is ignored.
                            var session = Session.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Classes.SikuliSession;
                            Dictionary<string, string> inArgs = new Dictionary<string, string>();
                            inArgs.Add("PatternPath", patternPath);
                            if (offsetX.HasValue && offsetY.HasValue)
                            {
                                inArgs.Add("X", offsetX.Value.ToString());
                                inArgs.Add("Y", offsetY.Value.ToString());
                            }
                            string output;
                            var result = session.Invoke("UIRecorder", "Click", inArgs, out output);
                            Output.Set(context, result);
                            if (TrackOutputs == YesNo.Yes.ToString()) TrackData("Output", result.ToString(), context);
                        }
                    }
                    catch (Exception sessExc)
                    {
                        throw sessExc;
                    }
                    finally
                    {
                        // Runs after either branch, on success or failure. It deletes only the
                        // temporary file made from SelectedPattern and leaves a user-supplied
                        // FilePath in place.
                        if (string.IsNullOrWhiteSpace(FilePath.Get(context)))
                        {
                            File.Delete(patternPath);
                        }

                    }
                }

                catch (Exception ex)
                {
                    // Two entries are tracked: the bare message, then a fuller one that adds the
                    // inner exception text when there is one.
                    TrackData("", "Error: " + ex.Message, context);
                    var exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exceptionMessage, context);

                    // When StopOnError is not Yes, the failure is swallowed and the workflow
                    // continues with Output unset by this run.
                    if (StopOnError == YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
        #endregion
    }
}
