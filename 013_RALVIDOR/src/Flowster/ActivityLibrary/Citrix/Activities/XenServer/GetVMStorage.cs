/*
 * Reads the virtual disks attached to one named XenServer VM and outputs each disk's name label
 * paired with its virtual size as a readable string. Execute turns the Connection argument into a
 * session and looks up the VM by name. It walks the VM's VBDs to their VDIs and formats each size
 * with AutoFileSize. Results are optionally tracked, and any failure becomes a tracked error
 * message that halts the workflow only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// This activity is used to retrieve the storage capacity of the VDIs for a VM.
    /// </summary>
    [Designer(typeof(GetVMStorageDesigner))]
    [ShowInToolbox(true)]
    [CustomDescription("Retrieves the storage capacity of the VDIs for a VM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [DisplayName("Get VM Storage")]
    public sealed class GetVMStorage : RALVIDORActivityBase  
    {
        public GetVMStorage()
        {
        }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the Name of the VM")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output StorageCollection")]
        [Description("Outputs an object of type List<KeyValuePair<string,string>>")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public OutArgument<List<KeyValuePair<string,string>>> OutputStorage { get; set; }

        /// <summary>
        /// Divides by 1024 up to four times, and only while the value is still strictly above 1024,
        /// so the unit stops at TB and 1024 itself stays in bytes. For example, 5368709120 becomes
        /// 5242880 KB, then 5120 MB, then 5 GB, and returns "5.00 GB". The "n" format gives two
        /// decimals and the current culture's group separators. Zero or negative input is never
        /// divided and comes back with the B unit, which carries a trailing space so every unit
        /// suffix is three characters wide.
        /// </summary>
        public string AutoFileSize(long number)
        {
            double size = number;
            string measure = " B ";
            if (size > 1024)
            {
                size = size / 1024;
                measure = " KB";
            }
            if (size > 1024)
            {
                size = size / 1024;
                measure = " MB";
            }
            if (size > 1024)
            {
                size = size / 1024;
                measure = " GB";
            }
            if (size > 1024)
            {
                size = size / 1024;
                measure = " TB";
            }
            return string.Concat(size.ToString("n"), measure);
        }

        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared as text against the name of YesNo.Yes; any other value skips the
            // whole activity and leaves OutputStorage unassigned.
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    List<KeyValuePair<string, string>> vdiCollection = new List<KeyValuePair<string, string>>();
                    // With several CynoTec of that name only the first is read. No match makes First
                    // throw, which is reported through the catch.
                    var vm = XenAPI.VM.get_by_name_label(session, Name.Get(context));
                    var vmReference = XenAPI.VM.get_record(session, vm.First());

                    // VBDs are the VM's device slots; each one points to at most one VDI, and the
                    // VDI is what holds the disk size.
                    var vbds = vmReference.VBDs;
                    foreach (XenAPI.XenRef<XenAPI.VBD> vbd in vbds)
                    {
                        var vdi = XenAPI.VBD.get_VDI(session, vbd);
                        // A VBD with no disk, such as an empty CD drive, reports the null
                        // reference "OpaqueRef:NULL". Such entries and empty references are
                        // skipped rather than passed to VDI.get_record.
                        if (!string.IsNullOrEmpty(vdi.opaque_ref) && vdi.opaque_ref != "OpaqueRef:NULL")
                        {
                            var vdiReference = XenAPI.VDI.get_record(session, vdi);
                            // Pairs are kept in a list rather than a dictionary, so two disks with
                            // the same name label both appear, in VBD order.
                            vdiCollection.Add(new KeyValuePair<string, string>(vdiReference.name_label, AutoFileSize(vdiReference.virtual_size)));
                        }
                    }

                    // The output is set before tracking and closing, so a failure after this point
                    // still leaves the collected list assigned.
                    OutputStorage.Set(context, vdiCollection);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach(var vdiName in vdiCollection)
                        {
                            TrackData(vdiName.Key, vdiName.Value, context);
                        }
                    }

                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception ex)
                {
                    // On any failure, including First finding no VM of that name, the message and
                    // any inner exception text are joined into one tracked string. OutputStorage
                    // is not set on this path.
                    string track = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        track += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", track, context);
                   
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrowing a new Exception with the same text stops the workflow; when
                        // StopOnError is not Yes, the run continues after the error is tracked.
                        throw new Exception(track);
                    }
                }
            }
        }

    }
}
