/*
 * Workflow activity that downloads a virtual machine's disks through an HttpNfcLease into a local
 * folder and writes an OVF descriptor beside them. Execute checks the folder, opens the lease with
 * ExportVm, and waits until it leaves the initializing state. It then downloads each device URL on
 * a worker thread while the calling thread wakes every ten seconds to run CheckForError and report
 * progress from the file sizes on disk. The recorded OvfFile entries go to
 * OvfManager.CreateDescriptor, the descriptor is saved as the VM name plus .ovf, and the lease is
 * completed. The device file paths and the descriptor path become outputs, and failures are
 * tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Remoting;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;
using System.Net;


using System.IO;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Exports a VM to the specified folder.
    /// </summary>
    [DisplayName("VM Export")]
    [CustomDescription("Exports the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [Designer(typeof(VMExportSVCDesigner))]
    public sealed class VMExportSVC : RALVIDORActivityBase
    {
        public VMExportSVC()
        {
        }

        #region Parameters

        /// <summary>
        /// VMware Host connection. The Output from Connect to host activity should be used as Input here.
        /// </summary>
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Specify the virtual machine you want to export.
        /// </summary>
        [Description("Specify the virtual machine you want to export(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VirtualMachine ID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Path to the destination folder of the export.
        /// </summary>
        [Description("Choose the path of the folder where you wish to export the VM")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("Destination Folder Path")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// Outputs the path to the elements of the VM.
        /// </summary>
        [Description("Outputs all the paths to the devices found for the specified VM")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [DisplayName("Output Devices Path")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        /// <summary>
        /// Outputs the path to the OVF Path.
        /// </summary>
        [Description("Outputs the path to the OVF File")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [DisplayName("Output OVF Path")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputOVF { get; set; }

        #endregion

        #region Overrides

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The folder is checked before connecting, so a missing folder fails without
                    // converting the connection. A null FolderPath makes ToString throw, which the
                    // catch block reports.
                    if (!Directory.Exists(FolderPath.Get(context).ToString()))
                    {
                        throw new Exception("The specified destination path could not be found.");
                    }

                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference VMmor = new ManagedObjectReference();
                    VMmor.Type = "VirtualMachine";
                    VMmor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // The VM ID is converted before this null or empty check, so
                    // getVMidFromCustomString sees the raw input.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    else
                    {
                        VirtualMachine vmObj = (VirtualMachine)connObj.client.GetView(VMmor, null);
                        // ExportVm returns only a reference to the lease, and its view is fetched
                        // separately to read State and Info.
                        ManagedObjectReference lease = vmObj.ExportVm();
                        HttpNfcLease httpNfcLease = (HttpNfcLease)connObj.client.GetView(lease, null);

                        // The view is fetched again on each pass until the lease leaves
                        // initializing.
                        while (httpNfcLease.State == HttpNfcLeaseState.initializing)
                        {
                            httpNfcLease = (HttpNfcLease)connObj.client.GetView(lease, null);
                        }
                        // Progress 0 is sent once the lease is past initializing, before any file
                        // is downloaded.
                        httpNfcLease.HttpNfcLeaseProgress(0);
                        List<OvfFile> ovfFiles = new List<OvfFile>();

                        // totalBytes is the lease's total disk capacity in KB times 1024. It is
                        // the denominator for the percentage, e.g. 2,097,152 KB gives
                        // 2,147,483,648 bytes.
                        long totalBytes = (httpNfcLease.Info.TotalDiskCapacityInKB * 1024L);
                        long previousDownloaded = 0;
                        long actDownloaded = 0;
                        String diskLocalPath;

                        foreach (HttpNfcLeaseDeviceUrl item in httpNfcLease.Info.DeviceUrl)
                        {
                            // previousDownloaded accumulates the final sizes of finished devices:
                            // at the top of each pass it adds the previous device's size. For
                            // devices of 100 and 50 bytes it is 0 on the first pass and 100 on the
                            // second.
                            previousDownloaded += actDownloaded;

                            using (WebClient client = new WebClient())
                            {
                                // The local file name is the part of the device URL after its last
                                // slash, e.g. a URL ending in /disk-0.vmdk is saved as disk-0.vmdk
                                // in FolderPath.
                                string filename = item.Url.Substring(item.Url.LastIndexOf("/") + 1);
                                diskLocalPath = Path.Combine(FolderPath.Get(context), filename);
                                // The download runs on its own thread so this thread can keep
                                // reporting progress. The thread captures client, item and
                                // diskLocalPath, none of which change before the Join below.
                                Thread t = new Thread(() =>
                                {
                                    client.DownloadFile(item.Url, diskLocalPath);
                                    return;
                                });

                                t.Start();                               

                                // Each pass sleeps ten seconds, then runs CheckForError and
                                // reports progress. A download that finishes during the first
                                // sleep skips the rest of the pass and goes straight to the Join.
                                while (t.ThreadState == System.Threading.ThreadState.Running)
                                {
                                    Thread.Sleep(10000);

                                    CheckForError(connObj, httpNfcLease);

                                    // The partial file's current length stands in for bytes
                                    // downloaded so far on this device.
                                    actDownloaded = (new System.IO.FileInfo(diskLocalPath)).Length;

                                    try
                                    {
                                        // percent compares finished devices plus the current
                                        // partial file with totalBytes. For example, 100 MB done
                                        // plus 50 MB of a 300 MB total gives 150 × 100 / 300 = 50.
                                        // A zero totalBytes or a failing progress call is
                                        // swallowed by the empty catch.
                                        int percent = (int)((previousDownloaded + actDownloaded) * 100 / totalBytes);
                                        httpNfcLease.HttpNfcLeaseProgress(percent);
                                    }
                                    catch { }
                                }

                                // Join makes sure the worker has finished before the final size is
                                // read and before the using block disposes client.
                                t.Join();
                                // The final size is read only when the file exists; otherwise
                                // actDownloaded keeps its last value.
                                if (File.Exists(diskLocalPath))
                                {
                                    actDownloaded = (new System.IO.FileInfo(diskLocalPath)).Length;
                                }

                                // Each OvfFile records the file name relative to FolderPath, the
                                // lease's device key and the byte count, and the list is passed to
                                // CreateDescriptor below.
                                OvfFile file = new OvfFile();
                                file.Path = filename;
                                file.DeviceId = item.Key;
                                file.Size = actDownloaded;
                                ovfFiles.Add(file);
                            }
                        }

                        // One more CheckForError runs after all devices finish and before the
                        // descriptor is created.
                        CheckForError(connObj, httpNfcLease);

                        OvfCreateDescriptorParams ovfCreateDescriptorParams = new OvfCreateDescriptorParams();
                        ovfCreateDescriptorParams.OvfFiles = ovfFiles.ToArray();

                        // OvfManager is reached through the same client's ServiceContent.
                        OvfManager ovfManager = (OvfManager)connObj.client.GetView(connObj.client.ServiceContent.OvfManager, null);

                        // The descriptor is created for the lease's Info.Entity together with the
                        // downloaded file list.
                        OvfCreateDescriptorResult ovfCreateDescriptorResult = ovfManager.CreateDescriptor(httpNfcLease.Info.Entity, ovfCreateDescriptorParams);
                        // The descriptor file is named after vmObj.Name, read from the view
                        // fetched before the export. File.WriteAllText replaces any existing file
                        // with that name.
                        string ovfDescriptorFilePath = Path.Combine(FolderPath.Get(context), vmObj.Name + ".ovf");
                        File.WriteAllText(ovfDescriptorFilePath, ovfCreateDescriptorResult.OvfDescriptor);

                        // Progress 100 and HttpNfcLeaseComplete come only after the descriptor is
                        // written, so the lease stays open while the descriptor is created.
                        httpNfcLease.HttpNfcLeaseProgress(100);
                        httpNfcLease.HttpNfcLeaseComplete();

                        // Output lists the full paths formed by joining FolderPath with each
                        // recorded file name, in device URL order. With no devices it is an empty
                        // list.
                        List<String> paths = (ovfFiles.Count > 0) ? ovfFiles.Select(x => Path.Combine(FolderPath.Get(context), x.Path)).ToList() : new List<String>();
                        Output.Set(context, paths);
                        OutputOVF.Set(context, ovfDescriptorFilePath);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Device paths are tracked under names such as "Output Device[0]
                            // Path", one per entry, followed by the descriptor path.
                            for (int i = 0; i < paths.Count; i++)
                                base.TrackData("Output Device[" + i.ToString() + "] Path", paths[i], context);

                            base.TrackData("Output OVF Path", ovfDescriptorFilePath, context);
                        }
                    }

                    // This line is reached only when the export succeeds, since any exception
                    // jumps to the catch block.
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);
                }
                catch (Exception ex)
                {
                    // The quoted ex.Message comes first, then the inner exception's full text on a
                    // new line when there is one.
                    String message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // Without StopOnError the failure is only tracked, and Output and OutputOVF
                    // stay unset if it came before they were assigned.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at the State of the lease object passed in. On error it aborts the lease with
        /// the lease's own fault and throws that fault's LocalizedMessage, or a fixed message when
        /// Error is null.
        /// </summary>
        private static void CheckForError(VMwareSVC.Connect connObj, HttpNfcLease lease)
        {
            if (lease.State == HttpNfcLeaseState.error)
            {
                lease.HttpNfcLeaseAbort(lease.Error);
                if (lease.Error != null)
                {
                    throw new Exception(lease.Error.LocalizedMessage);
                }
                else
                {
                    throw new Exception("An error occured while trying to export the VM");
                }
            }
        }

        #endregion
    }
}
