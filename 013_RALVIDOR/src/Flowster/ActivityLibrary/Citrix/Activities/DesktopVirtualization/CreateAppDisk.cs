/*
 * Creates an AppDisk through PowerShell, using a connection object produced by an earlier workflow
 * activity. Execute checks the name, hosting unit and size, then builds one script. The script
 * looks up the catalog by name, picks a free machine in it, and passes that machine's SID to
 * New-AppLibAppDisk. It then runs the script and sets OutputStatus. Each user value placed in
 * quotes goes through EscapeSingleQuoted first. Failures are tracked and set OutputStatus to
 * false, and they are rethrown only when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Management.Automation;

using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create AppDisk")]
    [CustomDescription("Creates a new AppDisk")]
    [ActivityTreePath(@"Flowster Solutions/Desktop virtualization/Citrix XenDesktop\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateAppDiskDesigner))]
    public sealed class CreateAppDisk : RALVIDORActivityBase
    {
        public CreateAppDisk()
        {            
            // Stores the text of the False enum member. Execute adds -RunAsynchronously only when
            // this text equals the True member, so by default the script waits for the cmdlet to
            // finish.
            RunAsynchronously = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }
                
        /// <summary>
        /// Passed as a plain object and resolved by HelperXenapp.CheckPersistanceConnection into
        /// the connection whose Server and RunScript Execute uses.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used only in the Get-BrokerCatalog filter. Execute does not check it for blank text, so
        /// an empty value gives the filter Name -eq ''.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Catalog Name")]
        [Description("Specify the name of the catalog the AppDisk machine is a member of.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CatalogName { get; set; }


        /// <summary>
        /// Execute rejects blank text and escapes the value before quoting it; the characters
        /// listed in the description are not checked by this code.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the new AppDisk's name. This must be a name that is not being used by an existing AppDisk, and it must not contain any of the following characters \\/;:#.*?=<>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AppDiskName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host Name")]
        [Description("Specify the name of the hosting unit used for AppDisk. E.g. 'AppDisk'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> HostingUnitName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Specify the new AppDisk's description")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AppDiskDescription { get; set; }

        /// <summary>
        /// Execute requires a value above zero and inserts it unquoted, so 3072 becomes -DiskSizeMB
        /// 3072.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Disk Size MB")]
        [Description("Specify the new AppDisk's size in megabytes (MB). E.g. '3072' for 3 GB")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> AppDiskSizeMB { get; set; }

        /// <summary>
        /// Compared as text with the True enum member; any other value, including blank or null,
        /// leaves the switch out.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Run Asynchronously")]
        [Description("Set to 'true' if you don't want to wait for the operation to finish")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String RunAsynchronously { get; set; }

        /// <summary>
        /// Set to true only after RunScript returns without throwing, and set to false in the outer
        /// catch.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        /// <summary>
        /// Posts the text to tracking participants as a custom record named "*", with the text
        /// stored under an empty key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }

        /// <summary>
        /// Makes a value safe inside a PowerShell single-quoted string by doubling the ASCII
        /// apostrophe and the four typographic single quotes, which PowerShell also treats as quote
        /// marks. For example, O'Neil becomes O''Neil. Null stays null, and string.Format then
        /// writes it as nothing between the quotes.
        /// </summary>
        private static string EscapeSingleQuoted(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''").Replace("\u2018", "\u2018\u2018").Replace("\u2019", "\u2019\u2019").Replace("\u201A", "\u201A\u201A").Replace("\u201B", "\u201B\u201B");
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // These checks run before the inner try, so their exceptions reach the outer
                    // catch directly, without the PowerShell error prefix.
                    if (string.IsNullOrWhiteSpace(this.AppDiskName.Get(context)))
                    {
                        throw new Exception("Please specify a valid AppDisk name");
                    }

                    if (string.IsNullOrWhiteSpace(this.HostingUnitName.Get(context)))
                    {
                        throw new Exception("Please specify a valid Hosting Unit name");
                    }

                    if (this.AppDiskSizeMB.Get(context) <= 0)
                    {
                        throw new Exception("Please specify a valid AppDisk size in MB");
                    }
                    
                    DesktopVirtualizationConnection xenapp = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));
                    try
                    {
                        
                        // Optional switches collect here. With description Test and
                        // RunAsynchronously True, the result is " -AppDiskDescription 'Test'
                        // -RunAsynchronously". With neither, it stays empty.
                        string parameterList = "";

                        if (!string.IsNullOrWhiteSpace(this.AppDiskDescription.Get(context)))
                        {
                            parameterList = string.Format(" -AppDiskDescription '{0}'", EscapeSingleQuoted(this.AppDiskDescription.Get(context)));
                        }

                        if (!string.IsNullOrWhiteSpace(this.RunAsynchronously))
                        {
                            if( this.RunAsynchronously == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                            {
                                parameterList = parameterList + " -RunAsynchronously";
                            }
                        }

                        // The connection's Server value is decrypted with TripleDES, using a key
                        // read through Globals. It is escaped once and then reused in all three
                        // cmdlets.
                        string adminAddress = EscapeSingleQuoted(Decrypt.TripleDES(xenapp.Server, Globals.GetString(Globals.lsb)));
                        string newAppDiskCmd1 = "$cat=Get-BrokerCatalog  -AdminAddress '" + adminAddress + "' -Filter {(Name -eq '" + EscapeSingleQuoted(this.CatalogName.Get(context)) + "')};";
                        // Picks the first machine in that catalog that is not reserved and not
                        // assigned to a desktop group, and keeps it in $machine for the next
                        // statement.
                        newAppDiskCmd1 = newAppDiskCmd1 + "$machine =Get-BrokerMachine  -AdminAddress '" + adminAddress + "' | Where-Object {  ((($_.CatalogUid -eq $cat.Uid) -and($_.IsReserved -ne $true)) -and($_.DesktopGroupUid -eq $null))} | Select-Object -first 1;";
                        // parameterList goes last; each of its entries already starts with a
                        // space.
                        newAppDiskCmd1 = newAppDiskCmd1 + string.Format("New-AppLibAppDisk -AdminAddress '{0}' -AppDiskName '{1}' -DiskSizeMB {2} -HostingUnitName '{3}' -PreparationMachine $machine.SID {4} ;", adminAddress, EscapeSingleQuoted(this.AppDiskName.Get(context)), this.AppDiskSizeMB.Get(context), EscapeSingleQuoted(this.HostingUnitName.Get(context)), parameterList);
                        
                        // All statements run as one script, so $cat and $machine are still in
                        // scope when New-AppLibAppDisk reads $machine.SID.
                        xenapp.RunScript(newAppDiskCmd1, true);

                        //Outputs
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The new App Disk has been added", context);
                        }

                        this.OutputStatus.Set(context, true);
                    }
                    catch (Exception innerEx)
                    {
                        // Tracks the message, then rethrows it with the same prefix as a new
                        // exception. The original exception is not attached, so the outer catch
                        // sees no InnerException for it.
                        TrackData("", " Powershell invoke error: " + innerEx.Message, context);
                        throw new Exception(" Powershell invoke error: " + innerEx.Message);

                    }
                    // Runs only when the inner block succeeds, because the catch above always
                    // throws.
                    HelperXenapp.CloseConnection(this.connection.Get(context), xenapp);
                }
                catch (Exception e)
                {
                    // Any failure, from validation, connection lookup or the script, ends here
                    // with OutputStatus false.
                    this.OutputStatus.Set(context, false);
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the activity completes normally after tracking,
                    // and callers must check OutputStatus.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
