/*
 * Ends an IPA session by deleting the cookie file whose path the add activities pass to their
 * external program, then clearing this activity's Connection value. Nothing is deleted when
 * Connection evaluates to null, and Output is set to true only when the file existed and its
 * deletion succeeded.
 */
using RALVIDOR.Flowster.ActivityLibrary.IPA.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.IPA.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From IPA")]
    [CustomDescriptionAttribute("Disconnects from IPA")]
    [ActivityTreePathAttribute("Flowster Solutions/IPA")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.DisconnectFromIPA))]
    public sealed class DisconnectFromIPA : RALVIDORActivityBase
    {
        public DisconnectFromIPA()
        {
        }

        /// <summary>
        /// Only checked for being non-null; its value is not read beyond that.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Input connection from ConnectToIPA activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        /// <summary>
        /// Set to true only on a successful deletion; otherwise this activity leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true or false if the disconnection operation is succesfully")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Same path as in the add activities, or an empty string if building it throws, in which
        /// case File.Exists finds nothing.
        /// </summary>
        private static string CookieIPA()
        {
            try
            {
                string _pathIPA = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", @"Flowster Studio", "Designer", "IPACookie.cookie" });
                return _pathIPA;
            }
            catch
            {
                return "";
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool _boolTaskRun = false;
                    // A null connection skips both the deletion and the clearing.
                    if (Connection.Get(context) != null)
                    {
                        if (File.Exists(CookieIPA()))
                        {
                            // A failed deletion is swallowed, leaving _boolTaskRun false and
                            // Output unset.
                            try
                            {
                                File.Delete(CookieIPA());
                                _boolTaskRun = true;
                                Output.Set(context, true);
                            }
                            catch
                            {
                            }
                        }
                        // Clears this activity's Connection argument value whether or not a file
                        // was deleted.
                        Connection.Set(context, null);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracks True or False depending on whether the deletion ran.
                        TrackData("Output", _boolTaskRun.ToString() ?? "", context);
                    }
                }
                catch (Exception ex)
                {
                    // The error path matches the add activities: the error is tracked twice and
                    // rethrown only when StopOnError is Yes.
                    TrackData("", "Error: " + ex.Message, context);
                    string _strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            _strError = _strError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }
                    TrackData("", _strError, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(_strError);
                    }
                }
            }
        }
    }
}
