/*
 * Exports a virtual machine to a local folder through an HTTP NFC lease, then writes an OVF
 * descriptor beside the downloaded disks. Execute checks that the folder exists and opens the
 * lease with ExportVm. It waits until the lease leaves the initializing state, then downloads each
 * device URL on a worker thread. Every ten seconds during a download it checks the lease for error
 * and reports a percentage. The collected OvfFile entries are passed to the OVF manager's
 * CreateDescriptor, the result is saved as the VM name plus ".ovf", and the lease is completed.
 * CheckForError is shared by the download loop and the final check; it aborts the lease and throws
 * when the lease state is error.
 */
#region Imports

using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;


using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The activity is hidden from the toolbox and appears under the VMware5x Virtual Machine tree
    /// path.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [Designer(typeof(VMExportSVCDesigner))]
    [DisplayName("VM Export")]
    [CustomDescriptionAttribute("Exports the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    public sealed class VMExportSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Unlike the enable-secondary activity, this constructor sets no parameter defaults.
        /// </summary>
        public VMExportSVC()
            : base()
        {

        }


        #region Properties


        #region IVMware.SVC Properties

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Its value goes through getVMidFromCustomString to form the VirtualMachine reference that
        /// is passed to ExportVm.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to export(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Must already exist; downloaded disks and the OVF file are written straight into it, and
        /// no subfolder is created.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination Folder Path")]
        [Description("Choose the path of the folder where you wish to export the VM")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// Holds full local paths, in lease device order, for every file downloaded.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Devices Path")]
        [Description("Outputs all the paths to the devices found for the specified VM")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<List<string>> Output { get; set; }

        /// <summary>
        /// Holds the path of the descriptor file, named after the VM's "name" property.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output OVF Path")]
        [Description("Outputs the path to the OVF File")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<string> OutputOVF { get; set; }


        #endregion
        
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes nothing runs, and neither output is set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    //begin code

                    if (!Directory.Exists(FolderPath.Get(context).ToString()))
                        throw new Exception("The specified destination path could not be found.");


                    DateTime start = DateTime.Now;


                    #region Connect logic
                    ///CONNECT LOGIC (DONT EDIT)
                    VMwareSVC.Connect connObj = VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    ManagedObjectReference SearchRoot = new ManagedObjectReference();
                    SearchRoot = connObj.sic.searchIndex;
                    #endregion

                    
                    ManagedObjectReference VMname = new ManagedObjectReference();
                    VMname.type = "VirtualMachine";
                    VMname.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");
                    // The VM's display name is used later as the OVF file name.
                    string vmName = VMwareSVC.getObjectProperty(connObj, VMname, "name") as string;

                    // The returned reference is the HTTP NFC lease that every later lease call
                    // uses.
                    ManagedObjectReference lease = connObj.service.ExportVm(VMname);
                    // The lease state comes back as XML nodes, so the text node holds the state
                    // name, such as "initializing", "ready" or "error".
                    string state =
                        ((XmlNode[])VMwareSVC.getObjectProperty(connObj, lease, "state")).First(x => x.NodeType == XmlNodeType.Text).Value;
                    // This polls with no delay. An "error" state also ends the loop, and the
                    // CheckForError calls below then surface it.
                    while (state == "initializing")
                    {
                        state = ((XmlNode[])VMwareSVC.getObjectProperty(connObj, lease, "state")).First(x => x.NodeType == XmlNodeType.Text).Value;
                    }
                    // Reporting progress keeps the lease active before the downloads start.
                    connObj.service.HttpNfcLeaseProgress(lease, 0);
                    //download the vm files
                    HttpNfcLeaseInfo info = (HttpNfcLeaseInfo)VMwareSVC.getObjectProperty(connObj, lease, "info");
                    
                    List<OvfFile> fileList = new List<OvfFile>();
                    // The capacity is in KB, so it is converted to bytes to match file lengths;
                    // 2,097,152 KB gives 2,147,483,648 bytes.
                    long totalSize = info.totalDiskCapacityInKB * 1024;
                    long downloaded = 0;
                    long size = 0;
                    foreach (HttpNfcLeaseDeviceUrl deviceUrl in info.deviceUrl)
                    {
                        // Adds the last measured size of the previous file, so downloaded counts
                        // bytes already finished before this device.
                        downloaded = downloaded + size;
                        using (WebClient client = new WebClient())
                        {
                            // Keeps the text after the final slash, so a URL ending "/disk-0.vmdk"
                            // gives "disk-0.vmdk"; a URL without a slash gives the whole URL.
                            string fileName = deviceUrl.url.Substring(deviceUrl.url.LastIndexOf("/") + 1);
                            string diskLocalPath = System.IO.Path.Combine(FolderPath.Get(context), fileName);

                            // The download runs on its own thread so this thread can poll the
                            // lease and report progress meanwhile; the WebClient is disposed only
                            // after the polling loop ends.
                            Thread t = new System.Threading.Thread(() =>
                            {
                                client.DownloadFile(deviceUrl.url, diskLocalPath);
                            });
                            t.Start();

                            while (t.ThreadState == ThreadState.Running)
                            {
                                // Progress and error checks happen every ten seconds while the
                                // download thread is running.
                                System.Threading.Thread.Sleep(10000);
                                CheckForError(connObj, lease);                                
                                // Measures the partially written file on disk to estimate
                                // progress.
                                size = (long)(new System.IO.FileInfo(diskLocalPath).Length);
                                try
                                {
                                    // For example, 1 GB already done plus 0.5 GB of the current
                                    // file against a 2 GB total gives 75. Any failure here,
                                    // including a zero total, is ignored so the download
                                    // continues.
                                    int percept = (int)((downloaded + size) * 100 / totalSize);
                                    connObj.service.HttpNfcLeaseProgress(lease, percept);
                                }
                                catch { }
                            }


                            // The path stays relative to the folder, deviceId ties the file to the
                            // lease device key, and size is the last measured length.
                            OvfFile fileItem = new OvfFile();
                            fileItem.path = fileName;
                            fileItem.deviceId = deviceUrl.key;
                            fileItem.size = size;
                            fileList.Add(fileItem);

                        }
                    }
                    // Catches a lease that failed after the last download's final check.
                    CheckForError(connObj, lease);


                    OvfCreateDescriptorParams ovfParams = new OvfCreateDescriptorParams();
                    ovfParams.ovfFiles = fileList.ToArray();
                    // The descriptor is generated for the lease's entity and refers to the files
                    // just collected.
                    OvfCreateDescriptorResult ovfResult = connObj.service.CreateDescriptor(connObj.sic.ovfManager, info.entity, ovfParams);
                    string ovfPath = System.IO.Path.Combine(FolderPath.Get(context), vmName + ".ovf");
                    // WriteAllText replaces an existing file with the same VM name.
                    System.IO.File.WriteAllText(ovfPath, ovfResult.ovfDescriptor);
                    connObj.service.HttpNfcLeaseProgress(lease, 100);

                    // Progress is set to 100 before the lease is completed, once the descriptor is
                    // saved.
                    connObj.service.HttpNfcLeaseComplete(lease);

                    // Each relative file name is joined with the destination folder to give the
                    // paths published as Output.
                    var paths = fileList.Count > 0
                        ? fileList.Select(x => System.IO.Path.Combine(FolderPath.Get(context), x.path)).ToList()
                        : new List<string>();
                    Output.Set(context, paths);

                    OutputOVF.Set(context, ovfPath);

                    // Each device path is tracked under its own indexed key, followed by the OVF
                    // path.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < paths.Count; i++)
                        {
                            this.TrackData("Output Device[" + i.ToString() + "] Path", paths[i], context);
                        }

                        this.TrackData("Output OVF Path", ovfPath, context);
                    }
                    
                    //end code
                    
                    ///CLOSE CONNECTION LOGIC (DONT EDIT)
                    DateTime end = DateTime.Now;
                    // Milliseconds and Seconds are TimeSpan components, not totals; for 2.5 s
                    // Seconds is 2 and Milliseconds is 500.
                    double milliSeconds = (end - start).Milliseconds / 1000.0;
                    double seconds = (end - start).Seconds;

                    
                    // This line is reached only if the export finished without an exception.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connObj);

                }
                catch (System.Exception e)
                {
                    #region Error Handling
                    string result;
                    // For example, an exception with message "x" and no inner exception yields: An
                    // error has occurred. The error is "x".
                    result = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        result += "\n" + "Additional error info: \"" + e.InnerException.ToString() + "\"";

                    this.TrackData("", result, context);

                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(result);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Reads the lease state once and returns quietly unless it is "error".
        /// </summary>
        private static void CheckForError(VMwareSVC.Connect connObj, ManagedObjectReference lease)
        {
            if (((XmlNode[])VMwareSVC.getObjectProperty(connObj, lease, "state")).First(x => x.NodeType == XmlNodeType.Text).Value == "error")
            {
                // The "error" property is cast to LocalizedMethodFault, which gives null if the
                // cast does not apply.
                LocalizedMethodFault locFault = VMwareSVC.getObjectProperty(connObj, lease, "error") as LocalizedMethodFault;
                // The lease is aborted with the fault before throwing, even when the fault is
                // null.
                connObj.service.HttpNfcLeaseAbort(lease, locFault);
                // The server's localized message is preferred; a generic message is used only when
                // no fault was read.
                if (locFault != null)
                    throw new Exception(locFault.localizedMessage);
                else
                    throw new Exception("An error occured while trying to export the VM");
            }
        }
    }
}
