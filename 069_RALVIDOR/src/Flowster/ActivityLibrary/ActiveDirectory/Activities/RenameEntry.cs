/*
 * Finds one directory entry by matching a chosen attribute against a value, then renames it to CN=
 * followed by the new name. Execute resolves the connection and hands its DirectoryEntry to
 * getADEntryByName as the search root. That method builds an escaped equality filter and returns
 * the first hit, or null. Execute then calls Rename and CommitChanges. The entry and its Path go
 * to Output and OutputEntryPath; when nothing matches, Output is null, OutputEntryPath stays empty
 * and "Entry not found" is tracked. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.DirectoryServices;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADEntryAttributeEditor;


namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Gets specified entry from Active Directory and renames it")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Rename Entry")]
    [Designer(typeof(GetEntryDesigner))]
    public sealed class RenameEntry : RALVIDORActivityBase
    {
        public RenameEntry()
            : base()
        {
            // Preselects ADEntryAttribute.cn in the designer. Its string form becomes the
            // attribute name in the search filter.
            this.AdAttrib = new InArgument<string>(ADEntryAttribute.cn.ToString());
          
        }

        /// <summary>
        /// Untyped connection value that Helper.CheckPersistanceConnection converts into an
        /// ADConnection at run time.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }

        /// <summary>
        /// Value searched for in the chosen attribute. It is escaped before it enters the filter,
        /// so characters such as * match literally.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Enter value for selected attribute")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> entryName { get; set; }

        /// <summary>
        /// Inserted into the filter as the attribute name exactly as given, without escaping.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Get Entry By")]
        [Description("Select Active Directory attribute")]
        [Browsable(true)]
        [Editor(typeof(ADEntryAttributeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> AdAttrib { get; set; }

        /// <summary>
        /// Only the name part. Execute always prefixes "CN=", so "PC02" becomes the new RDN
        /// "CN=PC02", whatever attribute was used for the search.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New name")]
        [Description("Enter the new name for the entry")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> entryNewName { get; set; }

        /// <summary>
        /// Set to an empty string first, then to the renamed entry's Path when a match is found.
        /// </summary>
        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output entry path")]
        [Description("Outputs the resulted entry path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputEntryPath { get; set; }

        /// <summary>
        /// The DirectoryEntry that was renamed, or null when the search found nothing.
        /// </summary>
        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Outputs entry object from Active Directory")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> Output { get; set; }


        /// <summary>
        /// Searches below de using DirectorySearcher's default subtree scope with an equality
        /// filter. Example: filter "cn" and value "PC(01)" give "(&amp;(cn=PC\2801\29))". Only the
        /// first result is used, so with several matches the one chosen depends on the order the
        /// server returns.
        /// </summary>
        public DirectoryEntry getADEntryByName(DirectoryEntry de, String value, String filter)
        {
            DirectorySearcher dsAdSearcher = new DirectorySearcher();
            dsAdSearcher.SearchRoot = de;
            dsAdSearcher.Filter = "(&(" + filter + "=" + EscapeLdapFilterValue(value) + "))";
            // FindAll collects every match even though only results[0] is read. An empty
            // collection makes the method return null.
            SearchResultCollection results = dsAdSearcher.FindAll();
            if (results.Count != 0)
            {
                return results[0].GetDirectoryEntry();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces the five characters RFC 4515 requires to be escaped in a filter value with a
        /// backslash and two hex digits. All other characters pass through unchanged. Null or empty
        /// input is returned as is, so a null value produces an empty right side such as
        /// "(&amp;(cn=))".
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    // The backslash must itself be escaped; otherwise input such as \2a would be
                    // read by the server as an escaped asterisk.
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    // An unescaped * would turn the equality test into a wildcard or presence
                    // match.
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    // Unescaped parentheses would open or close filter components and change the
                    // structure of the filter.
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    Object results = new Object();
                    // Cleared first, so the not-found path and any failure after this line leave
                    // an empty string here.
                    this.OutputEntryPath.Set(context, String.Empty);
                    ADConnection adconn = Helper.CheckPersistanceConnection(input.Get(context));
                    // The connection's entry is the search root, so only entries beneath it can be
                    // found.
                    DirectoryEntry entry = getADEntryByName(adconn.getADConnection(), entryName.Get(context), AdAttrib.Get(context));
                    String eName = entryNewName.Get(context);

                    if (entry != null)
                    {
                        // The prefix is always CN=, regardless of AdAttrib.
                        entry.Rename("CN=" + eName);
                        entry.CommitChanges();
                    }
                    // Carries either the renamed entry or null into the branch below.
                    results = entry;
                    if (results == null)
                    {
                        base.TrackData("", "Entry not found", context);
                    }
                    else
                    {
                        // Takes the entry's Path after Rename has been called on it.
                        this.OutputEntryPath.Set(context, ((DirectoryEntry)results).Path);
                        if (base.TrackOutputs == YesNo.Yes.ToString())
                        {
                            base.TrackData("Output entry path", this.OutputEntryPath.Get(context), context);
                        }
                    }
                    // Written on both paths, with null when no entry matched.
                    Output.Set(context, results);

                    // Reached only when no exception occurred; the catch block does not close the
                    // connection.
                    Helper.CloseConnection(input.Get(context), adconn);
                }
                catch (Exception e)
                {
                    // Combines the exception message with the inner exception's full ToString text
                    // and always tracks it. It is rethrown as a plain Exception only when
                    // StopOnError is Yes; otherwise the workflow continues with whatever outputs
                    // were already set.
                    var message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + message, context);
                    if (base.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
