/*
 * Adds a number of machines from a catalog to a delivery group. It builds one
 * Add-BrokerMachinesToDesktopGroup PowerShell command and runs it over the connection object that
 * an earlier connect activity produced. Execute resolves that connection through HelperXenapp,
 * escapes all four spliced values into single-quoted PowerShell literals, runs the script, then
 * closes the connection through HelperXenapp. Failures are wrapped twice and tracked, and they are
 * rethrown only when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Tracking;
using System.Data;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Runtime.CompilerServices;
using System.Management.Automation;
using System.Management.Automation.Language;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Machines to Delivery Group")]
    [CustomDescription("Add existing XenApp machine(s) to a Delivery Group")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenApp 5.x")]
    [ShowInToolbox(false)]
    [Designer(typeof(AddMachineToDeliveryGroupDesigner))]
    public sealed class AddMachineToDeliveryGroup : RALVIDORActivityBase
    {
        public AddMachineToDeliveryGroup() : base()
        {
        }

        /// <summary>
        /// Typed as object so it can hold whichever object the connect activity outputs; Execute
        /// hands it to HelperXenapp.CheckPersistanceConnection to obtain a
        /// DesktopVirtualizationConnection.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("Connection Object – bind to the output of a XenAppConnect activity")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Delivery Group"), Description("Enter the Delivery Group Name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeliveryGroup
        {
            get;
            set;
        }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Catalog Name"), Description("Enter the Catalog Name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string and pasted into the script as a quoted -Count literal, so no numeric
        /// check happens here; a value of 5 becomes -Count '5', and any conversion or rejection is
        /// left to the cmdlet.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Number Of Machines"), Description("Enter the number of machines to add to the Delivery Group")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NumberOfMachines
        {
            get;
            set;
        }

        /// <summary>
        /// Sends data to the workflow's tracking participants as a single custom tracking record
        /// named "*".
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*");

            record.Data.Add("", data);
            context.Track(record);

        }

        /// <summary>
        /// Doubles embedded single quotes, so O'Neil becomes O''Neil and cannot close the
        /// surrounding '...' literal early; null is returned unchanged, and C# string concatenation
        /// then turns it into an empty '' argument.
        /// </summary>
        private static string EscapeForPowerShell(string value)
        {
            return value == null ? null : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the activity does nothing at all, not even
            // tracking.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Resolved outside the inner try, so a failure here skips the Powershell
                    // invoke prefix and goes straight to the outer handler.
                    Classes.DesktopVirtualizationConnection persistObject = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // The server stored in the connection is decrypted with the key from
                        // Globals before it is used as -AdminAddress.
                        string script = @"Add-BrokerMachinesToDesktopGroup -Catalog '" + EscapeForPowerShell(CatalogName.Get(context)) + "' -DesktopGroup '" + EscapeForPowerShell(DeliveryGroup.Get(context)) + "' -Count '" + EscapeForPowerShell(NumberOfMachines.Get(context)) + "' -AdminAddress '" + EscapeForPowerShell(Decrypt.TripleDES(persistObject.Server, Globals.GetString(Globals.lsb))) + @"';";

                        persistObject.RunScript(script, false);

                        // Reached only when RunScript returns normally; a thrown script error
                        // jumps to the catch below without this call.
                        HelperXenapp.CloseConnection(connection.Get(context), persistObject);
                    }
                    catch (Exception Ex)
                    {
                        TrackData("", " Powershell invoke error: " + Ex.Message, context);

                        // The new exception has no InnerException, so the outer handler tracks a
                        // second message of the form: An error has occurred. The error is "
                        // Powershell invoke error: X".
                        throw new Exception(" Powershell invoke error: " + Ex.Message);
                    }
                }
                catch (Exception Ex)
                {


                    string sCatchMessage = "An error has occurred. The error is \"" + Ex.Message.ToString() + "\"";


                    if (Ex.InnerException != null && Ex.InnerException.ToString().Length > 0)
                    {

                        sCatchMessage += "\nAdditional error info: \"" + Ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", sCatchMessage, context);

                    // With StopOnError not set to Yes, the error is only tracked and the workflow
                    // carries on as if the activity had succeeded.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(sCatchMessage));
                    }
                }
            }
        }
    }
}
