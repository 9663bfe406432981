/*
 * Applies an IPMI power restore policy chosen from the PowerRestoreOption enum and reports success
 * as a boolean. The choice is stored as the enum member's name in a plain string property edited
 * through PowerRestoreOptionEditor. Execute parses that name back into the enum before making one
 * SetPowerRestorePolicy call on a client built around the connection scope. Status is set to true
 * only when the reply's CompletionCode is 0; failures follow the shared pattern of TrackData plus
 * a rethrow only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PowerRestoreOptionEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Set Power Restore Policy")]
    [CustomDescription("Sets Power Restore Policy for a device")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [ShowInToolbox(true)]
    [Designer(typeof (CreateContactDesigner))]
    public sealed class SetPowerRestorePolicy : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts empty, but the constructor overwrites it with the name of AlwaysPowerUp, so a new
        /// activity holds a name that Enum.Parse accepts.
        /// </summary>
        private string _powerRestoreOption = "";
        public SetPowerRestorePolicy()
        {
            PowerRestoreOptionPolicy = PowerRestoreOption.AlwaysPowerUp.ToString();
        }

   #region IPMIProperties

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of IPMI power restore policy action")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

      /// <summary>
      /// A plain string rather than an InArgument, so the policy is fixed at design time and cannot
      /// be bound to a workflow variable or expression.
      /// </summary>
      [RequiredArgument]
      [Browsable(true)]
      [Description("Choose the IPMI power restore option")]
      [Category("Parameters")]
      [DisplayName("Power Restore Option Policy")]
      [Editor(typeof(PowerRestoreOptionEditor), typeof(PropertyValueEditor))]
      public string PowerRestoreOptionPolicy
      {
         get { return _powerRestoreOption; }
         set 
         { 
            _powerRestoreOption = value;
            // The name passed must match this property's name exactly for the notification to
            // refer to it.
            OnPropertyChanged("PowerRestoreOptionPolicy");
         }
      }
 #endregion

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IPMI Host connection. The Output from Connect to IPMI activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<object> IPMIConnection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connection = IPMIConnection.Get(context);
                    var iPmiWmiClient= new IpmiWmiClient((ManagementScope)connection);
                    // Enum.Parse is case-sensitive here, so "alwayspowerup" or an empty string
                    // throws ArgumentException before the client is called, and the catch block
                    // reports it like any other failure.
                    var powerOption = (PowerRestoreOption) Enum.Parse(typeof (PowerRestoreOption), PowerRestoreOptionPolicy);
                    var answer = iPmiWmiClient.SetPowerRestorePolicy(powerOption);

                    // A nonzero completion code throws nothing and skips this assignment, so
                    // Status is not written in that run; true is reported only for code 0.
                    if (answer.CompletionCode == 0)
                        Status.Set(context, true);
                    
                }
                catch (Exception err)
                {
                    var errorMsg = "An error has occurred. The error is \"" + err.Message + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errorMsg += "\nAdditional error info: \"" + err.InnerException + "\"";
                    }
                    TrackData("", errorMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);
                }
            }
        }
    }
}
