/*
 * Creates a XenServer virtual machine from the workflow's arguments and returns its record and
 * UUID. Execute opens a session through HelperPersistance and fills a VM record with the CPU,
 * memory and boot settings. It picks a storage repository on the session's host by type and
 * creates a virtual disk there, then the VM itself. Next it attaches the disk, a network interface
 * and an empty CD drive, and optionally starts the VM. Failures are logged through TrackData and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// Workflow activity that provisions one VM per run; the attributes place it in the designer's
    /// toolbox and property grid.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VM Create")]
    [CustomDescriptionAttribute("Creates a virtual machine on a Citrix hosted server ")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(XenServerCreateVMDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMCreate : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds designer defaults: start after creation, any suitable storage type, a 60 GB disk
        /// and 256 MB of memory. The numeric and string values become InArgument constants through
        /// implicit conversion.
        /// </summary>
        public VMCreate()
            : base()
        {
            this.startVMAuto = YesNoEditor.YesNo.Yes.ToString();
            this.SRType = XenServerSRTypeEditor.XenServerSRType.FirstAvailable.ToString();
            this.VMDiskSize = 60;
            this.Memory = 256;
        }

        #region Parameters

        [DefaultValueAttribute("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> xenSession { get; set; }

        [DefaultValueAttribute("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be created")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMName { get; set; }

        /// <summary>
        /// This is a plain string rather than an InArgument, so it is fixed at design time and is
        /// read directly in Execute without the activity context.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("Start VM automatically")]
        [Description("If set to yes, the vm will be started after creation.")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public String startVMAuto { get; set; }
        
        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("VM Description")]
        [Description("Description of the vm to be created")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMDescription { get; set; }

        /// <summary>
        /// Execute compares this value against the FirstAvailable, nfs and lvm names of
        /// XenServerSRTypeEditor; any other value matches none of the three branches.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("Storage Repository Type")]
        [Description("Type of the storage repository where you wish the VM to be created, chose FirstAvailable if it is of no importance")]
        [Editor(typeof(XenServerSRTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<String> SRType { get; set; }
        
        [DefaultValueAttribute(1)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Number of CPU's")]
        [Description("Number of CPU's")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int64> CpuNo { get; set; }

        /// <summary>
        /// Given in megabytes; Execute multiplies by 1024 twice to get bytes.
        /// </summary>
        [DefaultValueAttribute(256)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Memory")]
        [Description("Amount of RAM memory in megabytes")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int64> Memory { get; set; }
        
        /// <summary>
        /// Given in gigabytes; Execute multiplies by 1024 three times to get bytes.
        /// </summary>
        [DefaultValueAttribute(60)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM DiskSize")]
        [Description("Amount of disk storage to be assigned to the vdi in GB")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int64> VMDiskSize { get; set; }

        #endregion

        #region Output

        /// <summary>
        /// Receives a fresh XenAPI.VM record fetched after creation, not the vm_ref object that was
        /// built locally.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Read-Only Output")]
        [DisplayName("Output VM")]
        [Description("Returns the created VM as an object of type object.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> OutputVM { get; set; }

        [DefaultValueAttribute("")]
        [Category("Read-Only Output")]
        [DisplayName("Output VM UUID")]
        [Description("Outputs a string representing the vm's uuid")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputVMUUID { get; set; }

        #endregion

        #region Actions
        
        /// <summary>
        /// Order matters: the VDI and VM must exist before the VBDs and VIF that reference them can
        /// be created.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing and sets no outputs.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                // Resolves the connection argument into a live session; the matching
                // CloseConnection call at the end of the try block runs only when every earlier
                // step succeeds.
                XenAPI.Session session = HelperPersistance.CheckPersistanceConnection(this.xenSession.Get(context));

                base.TrackData("", "Creating...", context);

                XenAPI.VM vm_ref = new XenAPI.VM();
                vm_ref.name_label = this.VMName.Get(context);
                vm_ref.name_description = this.VMDescription.Get(context);
                vm_ref.VCPUs_at_startup = this.CpuNo.Get(context);
                vm_ref.VCPUs_max = this.CpuNo.Get(context);
                // Every memory field gets the same byte count, so the VM has a fixed allocation.
                // For example, 256 MB gives 256 * 1024 * 1024 = 268435456 bytes.
                Int64 mem_size = this.Memory.Get(context) * 1024 * 1024;
                vm_ref.memory_static_max = mem_size;
                vm_ref.memory_static_min = mem_size;
                vm_ref.memory_dynamic_min = mem_size;
                vm_ref.memory_dynamic_max = mem_size;
                vm_ref.memory_target = mem_size;
                vm_ref.HVM_shadow_multiplier = 4;
                vm_ref.HVM_boot_policy = "BIOS order";
                Dictionary<String, String> boot_params = new Dictionary<string, string>();
                boot_params.Add("order", "ncd");
                vm_ref.HVM_boot_params = boot_params;
                // Pins the new VM to the host this session is connected to, which is the same host
                // whose storage is searched below.
                String host_ref = session.this_host;
                vm_ref.affinity = new XenAPI.XenRef<XenAPI.Host>(host_ref);
                
                XenAPI.PBD pbd = null;
                // Walks every PBD on the session's host, and the first one whose SR type fits
                // SRType is used. FirstAvailable accepts nfs or lvm, while nfs and lvm accept only
                // their own type. For example, with SRType lvm and PBDs on an nfs SR and then an
                // lvm SR, the second PBD is chosen.
                foreach (XenAPI.XenRef<XenAPI.PBD> var in XenAPI.Host.get_PBDs(session, session.this_host))
                {
                    XenAPI.PBD var_record = XenAPI.PBD.get_record(session, var);
                    if (this.SRType.Get(context) == XenServerSRTypeEditor.XenServerSRType.FirstAvailable.ToString())
                    {
                        if (XenAPI.SR.get_record(session, var_record.SR.opaque_ref).type == "nfs" || XenAPI.SR.get_record(session, var_record.SR.opaque_ref).type == "lvm")
                        {
                            pbd = var_record;
                            break;
                        }
                    }
                    if (this.SRType.Get(context) == XenServerSRTypeEditor.XenServerSRType.nfs.ToString())
                    {
                        if (XenAPI.SR.get_record(session, var_record.SR.opaque_ref).type == "nfs")
                        {
                            pbd = var_record;
                            break;
                        }
                    }
                    if (this.SRType.Get(context) == XenServerSRTypeEditor.XenServerSRType.lvm.ToString())
                    {
                        if (XenAPI.SR.get_record(session, var_record.SR.opaque_ref).type == "lvm")
                        {
                            pbd = var_record;
                            break;
                        }
                    }
                }

                // The disk is created on the chosen PBD's SR and labelled with the VM name. For
                // example, a size of 60 gives 60 * 1024^3 = 64424509440 bytes, which stays well
                // inside Int64.
                XenAPI.VDI disk_ref = new XenAPI.VDI();
                disk_ref.SR = pbd.SR;
                disk_ref.name_label = this.VMName.Get(context);
                disk_ref.virtual_size = this.VMDiskSize.Get(context) * 1024 * 1024 * 1024;
                XenAPI.XenRef<XenAPI.VDI> disk = XenAPI.VDI.create(session, disk_ref);
                XenAPI.XenRef<XenAPI.VM> serverRef = XenAPI.VM.create(session, vm_ref);
                // Connects the new disk to the new VM as user device 0.
                XenAPI.VBD vbd = new XenAPI.VBD();
                vbd.userdevice = "0";
                vbd.mode = XenAPI.vbd_mode.RO;
                vbd.VDI = disk;
                vbd.VM = serverRef;
                vbd.device = "/dev/hda";
                vbd.type = XenAPI.vbd_type.Disk;
                XenAPI.VBD.create(session, vbd);

                XenAPI.XenRef<XenAPI.Network> network = null;
                // No break here, so if several networks carry this label, the last one returned
                // wins.
                foreach (XenAPI.XenRef<XenAPI.Network> net in XenAPI.Network.get_all(session))
                {
                    if (XenAPI.Network.get_record(session, net.opaque_ref).name_label == "Pool-wide network associated with eth0")
                    {
                        network = net;
                    }
                }
                // Adds a network interface as device 0 on the network found above.
                XenAPI.VIF net_vif = new XenAPI.VIF();
                net_vif.VM = serverRef;
                net_vif.device = "0";
                net_vif.network = network;
                XenAPI.VIF.create(session, net_vif);

                // Adds a CD drive as user device 1 with no media inserted, marked empty.
                XenAPI.VBD cd_vbd = new XenAPI.VBD();
                cd_vbd.type = XenAPI.vbd_type.CD;
                cd_vbd.userdevice = "1";
                cd_vbd.mode = XenAPI.vbd_mode.RO;
                cd_vbd.VM = serverRef;
                cd_vbd.device = "hdd";
                cd_vbd.empty = true;
                XenAPI.VBD.create(session, cd_vbd);

                // Reads the design-time string field; the two false arguments are passed through
                // to VM.start.
                if(this.startVMAuto == YesNoEditor.YesNo.Yes.ToString())
                    XenAPI.VM.start(session, serverRef, false, false);

                // get_record is called separately for each output and for tracking, so each use
                // reads the server's current state.
                this.OutputVM.Set(context, XenAPI.VM.get_record(session, serverRef));
                this.OutputVMUUID.Set(context, XenAPI.VM.get_record(session, serverRef).uuid);
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    base.TrackData("Output VM UUID", XenAPI.VM.get_record(session, serverRef).uuid, context);

                HelperPersistance.CloseConnection(this.xenSession.Get(context), session);
            }
            catch (Exception ex)
            {
                // The message includes the inner exception only when one exists and its text is
                // not empty; it is logged either way, and rethrown as a plain Exception only when
                // StopOnError is Yes.
                string logMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    logMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                base.TrackData("", logMessage, context);

                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(logMessage);
                }
            }
        }
        #endregion
    }
}
