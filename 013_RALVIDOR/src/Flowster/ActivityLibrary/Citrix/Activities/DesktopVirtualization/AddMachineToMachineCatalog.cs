/*
 * Adds an existing machine to a named Citrix machine catalog. It builds a two-command PowerShell
 * script and runs it over the connection passed in from an earlier connect activity. The script
 * looks up the catalog first and passes its Uid to the command that creates the machine. Both
 * commands target the server address decrypted from the connection. Failures are tracked, and the
 * base class StopOnError setting decides whether they are rethrown or absorbed.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Machine to Machine Catalog")]
    [CustomDescriptionAttribute("Adds an existing XenApp machine to a Machine Catalog")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenApp 5.x")]
    [ShowInToolbox(false)]
    [Designer(typeof(AddMachineToMachineCatalogDesigner))]

    public sealed class AddMachineToMachineCatalog : RALVIDORActivityBase
    {
        public AddMachineToMachineCatalog()
            : base()
        {
        }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Connection Object – bind to the output of a XenAppConnect activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine SID")]
        [Description("SID of an existing XenApp Server (use GetEntrySID as an input)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineSID { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Catalog Name")]
        [Description("Enter the Machine Catalog Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        /// <summary>
        /// Writes data as a custom tracking record named "*", stored under an empty key, so it
        /// reaches the workflow's tracking participants.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            var myRecord = new System.Activities.Tracking.CustomTrackingRecord("*") { Data = { { "", data } } };
            context.Track(myRecord);
        }

        /// <summary>
        /// Doubles every ASCII and typographic single quote, since PowerShell treats all of them as
        /// single-quote delimiters, so the value stays literal inside '...'. For example, O'Brien
        /// becomes O''Brien. A null value yields an empty string.
        /// </summary>
        private static string EscapeScriptValue(string value)
        {
            var escaped = new StringBuilder();
            foreach (char c in value ?? "")
            {
                if ("'\u2018\u2019\u201A\u201B".IndexOf(c) >= 0)
                {
                    escaped.Append(c);
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs and no error is tracked unless the base class Enabled setting is Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The bound connection object is turned into the object that runs scripts, and
                    // later it is handed back to CloseConnection together with the same input.
                    var dvc = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // $CatalogUid holds the catalog found by name. The catalog name is escaped
                        // because it sits between single quotes, and the admin address is the
                        // server decrypted from dvc.Server.
                        string script ="$CatalogUid = Get-BrokerCatalog -Name '"+EscapeScriptValue(CatalogName.Get(context))+ "' -AdminAddress '"+Decrypt.TripleDES(dvc.Server, Globals.GetString(Globals.lsb))+"'; ";
                        // The machine named by MachineSID is created in the catalog through
                        // $CatalogUid.Uid. Both commands go out in one script, so the lookup is
                        // done before New-BrokerMachine reads it.
                        script += "New-BrokerMachine -MachineName '"+EscapeScriptValue(MachineSID.Get(context))+ "' -CatalogUid $CatalogUid.Uid -AdminAddress '"+ Decrypt.TripleDES(dvc.Server, Globals.GetString(Globals.lsb)) +"';";
                        
                        dvc.RunScript(script, false);
                        // The connection is closed only after a successful run, because an
                        // exception jumps straight to the catch below.
                        HelperXenapp.CloseConnection(connection.Get(context), dvc);
                    }
                    catch (Exception ex)
                    {
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        // Rethrows with a prefix so the outer handler can track the message again
                        // and apply StopOnError.
                        throw new System.Exception(" Powershell invoke error: " + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    string strErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // An exception rethrown by the inner handler carries no InnerException. This
                    // extra detail therefore appears only for errors raised outside it, such as
                    // from CheckPersistanceConnection.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", strErrorMessage, context);
                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new System.Exception(strErrorMessage); }
                }
            }
        }
    }
}
