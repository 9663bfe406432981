/*
 * Writes a value into a vCenter custom field (annotation) on a managed object and creates the
 * field definition when no matching one exists. Execute gets the live connection and builds a
 * ManagedObjectReference from the object type and ID. It checks the reference and the annotation
 * name, then reads the CustomFieldsManager view. It looks for a definition with that name scoped
 * to the type or to no type, adds a definition if none matches, and writes the value with
 * SetField. Elapsed time is tracked and the connection closed; any exception becomes a tracked
 * message, rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Annotation")]
    [CustomDescriptionAttribute("Sets value for the specified Annotation of selected object (Virtual machine, ..)")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(SetAnnotationSVCDesigner))]
    public sealed class SetAnnotationSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults the object type to the VirtualMachine name, so a new activity targets a VM and
        /// Execute takes the ID-conversion branch.
        /// </summary>
        public SetAnnotationSVC()
        {
            VMwareType = VMwareTypeEditor.VMwareType.VirtualMachine.ToString();
        }

        /// <summary>
        /// Whatever the Connect to host activity produced; Execute hands it to
        /// Utils.PersistanceConnectionCheck for the live connection and later to
        /// Utils.CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Matched by exact, case-sensitive equality against existing definition names; a blank or
        /// whitespace value makes Execute throw before any server call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Annotation Name")]
        [Description("Enter the Name of the Custom Attribute that you want to set")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> annotation
        {
            get;
            set;
        }

        /// <summary>
        /// Not required, so a null or empty value goes straight to SetField.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Annotation new value")]
        [Description("Enter the new value for the annotation")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> annotationValue
        {
            get;
            set;
        }

        /// <summary>
        /// For VirtualMachine the value is run through VMwareSVC.getVMidFromCustomString; for other
        /// types it is used as the raw managed object ID.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Object ID")]
        [Description("Specify the ID of the Object for which the Annotation is to be edited")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> ObjectID
        {
            get;
            set;
        }


        /// <summary>
        /// Becomes ManagedObjectReference.Type and also scopes both the field lookup and any newly
        /// created definition.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Object type")]
        [Description("Specify the type of the Object (Folder, VirtualMachine, ..)")]
        [Browsable(true)]
        [Editor(typeof(VMwareTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> VMwareType { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is not enabled, Execute returns without contacting the server.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime start = DateTime.Now;
                    VMwareSVC.Connect mycon = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference obj = new ManagedObjectReference();

                    obj.Type = VMwareType.Get(context);
                    // Only VirtualMachine IDs are converted; every other type uses the ID as
                    // given.
                    if(VMwareType.Get(context) == VMwareTypeEditor.VMwareType.VirtualMachine.ToString())
                    {
                        obj.Value = VMwareSVC.getVMidFromCustomString(ObjectID.Get(context));
                    }
                    else
                    {
                        obj.Value = ObjectID.Get(context);
                    }
                    

                    // Checked after conversion, so a VM ID that the helper maps to blank is
                    // rejected here too.
                    if (String.IsNullOrWhiteSpace(obj.Value) ||
                            String.IsNullOrWhiteSpace(obj.Type))
                        throw new Exception("The specified Object is invalid.");

                    if (String.IsNullOrWhiteSpace(annotation.Get(context)))
                        throw new Exception("The specified Annotation Name is invalid.");

                    // Fetches the server's custom fields manager through the reference held in the
                    // connection's service content.
                    CustomFieldsManager cfm = (CustomFieldsManager)
                        mycon.client.GetView(
                            mycon.sic.CustomFieldsManager, null
                        );

                    // -1 means no matching definition; the lookup or the creation below replaces
                    // it with a real key.
                    int cfdKey = -1;
                    if (cfm.Field != null && cfm.Field.Count() != 0)
                    {
                        // A definition matches when its name equals the annotation and its
                        // ManagedObjectType equals the target type or is blank (a field for all
                        // types); the first match wins, e.g. annotation "Owner" reuses an existing
                        // global "Owner" field.
                        var test = cfm.Field
                            .Where(x => x.Name == annotation.Get(context) && (x.ManagedObjectType == obj.Type || String.IsNullOrWhiteSpace(x.ManagedObjectType)))
                            .FirstOrDefault();
                        
                        if (test != null)
                        {
                            cfdKey = test.Key;
                        }
                        
                    }

                    if (cfdKey == -1)
                    {
                        // Creates the field for this object type, with both policies requiring
                        // Global.ManageCustomFields for every operation; if creation throws, the
                        // exception is discarded and cfdKey is still -1 when SetField runs.
                        try
                        {
                            cfdKey = cfm.AddCustomFieldDef(annotation.Get(context), obj.Type,
                                new PrivilegePolicyDef() {
                                        CreatePrivilege = "Global.ManageCustomFields",
                                        DeletePrivilege = "Global.ManageCustomFields",
                                        UpdatePrivilege = "Global.ManageCustomFields",
                                        ReadPrivilege = "Global.ManageCustomFields"
                                 }, new PrivilegePolicyDef()
                                    {
                                        CreatePrivilege = "Global.ManageCustomFields",
                                        DeletePrivilege = "Global.ManageCustomFields",
                                        ReadPrivilege = "Global.ManageCustomFields",
                                        UpdatePrivilege = "Global.ManageCustomFields"
                                    }
                                ).Key;
                        }
                        catch
                        {

                        }
                        
                    }

                    // Writes the value under the resolved key on the target object.
                    cfm.SetField(
                        obj,
                        cfdKey,
                        annotationValue.Get(context)
                    );

                    DateTime end = DateTime.Now;
                    // Adds the Seconds and Milliseconds parts of the elapsed span; e.g. 2 s 345 ms
                    // gives 345/1000 + 2 = 2.345.
                    double delta = (end - start).Milliseconds / 1000d + (end - start).Seconds;
                    TrackData("", "benchmark: " + delta + " seconds", context);

                    // Reached only when every earlier step succeeded.
                    Classes.Utils.CloseConnection(connection.Get(context), mycon);
                }
                catch (Exception e)
                {
                    // The inner exception's full ToString is appended when present.
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (null != e.InnerException && e.InnerException.ToString().Length > 0)
                        msg = msg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }

}
