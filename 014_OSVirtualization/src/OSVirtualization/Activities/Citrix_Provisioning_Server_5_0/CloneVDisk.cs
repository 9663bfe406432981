/*
 * Clones a Provisioning Server vDisk in four stages that share one CommandSetClient. First it runs
 * "ExportDisk" on the source disk. Next it reads the "path" field of the source and destination
 * ServerStore records on the given server. Then it copies, over the server's administrative file
 * share, every file in the source store folder whose name starts with the disk locator name,
 * renaming each to the new vDisk name and rewriting diskFileName entries in XML files. Finally it
 * runs "ImportDisk" under the new name with optional settings and outputs the status and new GUID.
 * All errors pass through one catch that tracks them and rethrows only when StopOnError is "Yes".
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Xml;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Clone vDisk")]
    [CustomDescription("Clones the specified virtual disk")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(CloneVDiskDesigner))]
    [ShowInToolbox(true)]
    public sealed class CloneVDisk : RALVIDORActivityBase
    {
        public CloneVDisk()
        {
        }
                
        #region Arguments

        #region In Arguments

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> diskLocatorName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the vDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName { get; set; }

        /// <summary>
        /// Only sent to ExportDisk when not blank; otherwise the export request has no "version"
        /// key.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Version")]
        [Description("Enter the Version to use as the start of the export. The export will include all versions starting with this to the highest one. Note: Maintenance and Merging Access versions will not be included in the export manifest file")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> version { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// When null, the source storeName is used through the ?? operator; an empty string is not
        /// null and is passed through as-is.
        /// </summary>
        [DefaultValue("")]
        [Category("Import Parameters")]
        [DisplayName("Destination Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> destinationStoreName { get; set; }

        /// <summary>
        /// Falls back to siteName only when null, the same way as the destination store.
        /// </summary>
        [DefaultValue("")]
        [Category("Import Parameters")]
        [DisplayName("Destination Site Name")]
        [Description("Enter the site name of the vDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationSiteName { get; set; }

        [DefaultValue("")]
        [Category("Import Parameters")]
        [DisplayName("Destination vDisk Description")]
        [Description("Enter the description for the disk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationVDiskDescription { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Import Parameters")]
        [DisplayName("New vDisk Name")]
        [Description("Enter the cloned vDisk New Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> newVDiskName { get; set; }

        /// <summary>
        /// A plain design-time string rather than an InArgument. "True" sends enabled=1, any other
        /// non-blank text sends 0, and blank leaves the key out of ImportDisk.
        /// </summary>
        [DefaultValue("")]
        [Category("Import Parameters")]
        [DisplayName("Boot Enabled")]
        [Description("Choose whether the disk can be booted or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string vdiskEnabled { get; set; }

        [DefaultValue("")]
        [Category("Import Parameters")]
        [DisplayName("Rebalance Enabled")]
        [Description("Choose whether the Server can automatically rebalance Devices or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string rebalanceEnabled { get; set; }

        /// <summary>
        /// Passed to ImportDisk as raw text without any numeric check, and only when not blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Import Parameters")]
        [DisplayName("Rebalance Trigger Percent")]
        [Description("Specify the percent over fair load that triggers a dynamic Device rebalance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> rebalanceTriggerPercent { get; set; }

        /// <summary>
        /// Serves three purposes: it filters both ServerStore lookups, it is the host part of the
        /// UNC path used for file copying, and it is sent to ImportDisk.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Import Parameters")]
        [DisplayName("Server Name")]
        [Description("Enter the Name of the single Server that this Disk Locator is assigned to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> serverName { get; set; }

        /// <summary>
        /// Display text is mapped in Execute: "None"→0, "Best Effort"→1, "Fixed"→2. Any other
        /// non-blank text adds no subnetAffinity key.
        /// </summary>
        [DefaultValue("")]
        [Category("Import Parameters")]
        [DisplayName("Subnet Affinity")]
        [Description("Enter the Qualifier for subnet affinity when assigning a Server. 0=None, 1=Best Effort, 2=Fixed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(SubnetAffinityEditor), typeof(PropertyValueEditor))]
        public string subnetAffinity { get; set; }
        #endregion

        #region Out Arguments

        /// <summary>
        /// Set from the string returned by ImportDisk, so it stays unassigned if any earlier step
        /// throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output guid")]
        [Description("Outputs the new vDisk guid")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputGUID { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }


        #endregion
        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Checked before the connection is opened, so a blank name fails without
                    // contacting the server.
                    if (String.IsNullOrWhiteSpace(newVDiskName.Get(context))) 
                    {
                        throw new Exception("Please specify a valid new vDisk Name"); 
                    }
                    CommandSetClient cmd = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    List<KeyValuePair<string, string>> mapiParameters;
                    mapiParameters = new List<KeyValuePair<string, string>>();

                    mapiParameters.Add(new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));
                    if (!String.IsNullOrWhiteSpace(version.Get(context)))
                    {
                        mapiParameters.Add(new KeyValuePair<string, string>("version", version.Get(context)));
                    }
                    // The export status message is only tracked; execution goes on to the store
                    // lookups whatever it says.
                    MapiReturn status = cmd.ExecuteRun("ExportDisk", mapiParameters.ToArray());

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Export Status", status.message.ToString(), context);
                    }

                    mapiParameters = new List<KeyValuePair<string, string>>();
                    mapiParameters.Add(new KeyValuePair<string, string>("serverName", serverName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));

                    KeyValuePair<string, string>[][] records;
                    // Only the "path" field is requested, so records[0][0] is that field of the
                    // first matching record for this server and source store.
                    status = cmd.ExecuteGet(out records, "ServerStore", mapiParameters.ToArray(), null, false, new string[] { "path" });

                    mapiParameters = new List<KeyValuePair<string, string>>();
                    mapiParameters.Add(new KeyValuePair<string, string>("serverName", serverName.Get(context)));
                    // The destination lookup uses the same server with the destination store,
                    // falling back to the source store, so path2 can equal path.
                    mapiParameters.Add(new KeyValuePair<string, string>("storeName", destinationStoreName.Get(context) ?? storeName.Get(context)));

                    KeyValuePair<string, string>[][] records2;
                    status = cmd.ExecuteGet(out records2, "ServerStore", mapiParameters.ToArray(), null, false, new string[] { "path" });

                    // Turns a local drive path into an administrative share path: "D:\Store"
                    // becomes "D$\Store", and combined with "\\srv" gives "\\srv\D$\Store". No
                    // returned records makes the indexing throw, and the catch block handles it.
                    string path = records[0][0].Value.Replace(":","$");
                    string path2 = records2[0][0].Value.Replace(":", "$");
                    string srcFile = @"\\" + serverName.Get(context);
                   
                    // Lists only the top level of the store folder; subfolders are not searched.
                    string[] allManifests = System.IO.Directory.GetFiles(Path.Combine(srcFile, path));

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Copying manifest files", context);
                    }
                    foreach (string manifest in allManifests)
                    {
                        // Matches on the text before the first dot of the name without extension.
                        // For example, "Gold.1.avhd" gives "Gold.1" and then "Gold", so it matches
                        // disk "Gold". The comparison is case-sensitive.
                        if (Path.GetFileNameWithoutExtension(manifest).Split('.')[0].Equals(diskLocatorName.Get(context)))
                        {                                                       
                            try
                            {
                                // Every occurrence of the old name in the file name is replaced:
                                // with old "Gold" and new "Silver", "Gold.1.avhd" becomes
                                // "Silver.1.avhd" in the destination store folder.
                                string newManifest = Path.Combine(Path.Combine(srcFile, path2), Path.GetFileName(manifest).Replace(diskLocatorName.Get(context), newVDiskName.Get(context)));
                                if (File.Exists(newManifest))
                                {
                                    // Stops at the first clash; files already copied earlier in
                                    // the loop stay in place.
                                    throw new Exception("The new vDisk name already exists.");
                                }
                                CopyFile(manifest, newManifest); 
                                if (Path.GetExtension(manifest).ToLower().Equals(".xml")){
                                    // newManifest is already a rooted UNC path, so Path.Combine
                                    // returns it unchanged and the copied file is the one that
                                    // gets edited.
                                    EditXMLFile(Path.Combine(srcFile, newManifest), diskLocatorName.Get(context), newVDiskName.Get(context));
                                }                                
                            }
                            catch (Exception ex)
                            {
                                // The original exception is folded into the text rather than kept
                                // as InnerException, so the outer handler shows only this combined
                                // message.
                                throw new Exception("An error occured while trying to clone the manifest files. " + ex.Message);
                            }                            
                        }                       
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Manifest files copied", context); 
                    }

                    // Import parameters start from the new name and destination locations; the
                    // optional settings below are added only when given.
                    mapiParameters = new List<KeyValuePair<string, string>>();
                    mapiParameters.Add(new KeyValuePair<string, string>("diskLocatorName", newVDiskName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("siteName", DestinationSiteName.Get(context) ?? siteName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("storeName", destinationStoreName.Get(context) ?? storeName.Get(context)));
                    mapiParameters.Add(new KeyValuePair<string, string>("serverName", serverName.Get(context)));
                    if (!String.IsNullOrWhiteSpace(DestinationVDiskDescription.Get(context)))
                    {
                        mapiParameters.Add(new KeyValuePair<string, string>("description", DestinationVDiskDescription.Get(context)));
                    }
                    if (!String.IsNullOrWhiteSpace(vdiskEnabled))
                    {
                        if (vdiskEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                        {
                            mapiParameters.Add(new KeyValuePair<string, string>("enabled", "1"));
                        }
                        else
                        {
                            mapiParameters.Add(new KeyValuePair<string, string>("enabled", "0"));
                        }
                    }
                    // Same True/other/blank handling as vdiskEnabled, sent under the
                    // "rebalanceEnabled" key.
                    if (!String.IsNullOrWhiteSpace(rebalanceEnabled))
                    {  
                        if (rebalanceEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                        {
                            mapiParameters.Add(new KeyValuePair<string, string>("rebalanceEnabled", "1"));
                        }
                        else
                        {
                            mapiParameters.Add(new KeyValuePair<string, string>("rebalanceEnabled", "0"));
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(rebalanceTriggerPercent.Get(context)))
                    {
                        mapiParameters.Add(new KeyValuePair<string, string>("rebalanceTriggerPercent", rebalanceTriggerPercent.Get(context)));
                    }
                    if (!String.IsNullOrWhiteSpace(subnetAffinity))
                    {                        
                        if (subnetAffinity == "None")
                        {
                            mapiParameters.Add(new KeyValuePair<string, string>("subnetAffinity", "0"));
                        }
                        else if (subnetAffinity == "Best Effort")
                        {
                            mapiParameters.Add(new KeyValuePair<string, string>("subnetAffinity", "1"));
                        }
                        else if (subnetAffinity == "Fixed")
                        {
                            mapiParameters.Add(new KeyValuePair<string, string>("subnetAffinity", "2"));
                        }
                    }
                    string outputGUID;
                    // Runs after the renamed manifests are in the destination store folder. The
                    // returned string becomes OutputGUID, and the message replaces the export
                    // status.
                    status = cmd.ExecuteRunWithReturn(out outputGUID, "ImportDisk", mapiParameters.ToArray());
                    OutputStatus.Set(context, status.message.ToString());
                    OutputGUID.Set(context, outputGUID);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Status", status.message.ToString(), context);
                        TrackData("Output guid", outputGUID, context);
                    }
                    // Called only on the success path, so a failure at any step skips closing the
                    // session.
                    HelperPVS.CloseConnection(session.Get(context), cmd);
                }
                catch (Exception err)
                {
                    // Builds the same quoted message format for export, lookup, copy and import
                    // failures alike.
                    string msg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(msg);
                }
            }
        }

        /// <summary>
        /// Overwrite is true, so an existing destination file would be replaced; Execute checks for
        /// an existing file before calling this.
        /// </summary>
        public void CopyFile(string source, string dest)
        {
            FileInfo fi = new FileInfo(source);
            fi.CopyTo(dest, true);
        }

        /// <summary>
        /// Loads the XML file, replaces the old disk name in the text of every
        /// /versionManifest/version/diskFileName element, and saves back to the same path. Setting
        /// XmlResolver to null stops the document from resolving external resources such as DTDs
        /// while loading.
        /// </summary>
        private void EditXMLFile(string s, string oldDiskName, string newDiskName)
        {
            XmlDocument xstl = new XmlDocument();
            xstl.XmlResolver = null;
            xstl.Load(s);
            XmlNodeList xnList = xstl.SelectNodes("/versionManifest/version/diskFileName");
            foreach (XmlNode xn in xnList)
            {
                xn.InnerText = xn.InnerText.Replace(oldDiskName, newDiskName);
            }
            xstl.Save(s);
        }

        #endregion
    }
}
