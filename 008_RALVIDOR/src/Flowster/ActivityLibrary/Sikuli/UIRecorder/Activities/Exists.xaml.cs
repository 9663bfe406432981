/*
 * Checks whether an image pattern is present on the screen, optionally waiting up to a timeout,
 * and outputs the result as a bool. The pattern comes from the PNG path in FilePath or, when that
 * is blank, from the base64 image in SelectedPattern. That image is saved to a uniquely named
 * temporary PNG, and the finally block deletes it. Depending on the process's base directory, the
 * check runs directly on the session or goes through the session's Invoke call. Failures are
 * tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using SikuliSharp;
using System.Xml.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Drawing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Exists")]
    [CustomDescriptionAttribute("Checks if the pattern exists on the screen")]
    [ActivityTreePath("Flowster Solutions/Sikuli/UIRecorder")]
    [ShowInToolbox(true)]
    [Designer(typeof(ExistsDesigner))]
    public sealed class Exists : RALVIDORActivityBase
    {
        #region Constructors
        public Exists()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Typed as object because Execute casts it to ISikuliSession in one branch and to
        /// SikuliSession in the other. A direct cast to the wrong type throws into the error
        /// handler.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description(@"UIRecorder Connection. The Output from Connect To UIRecorder activity should be used as Input for this parameter. This parameter is needed only when running from outside of the Designer")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// When non-blank, this takes precedence, and no temporary file is written or deleted.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pattern File")]
        [Description(@"Enter the full path to the pattern file of type PNG. This parameter takes preceedence over 'Selected Pattern' parameter")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Only its Image is used. Unlike Click, any offset it carries plays no part here.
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
        /// Nullable so that "unset" can differ from 0. The local call treats unset as 0f, while the
        /// invoked call then receives no Timeout entry at all.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description(@"Specify the number of seconds to wait for the operation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<uint?> Timeout { get; set; }

        /// <summary>
        /// Output from the activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description(@"Outputs the result")]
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
            // Any other Enabled value skips the check, so Output is not set.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // Rejects the run when there is neither a path nor a non-null selected Image.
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

                            // Repeats until the GUID-based name does not collide with an existing
                            // file.
                            do
                            {
                                patternPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"FlowsterSolutions\Temporary Patterns", "Pattern_" + Guid.NewGuid().ToString() + ".PNG");
                            } while (File.Exists(patternPath));
                            {

                                // Invalid base64 throws here, and the failure reaches the outer
                                // error handler after the finally block runs.
                                Byte[] bitmapData = Convert.FromBase64String(SelectedPattern.Image);
                                File.WriteAllBytes(patternPath, bitmapData);
                            }
                        }


                        // Outside a base directory containing Flowster Studio\Execution Agent, the
                        // check runs in this process. Inside it, the check is delegated through
                        // Invoke.
                        if (!AppDomain.CurrentDomain.BaseDirectory.Contains(@"Flowster Studio\Execution Agent"))
                        {
                            FileInfo pattern = new FileInfo(patternPath);

                            // The extension is lowercased before comparing, so .PNG and .png are
                            // both accepted.
                            if (!pattern.Exists || pattern.Extension.ToLower() != ".png")
                            {
                                throw new Exception("Please specify a valid PNG pattern file");
                            }
                            var session = (ISikuliSession)Session.Get(context);

                            // 0.9f is the similarity a screen match must reach.
                            var patternFile = Patterns.FromFile(pattern.FullName, 0.9f);

                            var ret = false;

                            // Example: Timeout 5 calls Exists(pattern, 5). An unset Timeout calls
                            // Exists(pattern, 0f).
                            if (Timeout.Get(context).HasValue)
                            {
                                ret = session.Exists(patternFile, Timeout.Get(context).Value);
                            }
                            else
                            {
                                ret = session.Exists(patternFile, 0f);
                            }

                            // The result is tracked as text only when TrackOutputs is Yes.
                            Output.Set(context, ret);
                            if (TrackOutputs == YesNo.Yes.ToString()) TrackData("Output", ret.ToString(), context);
                        }
                        else
                        {
                            // The invoked call always receives PatternPath, and receives Timeout
                            // only when it is set, for example "5". The output text is discarded.
                            var session = Session.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Classes.SikuliSession;
                            Dictionary<string, string> inArgs = new Dictionary<string, string>();
                            inArgs.Add("PatternPath", patternPath);
                            if (Timeout.Get(context).HasValue)
                            {
                                inArgs.Add("Timeout", Timeout.Get(context).Value.ToString());
                            }
                            string output;
                            var result = session.Invoke("UIRecorder", "Exists", inArgs, out output);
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
                        // Removes only the temporary PNG made from SelectedPattern. It runs
                        // whether the check succeeded or threw.
                        if (string.IsNullOrWhiteSpace(FilePath.Get(context)))
                        {
                            File.Delete(patternPath);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // The plain message is tracked first, then a fuller message that includes the
                    // inner exception text when present.
                    TrackData("", "Error: " + ex.Message, context);
                    var exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exceptionMessage, context);

                    // Without StopOnError set to Yes, the error is only tracked and execution
                    // continues.
                    if (StopOnError == YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }


        #endregion
    }
}
