/*
 * Finds a virtual machine by name inside one VMware folder and returns its managed object
 * reference value. Execute resolves the connection input and builds a reference from either a
 * location ID with its type or a full folder path. It loads that object as a Folder and scans its
 * direct children for a VirtualMachine whose name matches without regard to case. The first match
 * is written to Output, optionally tracked, and the connection is passed to
 * Classes.Utils.CloseConnection. Exceptions on the way, including the not-found cases, end in the
 * catch block, which records the error and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Gets and returns the specified virtual machine")]
    [Designer(typeof(VMGetSVCDesigner))]
    [DisplayName("VM Get")]
    [ShowInToolbox(true)]
    public sealed class VMGetSVC : RALVIDORActivityBase
    {
        //constructor
        public VMGetSVC()
        {
            // Defaults the location type to "Folder", so a caller who supplies only a Location ID
            // gets a folder reference without setting the type.
            LocationType = "Folder";
        }

        //properties
        [Browsable(true)]
        [DefaultValue("")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Category("Parameters"), DisplayName("Connection")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Specify the location (full-path) where you want to search for the virtual machine. For example: root/vm/folder/subfolder")]
        [Category("Parameters"), DisplayName("Location")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location
        {
            get;
            set;
        }
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Specify the ID of the location where you want to search. If you enter a value for this parameter, the 'Location' parameter is ignored")]
        [Category("Parameters"), DisplayName("Location ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID
        {
            get;
            set;
        }
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Enter the Name of the Virtual Machine")]
        [Category("Parameters"), DisplayName("VM Name")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMname
        {
            get;
            set;
        }
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Specify the type of the location (ex. 'Folder'). This parameter is used when the 'Location ID' parameter is not empty")]
        [Category("Parameters"), DisplayName("Location type")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationType
        {
            get;
            set;
        }
        [Description("Outputs the resulting VM ID. If the VM is not found, value is empty")]
        [Category("Read-Only Output"), DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        {
            get;
            set;
        }

        //execute function
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, the activity does nothing and Output is
            // never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                //Tracking
                try
                {
                    DateTime startTime = DateTime.Now;

                    // Turns the object bound to the Connection input into the Connect instance
                    // whose client serves every server call below; the same input is handed to
                    // CloseConnection at the end.
                    Classes.VMwareSVC.Connect Connection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference finalReference = new ManagedObjectReference();

                    ManagedObjectReference searchindex = Connection.sic.SearchIndex;
                    // A non-empty Location ID takes precedence: the reference is built directly
                    // from the ID and the Location type with no lookup, and the Location path is
                    // not read.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        finalReference.Type = LocationType.Get(context);
                        finalReference.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // With no ID, a path is required; null and the empty string both fail here
                        // before any server lookup.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // Resolves a full path such as root/vm/folder/subfolder to a reference; a
                        // null result is treated below as a missing location.
                        finalReference = Classes.VMwareSVC.findManagedObjectReferenceByPath(Connection.client, Location.Get(context));
                    }

                    bool found = false;
                    // if the requested location is found
                    if (finalReference != null)
                    {
                        // The cast assumes the reference names a Folder; a reference of another
                        // type makes the cast throw, and that failure is reported through the
                        // catch block.
                        var folderView = (Folder)Connection.client.GetView(finalReference, null);

                        // Only direct children are scanned, so a VM inside a subfolder of the
                        // location is not found; non-VM children such as nested folders are
                        // skipped by the type check.
                        for (int i = 0; i < folderView.ChildEntity.Length; i++)
                        {
                            if (folderView.ChildEntity[i].Type == "VirtualMachine")
                            {
                                var temp = (VirtualMachine)Connection.client.GetView(folderView.ChildEntity[i], null);
                                // Both names are lower-cased before comparing, so "Web01" matches
                                // "web01"; the loop breaks on the first match, so with duplicate
                                // names the earliest child wins.
                                if (temp.Name.ToLower() == VMname.Get(context).ToLower())
                                {
                                    Output.Set(context, folderView.ChildEntity[i].Value.ToString());
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Output", folderView.ChildEntity[i].Value.ToString(), context);
                                    }
                                    found = true;
                                    break;
                                }
                            }
                        }

                        // Reaching here without a match raises an error instead of leaving Output
                        // empty, so the run is reported through the catch block.
                        if (found == false)
                        {
                            throw new Exception("The virtual machine was not found.");
                        }

                        DateTime EndTime = DateTime.Now;
                        // Adds the Milliseconds and Seconds components of the elapsed span; an
                        // elapsed 2 s 345 ms gives 0.345 + 2 = 2.345.
                        double executionTime = (((TimeSpan)(EndTime - startTime)).Milliseconds / 1000D) + ((TimeSpan)(EndTime - startTime)).Seconds;
                        TrackData(string.Empty, "benchmark: " + executionTime.ToString() + " seconds", context);
                        Classes.Utils.CloseConnection(connection.Get(context), Connection);
                    }
                    else
                    {
                        TrackData(string.Empty, "The specified location was not found.", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                }
                catch (Exception ex)
                {
                    // The message always carries the exception text; inner exception details are
                    // appended on a new line only when present and non-empty.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData(string.Empty, error, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
