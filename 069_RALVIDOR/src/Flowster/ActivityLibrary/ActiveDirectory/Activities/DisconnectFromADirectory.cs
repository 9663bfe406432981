/*
 * Ends an Active Directory session opened by a connect activity: it resolves the bound connection,
 * disposes its DirectoryEntry, then closes the ADConnection. Errors are tracked and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Disconnects from Active Directory")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Disconnect from Active Directory")]
    [Designer(typeof(DisconnectFromADirectoryDesigner))]    
    public sealed class DisconnectFromADirectory : RALVIDORActivityBase
    {
        public DisconnectFromADirectory()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]         
        public InArgument<object> input { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Unlike the other activities, this goes straight to Dispose and Close instead
                    // of the CloseConnection helper.
                    ADConnection activityADConnection = Helper.CheckPersistanceConnection(input.Get(context));
                    (activityADConnection.getADConnection()).Dispose();

                    // Runs only if Dispose succeeded; an exception there skips Close and goes to
                    // the catch.
                    activityADConnection.Close();
                }                
                catch (Exception e)
                {
                    // No further cleanup is attempted here; the error is only formatted, tracked
                    // and possibly rethrown.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);    
                
                }
            }   
        }  
    }
}
