/*
 * Finds a Hyper-V virtual machine's ID from its display name by querying Msvm_ComputerSystem over
 * an existing WMI connection. The Name property of the first match is written to VMUID. The name
 * is escaped with EscapeWql before it goes into the WQL string literal, and errors are tracked and
 * rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.Management;
    using RALVIDOR.Helpers.Cryptography;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

    // Use the first "ActivityTreePath" attribute to show the created activity in different activtiy groups in Visual Studio.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")] // The icon represented in the Visual Studio toolbox tree
    [DisplayName("Get VM Id By Name")] // The name that is displayed under the Visual Studio Activities toolbox node.
    [CustomDescription("Gets virtual machine id by name")] // The description that is displayed under the Visual Studio Activities toolbox node.
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")] // Defines where the activity appears in the Flowster Toolbox
    [ShowInToolbox(true)]
    [Designer(typeof(GetUserRoleDesigner))]
    public sealed class GetVMIdByName : RALVIDORActivityBase
    {
        public GetVMIdByName()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the virtual machine name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output VM ID")]
        [Description("Outputs the virtual machine ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> VMUID { get; set; }

        /// <summary>
        /// Doubles backslashes before escaping single quotes, so the quotes' new backslashes are
        /// not doubled again. For example, Bob's\VM becomes Bob\'s\\VM, and null stays null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        #region chk
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope connectionscope;

                    connectionscope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // A null name becomes an empty literal, because string concatenation treats
                    // null as empty, so the query then looks for an empty ElementName.
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem where elementname = '" + EscapeWql(VMName.Get(context)) + "'");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(connectionscope, query);
                    // WMI property names are not case-sensitive, so "name" reads the Name
                    // property. The loop stops after the first row, so with duplicate display
                    // names, whichever row WMI returns first decides the ID.
                    foreach (ManagementObject vmIntegration in searcher.Get())
                    {
                        VMUID.Set(context, vmIntegration["name"].ToString());
                        break;
                    }

                    // A name that matches no VM raises no error; the loop above simply does not
                    // set VMUID, and tracking reads whatever value it holds.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("VM Id", VMUID.Get(context), context);
                    }

                    Helper.CloseConnection(connection.Get(context), connectionscope);
                }
                catch (Exception ex)
                {
                    string outputMessage;

                    // Appends the inner exception's full ToString, with type and stack trace, when
                    // one exists.
                    outputMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        outputMessage = outputMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", outputMessage, context);
                    // Only StopOnError set to Yes turns the tracked error into a workflow fault;
                    // otherwise the activity ends normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(outputMessage);
                    }
                }
            }
        }
        #endregion
    }
}
