/*
 * Finds a virtual machine by name among the direct children of one inventory folder and returns
 * its managed object ID. Execute picks the folder either from an explicit Location ID and type or
 * by looking up the Location inventory path. It then reads that folder's childEntity list and
 * compares each virtual machine's config.name with VMname, ignoring case. The first match is
 * written to Output and the search stops. A missing location, no match or any other exception goes
 * to a catch block that tracks the error and rethrows it only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Linq;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;
using System.Activities.Hosting;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.Runtime;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get")]
    [CustomDescriptionAttribute("Gets and returns the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    [System.ComponentModel.Designer(typeof(VMGetSVCDesigner), typeof(System.ComponentModel.Design.IDesigner))]
    public sealed class VMGetSVC : RALVIDORActivityBase
    {
        public VMGetSVC()
        {
            // InArgument<String> converts implicitly from a string, so LocationType starts as the
            // literal "Folder". It is read only when LocationID is filled in.
            LocationType = "Folder";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Specify the location (full-path) where you want to search for the virtual machine. For example: root/vm/folder/subfolder")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Location { get; set; }

        /// <summary>
        /// Takes precedence over Location whenever it is neither null nor empty; Location is then
        /// not checked at all.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location ID")]
        [Description("Specify the ID of the location where you want to search. If you enter a value for this parameter, the 'Location' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LocationID { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Enter the name of the Virtual Machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMname { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location type")]
        [Description("Specify the type of the location (ex. 'Folder'). This parameter is used when the 'Location ID' parameter is not empty")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LocationType { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting VM ID. If the VM is not found, value is empty")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            #region "VMware Activity code"

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try {
                    //Start Benchmark
                    DateTime StartTime = DateTime.Now;

                    VMwareSVC.Connect vim = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference SIC = new ManagedObjectReference();
                    ManagedObjectReference FolderObject = new ManagedObjectReference();

                    SIC = vim.sic.searchIndex;

                    // With an ID present, the reference is assembled locally from LocationType and
                    // LocationID without asking the server whether it exists.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        FolderObject.type = LocationType.Get(context);
                        FolderObject.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) == null || Location.Get(context) == String.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // FindByInventoryPath returns null when the path names nothing, and the
                        // null check below turns that into an error.
                        FolderObject = vim.service.FindByInventoryPath(SIC, Location.Get(context));
                    }

                    // No such object found
                    bool found = false;
                    if (FolderObject == null)
                    {
                        TrackData("", "The specified location was not found.", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only direct children are examined. CynoTec inside subfolders or other containers
                    // below this location are not searched.
                    ManagedObjectReference[] childern = (ManagedObjectReference[])VMwareSVC.getObjectProperty(vim, FolderObject, "childEntity");
                    for (int i = 0; i < childern.Length; i++)
                    {
                        if (childern[i].type == "VirtualMachine")
                        {
                            // Element 0 of the two requested properties is config.name.
                            // Lower-casing both sides makes "WebVM" match "webvm", and only the
                            // first matching child is returned.
                            if (VMwareSVC.getProperties(vim, childern[i], new string[] { "config.name", "config.template" })[0].ToString().ToLower() == VMname.Get(context).ToLower())
                            {
                                Output.Set(context, childern[i].Value.ToString());
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("Output", childern[i].Value.ToString(), context);
                                }
                                found = true;
                                break;
                            }
                        }

                    }
                    // A missing VM is raised as an error, so Output stays unset and the error goes
                    // through the same StopOnError handling as any other failure.
                    if (!found)
                    {
                        throw new Exception("The virtual machine was not found.");
                    }
                    //finish Benchmark
                    DateTime endTime = DateTime.Now;
                    // Uses only the Seconds and Milliseconds components of the elapsed TimeSpan;
                    // for example, 2 s 350 ms gives 350/1000 + 2 = 2.35.
                    var timeElapsed = ((double)(((TimeSpan)(endTime - StartTime)).Milliseconds)/1000.00) 
                        + (((TimeSpan)(endTime - StartTime)).Seconds);

                    TrackData("", "benchmark: " + timeElapsed.ToString() + " seconds", context);

                    //Close connection
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), vim);
                }
                catch (Exception ex)
                {
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);

                    // Unless StopOnError is "Yes", the error is only tracked and the activity
                    // completes without an Output value.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }

            #endregion
        }
    }
}
