/*
 * Loads the Citrix PowerShell snap-ins into a freshly created local runspace and reports any
 * errors from that load; it takes no arguments and sets no outputs. Execute opens the runspace,
 * runs add-pssnapin citrix* -passthru in one pipeline, records whether the pipeline's error stream
 * had entries, stops and disposes the pipeline, closes and disposes the runspace, and only then
 * throws if errors were recorded. The class is hidden from the toolbox by its attribute.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    using System;
    using System.Activities;
    using System.Activities.Tracking;
    using System.Activities.Presentation.PropertyEditing;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using ActivityLibrary.Citrix.Classes;
    using ActivityLibrary.Citrix.Designers.DesktopVirtualization;
    
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("SetDesktopGroup")]
    [CustomDescription("")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ShowInToolbox(false)]
    [Designer(typeof(SetDesktopGroupDesigner))]
    public sealed class SetDesktopGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        public SetDesktopGroup()
        {
        }

        void TrackData(string title, string data, NativeActivityContext context)
        {

            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }

        /// <summary>
        /// Activity code
        /// </summary>
        /// <param name="context">NativeActivityContext</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Nothing happens unless Enabled equals the name of the Yes member.
            if (Enabled == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    



                    Runspace space;
                    // A new local runspace is created on each execution instead of using a
                    // DesktopVirtualizationConnection, so snap-ins loaded here exist only until it
                    // is closed below.
                    space = RunspaceFactory.CreateRunspace();
                    space.Open();

                    // citrix* is a wildcard, so each registered snap-in whose name starts with
                    // citrix is added; the objects that -passthru writes are discarded by the
                    // Invoke call.
                    string addpssnapin = "add-pssnapin citrix* -passthru;";



                    try
                    {
                        string errors = String.Empty;
                        Pipeline pipeline1 = space.CreatePipeline(addpssnapin);

                        pipeline1.Invoke();

                        // Only the presence of entries is checked; errors then receives the error
                        // reader's ToString text, and any non-empty text triggers the throw below.
                        if (pipeline1.Error.Count > 0)
                        {
                            errors = pipeline1.Error.ToString();
                        }

                        // Cleanup comes before the error check so the pipeline and runspace are
                        // released even when the snap-in load reported errors.
                        pipeline1.Stop();
                        pipeline1.Dispose();

                        space.Close();

                        space.Dispose();


                        // The exception is raised after cleanup and is caught by the handler right
                        // below.
                        if (errors != string.Empty)
                        {
                            throw new Exception(errors);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches the error thrown above as well as failures from creating or
                        // invoking the pipeline, and rethrows them with the prefixed message.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }
                }
                catch (Exception ex)
                {

                    // Builds the reported message, adding inner exception text when the caught
                    // exception has one.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);

                    // Throws only when StopOnError is Yes; otherwise the tracked message is the
                    // only result of the failure.
                    if (StopOnError == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception( errorMessage);
                }
            }
        }

    }
}
