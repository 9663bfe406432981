/*
 * Creates a virtual machine from a vSphere Content Library item by building a short PowerCLI
 * script and running it through the shared connection object. Execute checks the name inputs and
 * quotes each user value with QuoteForPowerShell before splicing it into the script. When both the
 * item Id and its Name are given, the Id is used. The first object the script returns is flattened
 * into string key/value pairs, which become the Output argument and, when tracking is on, tracked
 * lines. Any failure during the run becomes a tracked message, which is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Virtual Machine from Content Library Template")]
    [CustomDescription("Creates a new Virtual Machine from the specified Content Library Template")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Content Library")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(AddVMFromLibraryTemplateDesigner))]
    public sealed class CreateVMFromContentLibraryTemplate : RALVIDORActivityBase
    {
        public CreateVMFromContentLibraryTemplate() : base()
        {
            // Stores the enum name "False" as text. Execute treats only the exact string from
            // TrueFalse.True.ToString() as a request to run remotely, so any other value runs
            // locally.
            this.UseRemotely = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New VM Name")]
        [Description("Specify a Name for the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM host")]
        [Description("Specify the virtual machine host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMHost { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the Content Library Template name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LibraryName { get; set; }

        /// <summary>
        /// Takes precedence in Execute. A non-blank Id selects the -Id form of
        /// Get-ContentLibraryItem, and LibraryName is then left out of the script.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Id")]
        [Description("Specify the Content Library Template ID. If this parameter is specified the 'Name' parameter will be ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LibraryId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Use Remote Connection")]
        [Description("Choose whether to execute remotely via invoke-command on the vmware host")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [ShowDropDown(true)]
        public string UseRemotely { get; set; }

        /// <summary>
        /// Assigned only when the script returns a non-null first object. On the failure branch it
        /// is not assigned.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of KeyValuePairs containing the new virtual machine properties. To use the elements of the collection, use the 'Get KeyValuePair' activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> Output { get; set; }

        // wraps a value in a PowerShell single-quoted literal so it cannot alter the script
        private static string QuoteForPowerShell(string value)
        {
            // Null and empty strings are returned unchanged rather than as '', so a missing value
            // puts nothing after the cmdlet parameter in the script.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder quoted = new StringBuilder("'");
            foreach (char c in value)
            {
                quoted.Append(c);
                // Doubles every single quote, including the typographic variants U+2018 to U+201B
                // that PowerShell also accepts as quote marks. For example, O'Brien becomes
                // 'O''Brien'.
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                {
                    quoted.Append(c);
                }
            }
            quoted.Append('\'');
            return quoted.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing and leaves Output unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Turns the workflow's connection value into a usable connection. The same
                    // input value is passed again to CloseConnection at the end of the successful
                    // path.
                    VMwareSVC.Connect myconn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // validate the inputs
                    if (string.IsNullOrWhiteSpace(this.vmName.Get(context)))
                    {
                        throw new Exception("Please specify a new virtual machine name");
                    }
                    // Only one of the two library identifiers is required. VMHost is not checked
                    // here and goes to the script as given.
                    if (string.IsNullOrWhiteSpace(this.LibraryName.Get(context)) &&
                        string.IsNullOrWhiteSpace(this.LibraryId.Get(context)))
                    {
                        throw new Exception("Please specify a valid content library name or id");
                    }

                    // build the powershell query
                    var query = string.Format("$myVMHost = Get-VMHost {0} ;", QuoteForPowerShell(this.VMHost.Get(context)));
                    // Example: Id abc, host h1 and name vm1 produce "$myVMHost = Get-VMHost 'h1'
                    // ;Get-ContentLibraryItem –Id 'abc' | New-VM –Name 'vm1' –VMHost $myVMHost
                    // -Confirm:$false; ". The -Confirm:$false switch suppresses PowerShell's
                    // confirmation prompt.
                    if (!string.IsNullOrWhiteSpace(this.LibraryId.Get(context)))
                    {
                        query += string.Format("Get-ContentLibraryItem –Id {0} | New-VM –Name {1} –VMHost $myVMHost  -Confirm:$false; ",
                            QuoteForPowerShell(this.LibraryId.Get(context)), QuoteForPowerShell(this.vmName.Get(context)));
                    }
                    else
                    {
                        query += string.Format("Get-ContentLibraryItem –Name {0} | New-VM –Name {1} –VMHost $myVMHost -Confirm:$false; ",
                            QuoteForPowerShell(this.LibraryName.Get(context)), QuoteForPowerShell(this.vmName.Get(context)));
                    }

                    //run the query
                    Collection<PSObject> psOutput = myconn.RunScript(query, this.UseRemotely == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString(), true);

                    // Only the first object in the pipeline output is inspected. An empty
                    // collection makes the indexer throw, which is handled by the catch block
                    // below.
                    if (psOutput[0] != null)
                    {
                        Collection<KeyValuePair<string, string>> _myOutput = new Collection<KeyValuePair<string, string>>();
                        foreach (PSPropertyInfo psInfo in psOutput[0].Properties)
                        {
                            // The as-cast yields null for non-string property values, so numeric,
                            // boolean and object properties are dropped along with blank strings.
                            // Only non-blank string properties reach Output.
                            if (!string.IsNullOrWhiteSpace(psInfo.Value as string))
                            {
                                _myOutput.Add(new KeyValuePair<string, string>(psInfo.Name, psInfo.Value.ToString()));
                            }
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (var o in _myOutput)
                            {
                                // Each pair is tracked as a single "Key:Value" line with an empty
                                // label.
                                TrackData("", o.Key + ":" + o.Value, context);
                            }
                        }

                        Output.Set(context, _myOutput);
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Failed to create the new virtual machine", context);
                        }
                    }

                    // Reached only when nothing above threw.
                    Classes.Utils.CloseConnection(connection.Get(context), myconn);
                }
                catch (Exception e)
                {
                    string errMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // Appends the inner exception's full ToString text, including its stack trace,
                    // on a new line.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMessage, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with Output unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }
    }
}
