/*
 * Prepares the disks of one machine through the Windows Storage WMI classes. Each disk reporting
 * partition style 0 is initialized, given one maximum-size partition with a drive letter, and
 * formatted NTFS. Afterwards, every partition on every disk is grown to the largest size the
 * system reports as supported. Execute decrypts the password and builds a single ManagementScope,
 * and every query helper receives it, so all queries and method calls hit the same machine and
 * namespace. For a new disk the steps must run as initialize, create partition, format, since each
 * works on what the previous one produced.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Management;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    /// <summary>
    /// Workflow activity with no output argument; it reports only through tracked messages, and
    /// only when TrackOutputs is Yes, apart from errors, which are always tracked.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("ConfigureHardDrives")]
    [CustomDescription("Configure hard drivesInitialise, create Partition, Format new DiscExtend Disc Partition per Disc")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.WMIqueryDesigner))]
    [ShowInToolbox(true)]
    public sealed class ConfigureHardDrives : RALVIDORActivityBase
    {

        public ConfigureHardDrives()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Machine")]
        [Description("Enter the target system name, which have to be configured")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Machine { get; set; }


        /// <summary>
        /// Attached to the scope only when neither it nor the decrypted password equals the empty
        /// string; otherwise the connection uses default connection options.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the Username which will be used for the remote connection and configuration. The User must be an Administrator on the target system.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Expected in encrypted form, since Execute runs it through TripleDES decryption; used
        /// only when PasswordBinding evaluates to null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the Password of the given User")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to a non-null value, even an empty
        /// string, and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        private IEnumerable<ManagementObject> GetDisks(ManagementScope scope)
        {
            return new ManagementObjectSearcher(new ObjectQuery("SELECT * FROM MSFT_Disk")) { Scope = scope }.Get().Cast<ManagementObject>();
        }

        /// <summary>
        /// Formats the volume behind a partition that CreatePartition has just made. Only a
        /// partition with exactly two access paths is handled: the second is matched against each
        /// volume's Path and every match is formatted NTFS, while the first names the partition in
        /// the tracked message. With any other count nothing is formatted and nothing is tracked.
        /// </summary>
        private void FormatPartition(NativeActivityContext context, ManagementScope scope, ManagementBaseObject CreatedPartition)
        {
            var volumes = GetVolumes(scope);
            var AccessPaths = (string[])CreatedPartition.GetPropertyValue("AccessPaths");
            if (AccessPaths.Length == 2)
            {
                foreach (var v in volumes.Where(o => (string)o.GetPropertyValue("Path") == AccessPaths[1]))
                {
                    var p = v.GetMethodParameters("Format");
                    // Only FileSystem is set; every other Format parameter keeps the value the
                    // freshly fetched parameters object carries.
                    p.SetPropertyValue("FileSystem", "NTFS");
                    v.InvokeMethod("Format", p, null);
                }



                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    base.TrackData("HardDisk Configuration", "Formated Partition " + AccessPaths[0], context);
                }
            }

        }

        private IEnumerable<ManagementObject> GetVolumes(ManagementScope scope)
        {
            return new ManagementObjectSearcher(new ObjectQuery("SELECT * FROM MSFT_Volume")) { Scope = scope }.Get().Cast<ManagementObject>();
        }

        /// <summary>
        /// Execute calls this once per disk, so each disk gets a fresh partition list, which it
        /// then filters by DiskNumber.
        /// </summary>
        private IEnumerable<ManagementObject> GetPartitions(ManagementScope scope)
        {
            return new ManagementObjectSearcher(new ObjectQuery("SELECT * FROM MSFT_Partition")) { Scope = scope }.Get().Cast<ManagementObject>();
        }

        /// <summary>
        /// Creates one partition that takes all free space and receives a drive letter. The raw
        /// output parameters object is returned; Execute reads the new MSFT_Partition from its
        /// CreatedPartition property and passes it to FormatPartition.
        /// </summary>
        private ManagementBaseObject CreatePartition(NativeActivityContext context, ManagementObject MSFT_Disk)
        {
            var createPartitionParams = MSFT_Disk.GetMethodParameters("CreatePartition");
            createPartitionParams.SetPropertyValue("UseMaximumSize", true);
            createPartitionParams.SetPropertyValue("AssignDriveLetter", true);

            var CreatedPartition = MSFT_Disk.InvokeMethod("CreatePartition", createPartitionParams, null);
            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
            {
                base.TrackData("HardDisk Configuration", "Created Partition with UseMaximumSize and AssignDriveLetter", context);
            }
            return CreatedPartition;
        }
        /// <summary>
        /// Sets PartitionStyle 1, which the tracked message reports as MBR; Execute calls this only
        /// for disks whose style is 0, before any partition exists on them.
        /// </summary>
        private void InitializeRAWDisk(NativeActivityContext context, ManagementObject MSFT_Disk) 
        {
            var initParams = MSFT_Disk.GetMethodParameters("Initialize");
            initParams.SetPropertyValue("PartitionStyle", 1);
            MSFT_Disk.InvokeMethod("Initialize", initParams, null);
            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
            {
                base.TrackData("HardDisk Configuration", "Initialized DISK to MBR", context);
            }

        }

        /// <summary>
        /// Runs only when Enabled is Yes. GetDisks is called once and its result walked twice:
        /// first to set up style-0 disks, then to extend partitions on all disks, including those
        /// just set up.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    //Check for encrypted Password
                    string password = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string domainAndUsername = Username.Get(context);
                    string machineName = Machine.Get(context);

                    //set managementScope wth username and password if provided
                    var connection = new ConnectionOptions
                    { Username = domainAndUsername, Password = password };
                    var scope = new ManagementScope(string.Format("\\\\{0}\\root\\Microsoft\\Windows\\Storage", machineName));
                    // Otherwise the first scope, built without credentials, stays in use.
                    if (domainAndUsername != string.Empty && password != string.Empty)
                    { scope = new ManagementScope(string.Format("\\\\{0}\\root\\Microsoft\\Windows\\Storage", machineName), connection); }

                    var disks = GetDisks(scope);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output", "***************************************", context);

                    }
                    //Initialize
                    foreach (var o in disks.Where(o => (ushort)o.GetPropertyValue("PartitionStyle") == 0))
                    {
                        InitializeRAWDisk(context,o);
                        //Create Partition
                        var CreatedPartition = CreatePartition(context,o);
                        //Format
                        FormatPartition(context, scope, (ManagementBaseObject)CreatedPartition.GetPropertyValue("CreatedPartition"));

                    }

                    //Extend
                    foreach (var o in disks)
                    {
                        // Number is a uint32 and is compared with each partition's DiskNumber to
                        // pick this disk's partitions.
                        var diskNumber = (uint)o.GetPropertyValue("Number");
                        foreach (var p in GetPartitions(scope).Where(p => (uint)p.GetPropertyValue("DiskNumber") == diskNumber))
                        {
                            var AccessPaths = (string[])p.GetPropertyValue("AccessPaths");
                            var GetSupportedSizeParams = p.GetMethodParameters("GetSupportedSize");
                            // SizeMax is the largest size in bytes the partition can take. For
                            // example, a 100 GB partition followed by 50 GB of free space reports
                            // about 150 GB and is resized to it. A partition that already fills
                            // its space reports its own Size and is left alone.
                            ulong sizeMax = (ulong)p.InvokeMethod("GetSupportedSize", GetSupportedSizeParams, null).GetPropertyValue("SizeMax");
                            if ((ulong)p.GetPropertyValue("Size") != sizeMax)
                            {
                                var ResizeParams = p.GetMethodParameters("Resize");
                                ResizeParams.SetPropertyValue("Size", sizeMax);
                                p.InvokeMethod("Resize", ResizeParams, null);
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    base.TrackData("HardDisk Configuration", "Resized Partition " + AccessPaths[0], context);
                                }
                            }


                        }

                    }









                }
                catch (Exception ex)
                {
                    // Includes the inner exception's full text when there is one. The message is
                    // always tracked but rethrown only when StopOnError is Yes; otherwise the
                    // activity ends normally.
                    string exMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { exMsg = exMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    base.TrackData("", "Error : " + exMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(exMsg); }
                }
            }

        }





    }

}
