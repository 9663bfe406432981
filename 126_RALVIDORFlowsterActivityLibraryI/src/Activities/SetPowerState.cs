/*
 * Switches a device's power state through the IPMI-over-WMI client, using a state picked from the
 * IpmiPowerState enum, and outputs the client's answer as a ushort. The choice is kept as an enum
 * name in a plain string property edited through PowerOnStateEditor. Execute parses that name,
 * builds a client around the connection cast to ManagementScope, makes one SetPowerState call and
 * stores the converted result. As in the other IPMI activities, nothing runs unless Enabled is
 * "Yes", and errors are tracked and rethrown only when StopOnError is "Yes".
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
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PowerOnStateEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Set Power State")]
    [CustomDescription("Sets Power State for a device")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [ShowInToolbox(true)]
    [Designer(typeof (CreateContactDesigner))]
    public sealed class SetPowerState : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts empty, but the constructor replaces it with the name of IpmiPowerState.On, so a
        /// newly added activity asks for power on.
        /// </summary>
        private string _powerState = "";
        public SetPowerState()
        {
            PowerState = IpmiPowerState.On.ToString();
        }

        #region IPMIProperties

        /// <summary>
        /// Unlike the boolean Status outputs of the other activities, this one carries the client's
        /// numeric answer, so callers must test the number themselves rather than read a flag.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the power state of IPMI device (0 - status ok, otherwise error) ")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<ushort> Status { get; set; }
    
      /// <summary>
      /// Stored at design time as text, so renaming an IpmiPowerState member would make saved
      /// workflows that hold the old name fail at Enum.Parse.
      /// </summary>
      [RequiredArgument]
      [Browsable(true)]
      [Description("Choose the power state of IPMI device")]
      [Category("Parameters")]
      [DisplayName("Power State")]
      [Editor(typeof(PowerOnStateEditor), typeof(PropertyValueEditor))]
      public string PowerState
      {
         get { return _powerState; }
         set 
         { 
            _powerState = value;
            OnPropertyChanged("PowerState");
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
                    // The parse is case-sensitive; an empty or unknown name throws
                    // ArgumentException and lands in the catch block before SetPowerState is
                    // called.
                    var powerState = (IpmiPowerState) Enum.Parse(typeof (IpmiPowerState), PowerState);


                    var answer= iPmiWmiClient.SetPowerState(powerState);
                    // The explicit cast converts the client's answer to the ushort type the output
                    // declares.
                    Status.Set(context, (ushort) answer);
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
