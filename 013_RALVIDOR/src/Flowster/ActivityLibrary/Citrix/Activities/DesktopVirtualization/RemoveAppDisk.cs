/*
 * Removes one AppDisk, identified by its Uid, by running Remove-AppLibAppDisk through a connection
 * produced by an earlier activity. Execute rejects a blank Uid, resolves the connection, builds
 * the one-line script from the decrypted and escaped server address and the escaped Uid, and sets
 * OutputStatus to true once the script returns. Any failure is tracked, sets OutputStatus to
 * false, and is rethrown only when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Remove AppDisk")]
    [CustomDescription("Removes the specified AppDisk")]
    [ActivityTreePath(@"Flowster Solutions/Desktop virtualization/Citrix XenDesktop\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemoveAppDiskDesigner))]
    public sealed class RemoveAppDisk : RALVIDORActivityBase
    {
        public RemoveAppDisk()
        {
        }
               
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Passed to the cmdlet as a quoted string after escaping; Execute checks only that the
        /// text is not blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("AppDisk Uid")]
        [Description("Specify the AppDisk Uid or use the output 'AppDisk Uid' from the 'GetAppDisk' activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AppDiskUid { get; set; }
        
        /// <summary>
        /// True after RunScript returns without throwing; false from the outer catch.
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
        /// Doubles the ASCII apostrophe and the four typographic single quotes so that the value
        /// stays inside a PowerShell single-quoted string; for example, x'y becomes x''y. Null is
        /// returned unchanged.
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
                    
                    // Thrown before the inner try, so this message reaches the outer catch without
                    // the PowerShell error prefix.
                    if (string.IsNullOrWhiteSpace(this.AppDiskUid.Get(context)))
                    {
                        throw new Exception("Please specify a valid AppDisk Uid");
                    }

                    DesktopVirtualizationConnection xenapp = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));
                   
                    try
                    {   
                        // The connection's Server value is decrypted with TripleDES, using a key
                        // read through Globals. Both values are escaped because each sits inside
                        // single quotes.
                        string cmdString1 = string.Format("Remove-AppLibAppDisk -AdminAddress '{0}' -AppDiskUid '{1}' ;", EscapeSingleQuoted(Decrypt.TripleDES(xenapp.Server, Globals.GetString(Globals.lsb))), EscapeSingleQuoted(this.AppDiskUid.Get(context)));
                        xenapp.RunScript(cmdString1, true);

                        //Outputs
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The specified App Disk has been removed", context);
                        }

                        // Reached only if RunScript returned without throwing.
                        this.OutputStatus.Set(context, true);
                    }
                    catch (Exception innerEx)
                    {
                        // Rethrows with the prefix as a new exception without the original
                        // attached, so the outer catch has no InnerException to add.
                        TrackData("", " Powershell invoke error: " + innerEx.Message, context);
                        throw new Exception(" Powershell invoke error: " + innerEx.Message);

                    }
                    // Runs only when the inner block succeeds, because its catch always throws.
                    HelperXenapp.CloseConnection(this.connection.Get(context), xenapp);
                }
                catch (Exception e)
                {
                    // Covers validation, connection and script failures alike.
                    this.OutputStatus.Set(context, false);
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the activity completes and callers must read
                    // OutputStatus to detect the failure.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
