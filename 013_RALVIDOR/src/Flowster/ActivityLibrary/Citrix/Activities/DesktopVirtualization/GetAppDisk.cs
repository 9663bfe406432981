/*
 * Reads one AppDisk by name through PowerShell and publishes its Uid and its properties as
 * workflow outputs. Execute rejects a blank name and resolves the connection. It then runs a
 * script that stores the AppDisk in a variable and emits its Uid first and the whole object
 * second. That order decides which element of the returned collection feeds each output. Errors
 * are tracked and rethrown only when StopOnError is Yes; no status output is set either way.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Management.Automation;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get AppDisk")]
    [CustomDescription("Gets the specified AppDisk")]
    [ActivityTreePath(@"Flowster Solutions/Desktop virtualization/Citrix XenDesktop\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetAppDiskDesigner))]
    public sealed class GetAppDisk : RALVIDORActivityBase
    {
        public GetAppDisk()
        {
        }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the AppDisk name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AppDiskName { get; set; }
       

        /// <summary>
        /// Filled from the second script result, keeping only properties whose value is a non-blank
        /// string.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output AppDisk")]
        [Description("Outputs a collection of KeyValuePairs containing the AppDisk properties. To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: 'AppDiskUid', 'AppDiskName', 'Description', 'HostingUnitUid', 'HostingUnitName', etc")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<String,String>>> OutputAppDisk { get; set; }

        /// <summary>
        /// Filled from the first script result, converted with ToString.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output AppDisk Uid")]
        [Description("Outputs the AppDisk Uid")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputAppDisksUid { get; set; }

      /// <summary>
      /// Posts the text to tracking participants as a custom record named "*", with the text stored
      /// under an empty key.
      /// </summary>
      private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("",data);
            context.Track(record);
        }

        /// <summary>
        /// Doubles the ASCII apostrophe and the four typographic single quotes so that the value
        /// stays inside a PowerShell single-quoted string; for example, a'b becomes a''b. Null is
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
                    if (string.IsNullOrWhiteSpace(this.AppDiskName.Get(context)))
                    {
                        throw new Exception("Please specify a valid AppDisk name");
                    }
                    DesktopVirtualizationConnection xenapp = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));
                    try
                    {   
                        // The server address is decrypted with TripleDES, using a key read through
                        // Globals, then escaped together with the name before both are quoted.
                        string cmdString1 = string.Format("$appdisk =Get-AppLibAppDisk -AdminAddress '{0}' -AppDiskName '{1}' ;", EscapeSingleQuoted(Decrypt.TripleDES(xenapp.Server, Globals.GetString(Globals.lsb))), EscapeSingleQuoted(this.AppDiskName.Get(context)));
                        // Emitting the Uid before the object fixes the layout of the results:
                        // element 0 is the Uid and element 1 is the AppDisk.
                        cmdString1 = cmdString1 + "$appdisk.AppDiskUid;";
                        cmdString1 = cmdString1 + "$appdisk;";          
                        
                        // Execute reads elements 0 and 1 of this collection by position, following
                        // the emit order above.
                        Collection<PSObject> output1 = xenapp.RunScript(cmdString1, true);

                        //Outputs
                        if (output1[0] != null)
                        {
                            //Output the AppDisk Uid
                            string ov1 = output1[0].BaseObject.ToString();
                            // Set before the property check, so the Uid output is filled even when
                            // no properties are kept.
                            this.OutputAppDisksUid.Set(context, ov1);
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("AppDisk Uid", ov1, context);
                            }

                            //Output AppDisk Properties  
                            if (output1[1] != null)
                            {
                                Collection<KeyValuePair<string, string>> ov2 = new Collection<KeyValuePair<string, string>>();
                                foreach (PSPropertyInfo p in output1[1].Properties)
                                {
                                    // p.Value as String yields null for values that are not
                                    // strings, so numbers, GUIDs and nested objects are skipped
                                    // along with blank strings.
                                    if (!String.IsNullOrWhiteSpace(p.Value as String))
                                    {
                                        ov2.Add(new KeyValuePair<string, string>(p.Name, p.Value.ToString()));
                                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            TrackData("", p.Name + ":" + p.Value.ToString(), context);
                                        }

                                    }
                                }
                                // The collection is set even when it is empty, provided the second
                                // element is not null.
                                this.OutputAppDisk.Set(context, ov2);
                            }
                        }
                        else
                        {
                            // A null first element leaves both outputs unset and, when
                            // TrackOutputs is Yes, records a not-found message; the activity does
                            // not fail.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "AppDisk could not be found", context);
                            }
                        }
                    }
                    catch (Exception innerEx)
                    {
                        // Rethrows with the prefix as a new exception without the original
                        // attached, so the outer catch reports only its message.
                        TrackData("", " Powershell invoke error: " + innerEx.Message, context);
                        throw new Exception(" Powershell invoke error: " + innerEx.Message);
                    }
                    // Reached only when the inner block completes, because that catch always
                    // throws.
                    HelperXenapp.CloseConnection(this.connection.Get(context), xenapp);
                   
                }
                catch (Exception e)
                {
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with the outputs unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
