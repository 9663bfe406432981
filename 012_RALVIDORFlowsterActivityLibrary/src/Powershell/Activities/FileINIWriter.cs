/*
 * Merges name/value pairs into one section of an existing INI file and rewrites the whole file.
 * GetAttributesSections reads the file into a map from section name to a list that, as built here,
 * holds at most one name-to-value dictionary. Execute then sets or adds each configured pair in
 * the target section, creating the section if needed, and truncates the file before writing every
 * section back. Lines that are neither section headers nor name=value pairs are not kept. Output
 * becomes true after the file is closed; a caught exception is tracked and rethrown only when
 * StopOnError is "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;

using System;
using System.Activities;
using System.IO;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("FileINIWriter")]
    [CustomDescription("File ini Write operations")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ShowInToolbox(true)]
    [Designer(typeof(getEnvironmentUserDesigner))]

    public sealed class FileINIWriter : RALVIDORActivityBase
    {
        public FileINIWriter() : base()
        {
            // Starts as an empty collection rather than null, so Execute always passes a
            // collection along with the context.
            IniAttributes = new ObservableCollection<NameValuePair>();
        }

        #pragma warning disable 1591
        /// <summary>
        /// Must name a file that already exists, because both the read (FileMode.Open) and the
        /// rewrite (FileMode.Truncate) fail on a missing file.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("File")]
        [Description("Enter the INI file path to append the new data")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> FilePath { get; set; }

        [DefaultValue("")]
        [Category("Attributes")]
        [DisplayName("INI Attributes")]
        [Description("Specify the attributes for the file section")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> IniAttributes { get; set; }

        /// <summary>
        /// Brackets are removed before lookup, so "[general]" and "general" name the same section.
        /// A null value throws on Replace and is handled by the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Section")]
        [Description("Enter the section name from the file. Must have the following format:[section]")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Section { get; set; }

        /// <summary>
        /// True only after the file has been rewritten and closed. A caught exception leaves it
        /// unset rather than false.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true/false by write operation result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #pragma warning restore 1591
        #region methods
        /// <summary>
        /// Method to get sections and attributes from the input file
        /// </summary>
        /// <param name="filePath">the ini file path</param>
        /// <returns>Dictionary with key section and value a list of attributes</returns>
        private Dictionary<string, List<Dictionary<string, string>>> GetAttributesSections(string filePath)
        {
            // Maps each section name to its attribute list. A null path returns this empty map
            // without touching the disk.
            Dictionary<string, List<Dictionary<string, string>>> sectionsWithAttributes = new Dictionary<string, List<Dictionary<string, string>>>();
            if (filePath != null)
            {
                // FileMode.Open throws if the file is missing, and Execute's catch block reports
                // it.
                FileStream fileStream = new FileStream(filePath, FileMode.Open);
                StreamReader streamReader = new StreamReader(fileStream);
                // Holds the current section name. Pairs read before any header are looked up under
                // this initial key and, when no section has that key, skipped.
                string key = "";
                while (!streamReader.EndOfStream)
                {
                    string line = streamReader.ReadLine();
                    // Any line holding both brackets counts as a header, and every bracket is
                    // removed rather than trimmed, so "[db] ; note" becomes the name "db ; note".
                    // A repeated header replaces the earlier list with an empty one, discarding
                    // the pairs read under its first occurrence.
                    if (line.Contains("[") && line.Contains("]"))
                    {
                        List<Dictionary<string, string>> attributes = new List<Dictionary<string, string>>();
                        key = line.Replace("[", "").Replace("]", "");
                        if (!sectionsWithAttributes.ContainsKey(key))
                        {
                            sectionsWithAttributes.Add(key, attributes);
                        }
                        else
                        {
                            sectionsWithAttributes[key] = attributes;
                        }
                    }
                    else if (line.Contains("=") && !line.Contains("[") && !line.Contains("]"))
                    {
                        // Only the text before the first '=' and between the first and second '='
                        // is kept, so "url=a=b" gives name "url" and value "a". Spaces are not
                        // trimmed, so "x = 1" gives "x " and " 1".
                        string[] attribute = line.Split(new char[] { '=' });
                        Dictionary<string, string> myAttributes = new Dictionary<string, string>();
                        myAttributes.Add(attribute[0], attribute[1]);
                        if (sectionsWithAttributes.ContainsKey(key))
                        {
                            // The list holds at most one dictionary, so this loop sets or adds the
                            // pair in it, and a later duplicate name overwrites the earlier value.
                            foreach (Dictionary<string, string> sectionAttributes in sectionsWithAttributes[key])
                            {
                                if (sectionAttributes.ContainsKey(attribute[0]))
                                {
                                    sectionAttributes[attribute[0]] = attribute[1];
                                }
                                else
                                {
                                    sectionAttributes.Add(attribute[0], attribute[1]);
                                }
                            }
                            // A section's first pair finds the list empty and starts it with
                            // myAttributes, which keeps the list to a single dictionary.
                            if (sectionsWithAttributes[key].Count == 0)
                            {
                                sectionsWithAttributes[key] = new List<Dictionary<string, string>> { myAttributes };
                            }
                        }
                    }
                }
                // Closing here releases the file before Execute reopens it for truncation.
                streamReader.Close();
                fileStream.Close();
            }
            return sectionsWithAttributes;
        }
        #endregion
        #region Execute
        /// <summary>
        ///  When overridden runs the activity's execution logic.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            //Stop unless Enable='Yes'
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                // The pairs to write for this run. A name repeated later in the list ends up
                // overwriting the earlier value in the merge below.
                List<NameValuePair> attributes = OverwriteAttribute(context, this.IniAttributes);
                string section = Section.Get(context).Replace("[", "").Replace("]", "");
                Dictionary<string, List<Dictionary<string, string>>> sectionsWithAttributes = GetAttributesSections(FilePath.Get(context));

                // Both branches apply the same merge; this one keeps the pairs already read from
                // the file for the section.
                if (sectionsWithAttributes.ContainsKey(section))
                {
                    foreach (NameValuePair attribute in attributes)
                    {
                        foreach (Dictionary<string, string> sectionAttributes in sectionsWithAttributes[section])
                        {
                            if (sectionAttributes.ContainsKey(attribute.Name))
                            {
                                sectionAttributes[attribute.Name] = attribute.Value;
                            }
                            else
                            {
                                sectionAttributes.Add(attribute.Name, attribute.Value);
                            }
                        }
                        // A header with no pairs under it leaves an empty list, so the first
                        // configured pair creates the dictionary that the following pairs merge
                        // into.
                        if (sectionsWithAttributes[section].Count == 0)
                        {
                            Dictionary<string, string> atri = new Dictionary<string, string>();
                            atri.Add(attribute.Name, attribute.Value);
                            sectionsWithAttributes[section].Add(atri);
                        }
                    }
                }
                else
                {
                    // A new section gets an empty list first, so the loop below reaches the Count
                    // check and seeds it with the first pair. Example: a file with "[a]" and
                    // "x=1", Section "b" and the pair y=2 is rewritten with [a] holding x=1 and
                    // [b] holding y=2.
                    List<Dictionary<string, string>> attributesForSection = new List<Dictionary<string, string>>();
                    sectionsWithAttributes.Add(section, attributesForSection);
                    foreach (NameValuePair attribute in attributes)
                    {
                        foreach (Dictionary<string, string> sectionAttributes in sectionsWithAttributes[section])
                        {
                            
                            if (sectionAttributes.ContainsKey(attribute.Name))
                            {
                                sectionAttributes[attribute.Name] = attribute.Value;
                            }
                            else
                            {
                                sectionAttributes.Add(attribute.Name, attribute.Value);
                            }
                        }
                        if (sectionsWithAttributes[section].Count == 0)
                        {
                            Dictionary<string, string> atri = new Dictionary<string, string>();
                            atri.Add(attribute.Name, attribute.Value);
                            sectionsWithAttributes[section].Add(atri);
                        }
                    }
                }
                // Truncate empties the existing file and throws if it no longer exists. From here
                // on, only what sectionsWithAttributes holds will be in the file.
                StreamWriter streamWriter = new StreamWriter(new FileStream(FilePath.Get(context), FileMode.Truncate)); //overwrite the file; truncate in destination is equivalent with overwite

                // Sections are written in the Dictionary's enumeration order, which that type does
                // not guarantee. Pairs are written as name=value with the spacing they were read
                // with, and a section with no pairs is written as a bare header.
                foreach (var sectionAttribute in sectionsWithAttributes)
                {
                    string key = sectionAttribute.Key;
                    List<Dictionary<string, string>> sectionAttributes = sectionAttribute.Value;
                    streamWriter.WriteLine("[" + key + "]");
                    foreach (Dictionary<string, string> items in sectionAttributes)
                    {
                        foreach (var pair in items)
                        {
                            streamWriter.WriteLine(pair.Key + "=" + pair.Value);
                        }
                    }
                }
                // Tracked before Close, which flushes the buffered lines, so an error while
                // flushing is reported after this message.
                this.TrackData("", "Operation succeeded", context);
                streamWriter.Close();
                this.Output.Set(context, true);

            }
            catch (Exception e)
            {
                this.TrackData("", "Error: " + e.Message, context);
                string ErrorToThrow = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    ErrorToThrow = ErrorToThrow + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }
                this.TrackData("", ErrorToThrow, context);
                // Without StopOnError "Yes" the error is only tracked. If the failure came during
                // writing, the file has already been truncated.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ErrorToThrow);
                }

            }
        }

        #endregion
    }


}
