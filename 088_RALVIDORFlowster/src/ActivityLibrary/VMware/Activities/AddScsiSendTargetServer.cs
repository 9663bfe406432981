/*
 * Adds one iSCSI send target (a storage server address, optional TCP port and parent adapter name)
 * to an iSCSI host bus adapter on a VMware host, as a workflow activity. Execute resolves the host
 * from the connection, preferring a host ID over a host IP, then reads the host's configManager to
 * reach its storage system. It sends a one-element send-target array for the chosen device. It
 * sets Output to true on success, and routes any failure through TrackData, rethrowing only when
 * StopOnError is Yes.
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
[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
[DisplayName("Add Send Target Server")]
[CustomDescriptionAttribute("Adds the new SCSI send target server")]
[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
[ShowInToolbox(false)]
[Designer(typeof(AddScsiSendTargetDesigner))]
public sealed class AddScsiSendTargetServer : RALVIDORActivityBase
{
  /// <summary>
  /// Port starts at 3260 so an unchanged activity sends that port explicitly; clearing it to 0
  /// makes Execute leave the port unspecified.
  /// </summary>
  public AddScsiSendTargetServer()
  {
    this.Port = 3260;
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

  [RequiredArgument]
  [DefaultValue("")]
  [Category("Parameters")]
  [DisplayName("iSCSI Server")]
  [Description("Specify the IP address or hostname of the storage device")]
  [Browsable(true)]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
  public InArgument<string> Address { get; set; }
  
  [RequiredArgument]
  [DefaultValue("")]
  [Category("Parameters")]
  [DisplayName("Parent")]
  [Description("Specify the device name of the host bus adapter from which settings can be inherited")]
  [Browsable(true)]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
  public InArgument<string> Parent { get; set; }

  [RequiredArgument]
  [DefaultValue("")]
  [Category("Parameters")]
  [DisplayName("Device")]
  [Description("Specify the device of the Internet SCSI HBA adapter")]
  [Browsable(true)]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
  public InArgument<string> Device { get; set; }
  
  [DefaultValue("")]
  [Category("Parameters")]
  [DisplayName("Port")]
  [Description("Specify the TCP port of the storage device. If not specified, the standard default of 3260 is used")]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
  [Browsable(true)]
  public InArgument<int> Port { get; set; }
  
  
  //required parameters for output of the activity
  [Category("Read-Only Output")]
  [DisplayName("Output")]
  [Description("Outputs the result status")]
  [ShowDropDown(true)]
  [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
  public OutArgument<bool> Output { get; set; }
    
    
  /// <summary>
  /// Does nothing unless Enabled holds the string form of YesNo.Yes; each step that can fail is
  /// inside the try, so the catch decides whether the workflow stops.
  /// </summary>
  protected override void Execute(NativeActivityContext context)
  {
    if (Enabled == YesNoEditor.YesNo.Yes.ToString())
    {
      try
      {
        // The returned Connect object supplies both the search index and the service proxy used
        // for every call below.
        VMwareSVC.Connect s = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
        ManagedObjectReference root = new ManagedObjectReference();
        ManagedObjectReference h = new ManagedObjectReference();
        root = s.sic.searchIndex;
        // A non-empty HostID wins: the reference is built directly from it without asking the
        // server, so a wrong ID only shows up as a failure in a later call.
        if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
        {
          h.type = "HostSystem";
          h.Value = LocationID.Get(context);
        }
        else
        {
          // With neither HostID nor HostIP there is nothing to search for, so this fails before
          // any server call.
          if (Location.Get(context) == null || Location.Get(context) == String.Empty)
          {
            throw new Exception("The specified location is invalid or it was not found.");
          }
          // The null datacenter argument searches all datacenters, and false asks for a host
          // rather than a virtual machine; a null result means no host has that IP.
          h = s.service.FindByIp(root, null, Location.Get(context), false);
        }

        if (h == null)
        {
          base.TrackData("", "The specified location was not found", context);
          throw new Exception("The specified location is invalid or it was not found.");
        }

        // The host's configManager property carries the reference to its storage system, which is
        // the object AddInternetScsiSendTargets must be called on.
        ManagedObjectReference hss = ((HostConfigManager) VMwareSVC.getObjectProperty(s, h,
          "configManager")).storageSystem;
                
        HostInternetScsiHbaSendTarget target = new HostInternetScsiHbaSendTarget();
        // Address and Parent are copied as given; they are required arguments, so the designer
        // demands them before the workflow runs.
        target.address = Address.Get(context);
        
        target.parent = Parent.Get(context);
        // Optional port means specification of TCP port in association with spec.portSpecified field.
        if (Port.Get(context) != 0)
        {          
          // Any non-zero Port, for example the default 3260, sets portSpecified so the SOAP
          // serializer includes the port; 0 leaves portSpecified false and the port is omitted.
          target.portSpecified = true;
          target.port = Port.Get(context);
        }
        else
        {
          target.portSpecified = false;
        }

        // Device names the iSCSI HBA that receives the new target.
        s.service.AddInternetScsiSendTargets(hss,Device.Get(context) ,
          new HostInternetScsiHbaSendTarget[] {target});
        // Output is set only after the add call returns, so a swallowed error leaves it at its
        // default.
        Output.Set(context, true);
        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
        {
          base.TrackData("", "The set operation succeeded", context);
        }
        // The connection is closed here, once the add has succeeded.
        RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), s);
      }
      catch (Exception ex)
      { 
        // The message combines the outer message with the full inner exception text when one
        // exists, so the tracked entry and any rethrown exception carry the same detail.
        string more_info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
          {
          more_info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
        }
        base.TrackData("", more_info, context);
        // When StopOnError is not Yes the error is only tracked and the workflow continues.
        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
        {
          throw new Exception(more_info);
        } 
      }
    }
  }
}
}
