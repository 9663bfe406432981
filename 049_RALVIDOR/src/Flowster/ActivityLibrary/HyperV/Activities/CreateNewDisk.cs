/*
 * Creates a Hyper-V virtual hard disk image (differencing, dynamic or fixed) as a workflow
 * activity. Execute opens the WMI scope from the connection argument and picks one of three Create
 * methods by comparing the DiskType string. Each Create method calls the matching
 * Msvm_ImageManagementService method and returns a status text. On success it also sets the
 * private succeeded flag, which Execute then copies to OutputCreated. Because of this hand-off,
 * succeeded must be reset before dispatch and read only after the Create call returns.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

using System.Management;
using System.IO;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// This activity Create a new disk and add it to a virtual machine
    /// </summary>

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create New Disk")]
    [CustomDescription("Create a new disk and add it to a virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateNewDiskDesigner))]
    
    public sealed class CreateNewDisk : RALVIDORActivityBase
    {   
        #region Constructors
            /// <summary>
            /// Starts new activities on the differencing type, so BaseImage is the path a designer
            /// sees as needed first.
            /// </summary>
            public CreateNewDisk()
            {
                // The stored value is the enum name as a string, which is the same form Execute
                // compares against.
                DiskType = HyperVDiskTypeEditor.HyperVDiskType.DifferencingDisk.ToString();
            }
        #endregion

        #region GetInArgumentsEditorProperties
        /// <summary>
        /// Takes the connection object from the Connect to Hyper-V activity; Helper turns it into a
        /// ManagementScope and closes it again after a successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")] 
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {get; set;}

        /// <summary>
        /// Holds an enum name from HyperVDiskTypeEditor rather than an argument, so it is fixed at
        /// design time and cannot be bound to a workflow variable.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Disk Type")]
        [Description("Specify the virtual disk type")]
        [Editor(typeof(HyperVDiskTypeEditor), typeof(PropertyValueEditor))]
        public string DiskType
        { get; set; }

        /// <summary>
        /// Read only on the differencing path, where it becomes ParentPath; an empty value there
        /// throws ArgumentNullException before any WMI call.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Base Image Path")]
        [Description("Full path of base virtual disk image to use")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseImage
        { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Image Path")]
        [Description("Full path (with disk image name) of new virtual disk image")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewImage
        { get; set; }

        /// <summary>
        /// Whole gigabytes, used only by the dynamic and fixed paths and ignored for differencing
        /// disks.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Size")]
        [Description("Size of the new virtual disk in Gb")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Size
        { get; set; }
        #endregion		

        #region GetOutArgumentsEditorProperties

        /// <summary>
        /// Receives the succeeded flag; it stays false when creation fails, when the job does not
        /// complete, or when the service returns a code other than 0x1000.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the virtual hard disk was successfully created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCreated
        { get; set; }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds an unsaved Msvm_VirtualSystemGlobalSettingData instance named after vmname and
        /// returns it serialized as CIM DTD 2.0 text; both WMI objects are disposed before
        /// returning.
        /// </summary>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
			ManagementPath temPath = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            
			ManagementClass virSysSetData = new ManagementClass(scope, temPath, null);

			ManagementObject newVirSysSetData = virSysSetData.CreateInstance();
			newVirSysSetData["ElementName"] = vmname;
            string result = newVirSysSetData.GetText(TextFormat.CimDtd20);
            newVirSysSetData.Dispose();
            virSysSetData.Dispose();

            return result;
        }

        #endregion

		#region Execute		
        /// <summary>
		/// This activity Create a new disk and add it to a virtual machine
		/// </summary>
        
		protected override void Execute(NativeActivityContext context)
        {
            //Execute activity only if Enabled=True
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Cleared first because the Create methods set it only on success, and an
                    // earlier run of the same activity could have left it true.
                    succeeded = false;
				    // connect to the management scope
				    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

				    // create the disk of the selected type
                    String result = null;

                    // Exact, case-sensitive string comparison; any DiskType that matches neither
                    // differencing nor dynamic goes to the fixed-disk branch.
                    if (DiskType.Equals(HyperVDiskTypeEditor.HyperVDiskType.DifferencingDisk.ToString()))
                    {
                        result = CreateDifferencingDisk(NewImage.Get(context), BaseImage.Get(context), scope);
                    }
                    else if (DiskType.Equals(HyperVDiskTypeEditor.HyperVDiskType.DynamicDisk.ToString()))
                    {
                        result = CreateDynamicDisk(NewImage.Get(context), Size.Get(context), scope);
                    }
                    else
                    {
                        result = CreateFixedDisk(NewImage.Get(context), Size.Get(context), scope);
                    }
                    // Read after the Create call, so the output reflects whatever that call set.
                    OutputCreated.Set(context, succeeded);
                    //track the logs if selected
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
				        // result can be null when the service returned a code other than 0x1000,
				        // so a null message may be tracked.
				        this.TrackData("", result, context);
                    }
                    //close the connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    // The message combines the outer message and, if present, the full inner
                    // exception text so the log keeps the underlying WMI error.
                    String message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    this.TrackData("", message, context);
                    // With StopOnError off, the error is only logged and the workflow continues
                    // with OutputCreated unset by this run.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }

        /// <summary>
        /// Private flag that carries the outcome from the Create methods back to Execute.
        /// </summary>
        private bool succeeded
        {
            get;
            set;
        }

        public string CreateDifferencingDisk(string newImage, string baseImage, ManagementScope scope)
        {
            // Empty strings count as missing too; the exception is caught and logged by Execute.
            if (string.IsNullOrEmpty(newImage)) throw new ArgumentNullException("newImage");
            if (string.IsNullOrEmpty(baseImage)) throw new ArgumentNullException("baseImage");

            using (ManagementObject service =
                Utility.GetServiceObject(scope,"Msvm_ImageManagementService"))
            {
                using (ManagementBaseObject parms =
                    service.GetMethodParameters("CreateDifferencingVirtualHardDisk"))
                {
                    // ParentPath is the existing image the new differencing disk is based on; Path
                    // is the new file.
                    parms["ParentPath"] = baseImage;
                    parms["Path"] = newImage;
                    using (ManagementBaseObject result =
                        service.InvokeMethod("CreateDifferencingVirtualHardDisk",
                        parms, null))
                    {
                        // Only 0x1000 is checked, and the job object in result is handed to
                        // Utility.JobCompleted; any other return code skips both branches and
                        // reaches return null with succeeded left false.
                        if ((UInt32)result["ReturnValue"] == 0x1000)
                        {
                            if (Utility.JobCompleted(result, scope))
                            {
                                succeeded = true;
                                // The path is read back from parms, so the text shows exactly what
                                // was sent to WMI.
                                return String.Format("{0} was created successfully.",
                                    parms["Path"]);
                            }
                            else
                            {
                                return String.Format("Unable to create {0}", parms["Path"]);
                            }
                        }
                    }
                }
            }
            // Reached only when the service did not return 0x1000.
            return null;
        }

        public string CreateFixedDisk(string newImage, int size, ManagementScope scope)
        {
            if (string.IsNullOrEmpty(newImage)) throw new ArgumentNullException("newImage");

            using (ManagementObject service =
                Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {
                using (ManagementBaseObject parms =
                    service.GetMethodParameters("CreateFixedVirtualHardDisk"))
                {
                    parms["Path"] = newImage;
                    // Converts gigabytes to bytes, since 0x40000000 is 2^30; for example 20
                    // becomes 21474836480. The cast to ulong comes before the multiply, so sizes
                    // above 1 GB do not overflow int arithmetic.
                    parms["MaxInternalSize"] = (ulong)size * 0x40000000;
                    using (ManagementBaseObject result =
                        service.InvokeMethod("CreateFixedVirtualHardDisk",
                        parms, null))
                    {
                        // Same 0x1000 job check and null fallthrough as the differencing method.
                        if ((UInt32)result["ReturnValue"] == 0x1000)
                        {
                            if (Utility.JobCompleted(result, scope))
                            {
                                succeeded = true;
                                return String.Format("{0} was created successfully.",
                                    parms["Path"]);
                            }
                            else
                            {
                                return String.Format("Unable to create {0}", parms["Path"]);
                            }
                        }
                    }
                }
            }
            return null;
        }

        public string CreateDynamicDisk(string newImage, int size, ManagementScope scope)
        {
            if (string.IsNullOrEmpty(newImage)) throw new ArgumentNullException("newImage");

            using (ManagementObject service =
                Utility.GetServiceObject(scope, "Msvm_ImageManagementService"))
            {
                using (ManagementBaseObject parms =
                    service.GetMethodParameters("CreateDynamicVirtualHardDisk"))
                {
                    parms["Path"] = newImage;
                    // Same gigabyte-to-byte conversion as the fixed disk; for example 1 becomes
                    // 1073741824.
                    parms["MaxInternalSize"] = (ulong)size * 0x40000000;
                    using (ManagementBaseObject result =
                        service.InvokeMethod("CreateDynamicVirtualHardDisk",
                        parms, null))
                    {
                        // Same 0x1000 job check and null fallthrough as the other Create methods.
                        if ((UInt32)result["ReturnValue"] == 0x1000)
                        {
                            if (Utility.JobCompleted(result, scope))
                            {
                                succeeded = true;
                                return String.Format("{0} was created successfully.",
                                    parms["Path"]);
                            }
                            else
                            {
                                return String.Format("Unable to create {0}", parms["Path"]);
                            }
                        }
                    }
                }
            }
            return null;
        }
        #endregion
	}
}
