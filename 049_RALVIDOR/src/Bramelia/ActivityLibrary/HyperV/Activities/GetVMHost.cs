/*
 * Reads the FullyQualifiedDomainName entry from a Hyper-V virtual machine's key-value exchange
 * data through WMI. Execute resolves the scope and the VM, then requires exactly one related
 * Msvm_KvpExchangeComponent. It parses each GuestIntrinsicExchangeItems entry as a CIM-XML
 * instance with XPath. The matching Data value becomes OutputHost, and the connection is closed
 * afterwards.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using System.Xml.XPath;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get VM Host")]
    [CustomDescription("Gets the host of a HyperV virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.GetVMHostDesigner))]
    public sealed class GetVMHost : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// This is an empty string when no exchange item is named FullyQualifiedDomainName.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Host")]
        [Description("Outputs the Host name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputHost { get; set; }

        public GetVMHost()
            : base()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                String Host = string.Empty;
                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                ManagementObject objVMOperationalStatus = RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.GetTargetComputer(VMName.Get(context), scope);
                // Collects the exchange components associated with the VM.
                ManagementObjectCollection nevr = objVMOperationalStatus.GetRelated("Msvm_KvpExchangeComponent");
                // Zero components and more than one are treated alike. The exception goes to the
                // catch below, so the error is tracked and rethrown only under StopOnError.
                if (nevr.Count != 1)
                    throw new Exception("No Host could be found for the specified virtual machine");
                // Because the count is exactly one, this loop runs once.
                foreach (ManagementObject ob in nevr)
                {
                    // Each entry is a separate XML instance string. If the property is null, the
                    // inner foreach throws into the catch.
                    string[] items = (string[])ob["GuestIntrinsicExchangeItems"];
                    foreach (var item in items)
                    {
                        // Every entry is parsed on its own, so a malformed entry throws into the
                        // catch even if a later entry holds the name.
                        XPathDocument xpd = new XPathDocument(new StringReader(item));
                        XPathNavigator xnv = xpd.CreateNavigator();
                        // The match requires a Name property whose VALUE text is exactly
                        // FullyQualifiedDomainName. Any other entry returns null and is skipped.
                        xnv = xnv.SelectSingleNode("/INSTANCE/PROPERTY[@NAME='Name']/VALUE[child::text() = 'FullyQualifiedDomainName']");
                        if (xnv != null)
                        {
                            // The absolute path looks again from this entry's document root and
                            // reads the text of its Data property. If Data has no text node, xnv
                            // is null and reading Value throws into the catch.
                            xnv = xnv.SelectSingleNode("/INSTANCE/PROPERTY[@NAME='Data']/VALUE/child::text()");
                            Host = xnv.Value; ;
                            // This break leaves only the inner loop, which is enough because the
                            // outer loop has one component.
                            break;
                        }
                    }
                }
                // OutputHost receives the Data text exactly as stored in the entry, or an empty
                // string if no entry matched.
                OutputHost.Set(context, Host);
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    this.TrackData("Host", Host, context);
                }
                objVMOperationalStatus.Dispose();
                //Close Connection
                Helper.CloseConnection(connection.Get(context), scope);
            }
            catch (Exception OutEx)
            {
                string ErrorMes = "An error has occurred. The error is \"" + OutEx.Message.ToString() + "\"";
                if (OutEx.InnerException != null && OutEx.InnerException.ToString().Length > 0)
                    ErrorMes += "\nAdditional error info: \"" + OutEx.InnerException.ToString() + "\"";
                this.TrackData("", ErrorMes, context);
                // With StopOnError not Yes, a missing component or a parse failure is only
                // tracked, and OutputHost stays unset.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ErrorMes);
                }
            }
        }
    }
}
