/*
 * Builds an ISO 9660 image with DiscUtils' CDBuilder from every file under a source folder, then
 * adds or replaces the entries listed in AdditionalFiles and can attach a boot image. The
 * additional-file pairs first pass through OverwriteAttribute from the base class. Their
 * lowercased file names decide which source files are left out, so the listed local files take
 * their place. A failure to add a single source file is tracked and recorded in one flag. The
 * image is still built, but Output becomes false and an exception is raised; the shared error
 * handler tracks it and rethrows only under StopOnError.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.IO;
using DiscUtils.Iso9660;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [System.ComponentModel.DisplayName("ISO Create")]
    [CustomDescriptionAttribute("Create a new bootable ISO file.")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations/ISO")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers.folderSearchDesigner))]
    [ShowInToolbox(true)]

    public sealed class ISOcreate : RALVIDORActivityBase
    {
        public ISOcreate()
        {
            // Initialized so the designer and Execute always see a collection; an empty one means
            // no files are added or replaced.
            this.AdditionalFiles = new ObservableCollection<NameValuePair>();
        }

        #region Properties

        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Source drive / folder")]
        [System.ComponentModel.Description("Specify the source drive / folder which include the files for the iso.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Source { get; set; }

        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Targetpath and filename")]
        [System.ComponentModel.Description("Specify the path and the filename for the new isofile. e.g. C:\\isofiles\\myNewIso.iso")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Target { get; set; }


        /// <summary>
        /// Optional: when it is empty or unset, no boot image is attached.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Bootfile")]
        [System.ComponentModel.Description("Specifiy the bootfile for the needed bootoption. e.g. Lagacy = <localpath>\\ISOLINUX.BIN or UEFI = <localpath>\\EFIBOOT.IMG. Hybridboot is not supported at the moment!")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Bootfile { get; set; }


        /// <summary>
        /// Text written as the image's volume identifier.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("VolumeIdentifier")]
        [System.ComponentModel.Description("Specify the name for teh volumne.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Identifier { get; set; }

        /// <summary>
        /// Each pair maps a path inside the image (Name) to a local source file (Value), e.g. Name
        /// "isolinux\isolinux.cfg" with Value "C:\custom\isolinux.cfg".
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Additional Files")]
        [System.ComponentModel.Description("Specify the targetpath and name on the iso file and the source path on your local system of the files to be added or replaced additionally. The targetpath must be set in the property name and the source path in the property value.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public ObservableCollection<NameValuePair> AdditionalFiles { get; set; }
        
        /// <summary>
        /// Function output
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output")]
        [System.ComponentModel.Description("Return true if file exist, else false as boolean.")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The returned list, not AdditionalFiles itself, drives both the exclusion set
                    // and the final additions below.
                    List<NameValuePair> overwriteAttribute = this.OverwriteAttribute(context,this.AdditionalFiles);
                    string source = Source.Get(context);
                    string target = Target.Get(context);
                    string bootFile = Bootfile.Get(context);
                    // Collection.Contains compares strings exactly, so both the stored names and
                    // the later lookups are lowercased to make matching case-insensitive. Only the
                    // file-name part is kept: a pair named "boot\grub.cfg" stores "grub.cfg".
                    Collection<string> AdditionalFiles = new Collection<string>();
                    foreach(NameValuePair pair in overwriteAttribute)
                    {
                        AdditionalFiles.Add(Path.GetFileName(pair.Name.ToLower()));
                    }

                    // Lists every file under the source recursively. An empty folder gives an
                    // empty array, and the image then holds only the additional files.
                    string[] SourceFiles = Directory.GetFiles(source, "*", SearchOption.AllDirectories);
                    
                    CDBuilder builder = new CDBuilder();
                    // Joliet is off, so only ISO 9660 name records are written.
                    builder.UseJoliet = false;
                    builder.VolumeIdentifier = Identifier.Get(context);

                    // Set when any single AddFile fails. The loop keeps going so that every
                    // failure is tracked before the result is decided.
                    bool fileNotFound = false ;
                    foreach (string file in SourceFiles)
                    {
                        FileInfo fi = new FileInfo(file);
                        // Echoes each path to the console as it is processed.
                        System.Console.WriteLine(fi.FullName);

                        // Files whose parent folder's Name equals the source text are placed at
                        // the image root under their bare name.
                        if (fi.Directory.Name == source)
                        {
                            // Exclusion is by file name alone, regardless of folder: a listed
                            // "boot\grub.cfg" also skips a grub.cfg in any other subfolder.
                            if (!AdditionalFiles.Contains(fi.Name.ToLower()))
                            {
                                try
                                {
                                    builder.AddFile(fi.Name ?? "", fi.FullName);
                                }
                                catch (System.Exception ex)
                                {
                                    this.TrackData("ERROR WHILE ADDING FILE", "File "+ fi.Name +" couldn't be added! " + ex.Message, context);
                                    fileNotFound = true;
                                }

                            }
                            
                        }
                        else
                        {
                            // The image-relative folder is the directory path with the source text
                            // removed and backslashes trimmed: source "C:\iso" and folder
                            // "C:\iso\boot\grub" give "boot\grub".
                            string name = fi.Directory.FullName.Replace(source, "").Trim(new char[] { '\\' });

                            // Called for every file in a folder, so the same directory is passed
                            // once for each file it contains.
                            builder.AddDirectory(name);
                            if (!AdditionalFiles.Contains(fi.Name.ToLower()))
                            {
                                try
                                {
                                    // The entry path joins the relative folder and the file name,
                                    // e.g. "boot\grub\grub.cfg".
                                    builder.AddFile(name + "\\" + fi.Name, fi.FullName);
                                }
                                catch (System.Exception ex)
                                {
                                    this.TrackData("ERROR WHILE ADDING FILE", "File " + fi.Name + " couldn't be added! " + ex.Message, context);
                                    fileNotFound = true;
                                }

                            }
                        }
                    }


                    // These entries are added after the source walk and use Name as written for
                    // their image path. Unlike the per-file adds above, a failure here is not
                    // caught locally and ends the whole run in the outer handler.
                    foreach (NameValuePair pair in overwriteAttribute)
                    {
                            builder.AddFile(pair.Name, pair.Value);
                    }

                    if (!string.IsNullOrEmpty(bootFile))
                    {
                        
                        // The boot file is registered with no emulation and load segment 0; only
                        // this one boot image is set.
                        builder.SetBootImage(new FileStream(bootFile, FileMode.Open, FileAccess.Read), BootDeviceEmulation.NoEmulation, 0);
                    }
                    // The image is written to the target path before the failure flag is checked,
                    // so a file is produced even when some source files were skipped.
                    builder.Build(target);

                    // Output is true only when every source file was added.
                    if(fileNotFound == false)
                    {
                        this.TrackData("Successfully", "The ISO file was created successfully.", context);
                        Output.Set(context, true);
                    }
                    else
                    {
                        Output.Set(context, false);
                        // Thrown into this method's own catch below, which turns it into a tracked
                        // error and rethrows only under StopOnError.
                        throw new System.Exception("The ISO file was not created successfully!");
                    }





                }
                catch (System.Exception ex)
                {
                    // The message is quoted, followed by any inner exception's full text on a new
                    // line.
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + sError, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new System.Exception(sError);
                }
            }
        }



    }
}
