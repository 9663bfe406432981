/*
 * Reads the power state of one VMware host and returns it as a string from a workflow activity.
 * Execute finds the host by ID or, failing that, by IP through the connection's search index. It
 * then reads the host's runtime property and writes the power state name to OutputPowerState,
 * optionally tracking it. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Web.Services.Protocols;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
[DisplayName("Get Host State")]
[CustomDescriptionAttribute("Gets the specified host's state")]
[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
[ShowInToolbox(false)]
[Designer(typeof(GetHostStateDesigner))]
public sealed class GetHostState : RALVIDORActivityBase
{
  public GetHostState()
  {
  }
    
  //required parameters (actual activity)
  [RequiredArgument]
  [DefaultValue("")]
  [Category("Parameters")]
  [DisplayName("Connection")]
  [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
  [Browsable(true)]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
  public InArgument<object> connection { get; set; }

  [DefaultValue("")]
  [Category("Parameters")]
  [DisplayName("HostIP")]
  [Description("Enter the Host IP")]
  [Browsable(true)]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
  public InArgument<string> Location { get; set; }
    
    
  [DefaultValue("")]
  [Category("Parameters")]
  [DisplayName("HostID")]
  [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
  [Browsable(true)]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
  public InArgument<string> LocationID { get; set; }

  //required parameters for output of the activity
  [Category("Read-Only Output")]
  [DisplayName("Output Power State")]
  [Description("Outputs the power state for the specified host")]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
  public OutArgument<string> OutputPowerState { get; set; }
    
    
  /// <summary>
  /// Skipped entirely unless Enabled holds the string form of YesNo.Yes; in that case
  /// OutputPowerState is never set.
  /// </summary>
  protected override void Execute(NativeActivityContext context)
  {
    if (Enabled == YesNoEditor.YesNo.Yes.ToString())
    {
      try
      {
        VMwareSVC.Connect s = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
        ManagedObjectReference root = new ManagedObjectReference();
        root = s.sic.searchIndex;
        ManagedObjectReference h = new ManagedObjectReference();
        // A non-empty HostID takes precedence and is wrapped as a HostSystem reference without
        // checking that such a host exists, so a bad ID fails at the property read below.
        if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
        {
          h.type = "HostSystem";
          h.Value = LocationID.Get(context);
        }
        else
        {
          if (Location.Get(context) == null || Location.Get(context) == String.Empty)
          {
            throw new Exception("The specified location is invalid or it was not found.");
          }
          // The null datacenter argument searches everywhere, and false restricts the search to
          // hosts; an IP that matches no host returns null.
          h = s.service.FindByIp(root, null, Location.Get(context), false);
        }

        // Only the IP lookup can produce null here, because the HostID branch always fills h.
        if (h == null)
        {
          base.TrackData("", "The specified location was not found", context);
          throw new Exception("The specified location is invalid or it was not found.");
        }

        // The runtime property is a HostRuntimeInfo, and ToString on its powerState enum yields
        // the member name, for example "poweredOn", which becomes the output string.
        string ps = ((HostRuntimeInfo)VMwareSVC.getObjectProperty(s, h, "runtime")).powerState.ToString();
        
        OutputPowerState.Set(context, ps);
        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
        {
          // Tracked under the name "Output" rather than the property name, with the same string
          // that was written to OutputPowerState.
          base.TrackData("Output", ps, context);
        }
        RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), s);
      }
      catch (Exception ex)
      { 
        // The inner exception is appended in full only when it exists and renders to non-empty
        // text.
        string more_info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
          {
          more_info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
        }
        base.TrackData("", more_info, context);
        // Without StopOnError set to Yes the failure is only tracked, and OutputPowerState keeps
        // whatever value it already had.
        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
        {
          throw new Exception(more_info);
        } 
      }
    }
  }
}
}
