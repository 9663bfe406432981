/*
 * Reads the Windows account the process runs under and splits its DOMAIN\name form into two
 * workflow outputs: the domain and the user name. Execute does all the work when Enabled is "Yes",
 * and records each output through TrackData when TrackOutputs is "Yes". Any failure becomes a
 * tracked error message, which is rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Security.Principal;
using System.Timers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Get Current User Info")]
    [CustomDescription("Returns the Username (sAMAccountname) and Domain of the currently logged in user.")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [ShowInToolbox(true)]
	[Designer(typeof(Designers.getEnvironmentUserDesigner))]
	public sealed class getEnvironmentUser : RALVIDORActivityBase
    {
        /// <summary>
        /// Static, so a single timer is shared by every instance of this activity.
        /// </summary>
        public static System.Timers.Timer delay = new System.Timers.Timer();

        public getEnvironmentUser() : base()
        {
        }

        /// <summary>
        /// OutputUser
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output"), DisplayName("Output Username"), Description("Outputs the current Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputUser
        {
            get;
            set;
        }

        /// <summary>
        /// OutputDomain
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output"), DisplayName("Output Domain"), Description("Outputs the current user domain")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Has the signature of a Timer.Elapsed handler and only stops the shared delay timer.
        /// </summary>
        public static void DisplayTimeEvent(Object source, ElapsedEventArgs e)
        {
            delay.Stop();
        }

        /// <summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string setting, so it is compared with the enum name "Yes"; any other
            // value makes the activity do nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // For "DOM\svc" the backslash is at index 3, so Substring(0, 3) gives domain
                    // "DOM" and Substring(4) gives user "svc".
                    string tempUser = WindowsIdentity.GetCurrent().Name;

					// If the name has no backslash, IndexOf returns -1 and Substring(0, -1)
					// throws, so control jumps to the catch block before either output is set.
					OutputDomain.Set(context, tempUser.Substring(0, tempUser.IndexOf(@"\")));
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						TrackData("Output Domain", tempUser.Substring(0, tempUser.IndexOf(@"\")), context);
					}
					
					OutputUser.Set(context, tempUser.Substring(tempUser.IndexOf(@"\") + 1));
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						TrackData("Output Username", tempUser.Substring(tempUser.IndexOf(@"\") + 1), context);
					}					
				}
				catch (Exception ex)
                {
                    // The inner exception's full text is appended only when there is one. The
                    // message is always tracked, and it is thrown as a plain Exception only when
                    // StopOnError is "Yes"; otherwise the workflow carries on.
                    String errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage = errMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }

    }
}
