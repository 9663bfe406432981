/*
 * Changes a DataCore virtual disk's storage profile, its reserved space, or both, in one
 * PowerShell run. Execute appends a Set-DcsVirtualDiskProperties call unless the profile is None,
 * and a Set-DcsVirtualDiskSize call unless the reserved space is empty. It rejects the run when
 * neither applies, then adds the session's disconnect text and invokes the script. Properties of
 * returned objects that have an id are flattened into one list of 'Name : Value' lines, and an
 * empty list counts as failure. QuotePs escapes every user value placed in single quotes.
 */
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Set vDisk Properties")]
    [CustomDescription("Sets the properties of a virtual disk")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers.DCSetVDiskPropertiesDesigner))]
    public sealed class DCSetVDiskProperties : RALVIDORActivityBase
    {
        public DCSetVDiskProperties()
        {
            // Defaults to None, so a new activity changes no profile until one is chosen, and
            // ReservedSpace must then be set for the run to proceed.
            StorageProfile = DatacoreStorageProfilesTypeEditor.DatacoreStorageProfilesType.None.ToString();
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Virtual Disk")]
        [Description("Enter the  name or ID that identifies the virtual disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VirtualDisk { get; set; }

        /// <summary>
        /// Compared to the text of DatacoreStorageProfilesType.None with an exact, case-sensitive
        /// match, so only that spelling skips the profile call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Profile")]
        [Description("Select the storage profile parameter. Valid values in order from highest priority to lowest priority are: 'Critical', 'High', 'Normal', 'Low', and 'Archive'. If 'None' is selected , the storage profile property of the vDisk will not be changed")]
        [Editor(typeof(DatacoreStorageProfilesTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageProfile { get; set; }

        /// <summary>
        /// Sent to the cmdlet as text without local parsing, so size rules are enforced only by the
        /// cmdlet.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("ReservedSpace")]
        [Description("Specify this parameter to set the size of the reserved space for the virtual disk. Reserved space is the space reserved in a pool for exclusive use by the virtual disk and must be currently free in the pool. Valid values consist of the number followed by the unit of measurement (MB, GB, TB). Decimals may be used. For example, '100GB', '1.5TB', and '500000MB' are valid sizes. Size can range from a minimum of 1GB to the size of the virtual disk")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ReservedSpace { get; set; }

        /// <summary>
        /// One flat list, so lines from both cmdlets' returned objects end up merged here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the modified virtual disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }       

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }


            try
            {
       
                var s = (DataCoreConnection)session.Get(context);
                // Holds the script being built, starting with the text Decrypt.TripleDES returns
                // for the session's stored connection value.
                var encryptedText = Decrypt.TripleDES(s.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                //for the input storage profile == 'None' don't add this part to the powershell script
                if (!string.Equals(StorageProfile.Get(context), DatacoreStorageProfilesTypeEditor.DatacoreStorageProfilesType.None.ToString()))
                {
                    // Example: profile High with ReservedSpace 100GB produces both calls, profile
                    // first. Profile None with 100GB produces only the size call.
                    encryptedText +=
                        string.Format(
                            "$SetvDiskProp= Set-DcsVirtualDiskProperties -VirtualDisk" +
                            " '{0}' -StorageProfile '{1}' ; $SetvDiskProp; ",
                            QuotePs(VirtualDisk.Get(context)), QuotePs(StorageProfile.Get(context)));
                }

                //for the input reserved space == '' don't add this part to the powershell script
                if (!string.IsNullOrEmpty(ReservedSpace.Get(context)))
                {
                    // Each call echoes its own variable so its result reaches the pipeline that
                    // Invoke returns.
                    encryptedText +=
                      string.Format(
                            "$SetvDiskSize= Set-DcsVirtualDiskSize -VirtualDisk" +
                            " '{0}' -ReservedSpace '{1}' ; $SetvDiskSize; ",
                            QuotePs(VirtualDisk.Get(context)), QuotePs(ReservedSpace.Get(context)));
                }

                //check that one of the parameters is specified
                if (string.Equals(StorageProfile.Get(context), DatacoreStorageProfilesTypeEditor.DatacoreStorageProfilesType.None.ToString()) && string.IsNullOrEmpty(ReservedSpace.Get(context)))
                {
                    // Checked after both appends but before any PowerShell instance exists, so
                    // nothing runs when neither parameter is given.
                    throw new Exception("Please specify at least one of the parameters StorageProfile or ReservedSpace");
                }

                // Get the disconnect string. 
                // It will be invoked into a PowerShell node script it if it is connected to DataCore, 
                // otherwise it will be an empty string
                encryptedText += s.getDisconnectString();

                var ps = PowerShell.Create();
                ps.AddScript(encryptedText);

                var results = ps.Invoke(); 
                // Captured before the instance is closed and disposed below.
                var Errors = ps.HadErrors;


                //disconnect from PS and dispose it
                ps.Runspace.Close();
                ps.Dispose();


                //if powershell returns errors
                if (Errors)
                {
                    // An error from either call fails the activity, and the message does not say
                    // which call failed.
                    throw new Exception("The specified properties could not be set");
                }
                else //if the properties were set succesfully
                {

                    Collection<string> OutputCollStr = new Collection<string>();

                    foreach (var psObject in results)
                    {
                        //the props of the object, only if it has an id
                        if (psObject.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            foreach (PSPropertyInfo prop in psObject.Properties)
                            {
                                //check that the prop is not null and is not added before
                                if (prop.Value != null && !OutputCollStr.Any(x => x.Contains(prop.Name)))
                                {
                                    OutputCollStr.Add(prop.Name + " : " + prop.Value);
                                }

                            }
                        }
                    }


                    // A run with no errors still fails if no property lines were collected, e.g.
                    // when neither call returned an object with an id.
                    if (OutputCollStr.Count == 0)
                    {
                        throw new Exception("The specified client could not be modified");
                    }
   
                    // Output is set only on full success, so every failure path leaves it unset.
                    Output.Set(context, OutputCollStr);

                    //Track Data if requested
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var client in OutputCollStr)
                        {
                            var propName = client.Split(':')[0];
                            // For "Size : 100GB" the key is "Size " (length 5), and Substring(6)
                            // tracks " 100GB", keeping the space after the colon.
                            TrackData(propName, client.Substring(propName.Length + 1), context);
                        }
                    }                     
                }
            }
            catch (Exception ex)
            {
                // Combines the exception message with the full text of any inner exception into
                // one tracked message.
                var ExceptionMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    ExceptionMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // Track Data if requested
                TrackData("", ExceptionMsg, context);

                // With StopOnError not Yes, the error is only tracked and the activity completes
                // with Output unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ExceptionMsg);
                }
            }
        }

        // Escapes a value for use inside a single-quoted PowerShell string
        private static string QuotePs(string value)
        {
            // Null becomes empty, so the cmdlet receives ''.
            var escaped = value ?? string.Empty;
            // Doubling each single-quote form makes it a literal inside the quoted argument, e.g.
            // D'1 becomes D''1.
            foreach (var quote in new[] { "'", "\u2018", "\u2019", "\u201A", "\u201B" })
            {
                escaped = escaped.Replace(quote, quote + quote);
            }
            return escaped;
        }
    }
}
