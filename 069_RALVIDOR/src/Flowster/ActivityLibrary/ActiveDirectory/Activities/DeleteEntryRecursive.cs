/*
 * Deletes an Active Directory entry together with every object beneath it. Execute resolves the
 * Connection input through Helper.CheckPersistanceConnection, repoints the opened DirectoryEntry
 * to the Entry path and calls DeleteTree. The connection is handed to Helper.CloseConnection on
 * both success and failure. getADEntryByName and EscapeLdapFilterValue offer a separate lookup by
 * name, using an escaped search filter.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Deletes specified entry from Active Directory recursive and delete subobjects of ad objects as well")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Delete Entry Recursive")]
    [Designer(typeof(Designers.DeleteEntryDesigner))]
    public sealed class DeleteEntryRecursive : RALVIDORActivityBase
    {
        public DeleteEntryRecursive(){

        }


        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }
        
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Entry { get; set; }

        /// <summary>
        /// Searches beneath de for objects whose name equals the escaped value. It returns the
        /// first result's entry, or null when nothing matches.
        /// </summary>
        public DirectoryEntry getADEntryByName(DirectoryEntry de, String name)
        {
            DirectorySearcher Searcher = new DirectorySearcher() { SearchRoot= de, Filter = "(&(name=" + EscapeLdapFilterValue(name) + "))" };
            var sr = Searcher.FindAll();
            if (sr.Count != 0)
                return sr[0].GetDirectoryEntry();
            else
                return null;
        }

        /// <summary>
        /// Replaces the five filter-special characters with a backslash and their two-digit hex
        /// code, so "a*(b)" becomes "a\2a\28b\29". Null or empty input is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append(@"\5c"); break;
                    case '*': sb.Append(@"\2a"); break;
                    case '(': sb.Append(@"\28"); break;
                    case ')': sb.Append(@"\29"); break;
                    case '\0': sb.Append(@"\00"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Declared outside the try so the catch can pass it to CloseConnection. It stays
                // null if CheckPersistanceConnection throws.
                ADConnection ADC= null;
                try
                {
                    ADC = Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry de = ADC.getADConnection();
                    // Changing Path repoints the same object, with its credentials, to the target.
                    // Entry is used as the complete path, not as a name relative to the
                    // connection.
                    de.Path = Entry.Get(context);
                    // DeleteTree removes the entry and all its child objects in one call.
                    de.DeleteTree();
                    // CloseConnection receives both the raw input and the resolved connection.
                    Helper.CloseConnection(input.Get(context), ADC);
                }
                catch (Exception ex)
                {
                    // A failure while closing is swallowed so that the original error is the one
                    // tracked and possibly rethrown.
                    try
                    {
                        Helper.CloseConnection(input.Get(context), ADC);
                    }
                    catch { }

                    // Builds the same error text as the connect activity: the exception message,
                    // plus the inner exception's text when it is present and non-empty.
                    var exc = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                            exc = exc + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exc, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exc);
                    }
                }
            }
        }
    }
}
