/*
 * Deletes one Active Directory object as a workflow activity step. Execute takes the connection
 * produced by a connect activity, repoints its DirectoryEntry at the Entry path, and has that
 * entry's Parent remove it and commit. Failures close the connection, are logged through
 * TrackData, and are rethrown only when StopOnError is Yes. getADEntryByName offers a name search
 * below the given entry, escaping the name before putting it into an LDAP filter.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    
    [CustomDescription("Deletes specified entry from Active Directory")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Delete Entry")]
    [Designer(typeof(DeleteEntryDesigner))]    

    public sealed class DeleteEntry : RALVIDORActivityBase
    {
        public DeleteEntry()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]         
        public InArgument<object> input { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]        
        public InArgument<string> Entry { get; set; }

        /// <summary>
        /// Searches below de, with DirectorySearcher's default subtree scope, for objects whose
        /// name attribute equals name, and returns the first hit or null when nothing matches.
        /// </summary>
        public DirectoryEntry getADEntryByName(DirectoryEntry de, string name)
        {
            DirectorySearcher deSearch = new DirectorySearcher();
            deSearch.SearchRoot = de;
            // Escaping keeps characters such as '*' or ')' in a name from changing the filter's
            // meaning.
            deSearch.Filter = "(&(name=" + EscapeLdapFilterValue(name) + "))";
            SearchResultCollection results = deSearch.FindAll();
            if (results.Count != 0)
                return results[0].GetDirectoryEntry();
            return null;
        }

        /// <summary>
        /// Replaces LDAP filter special characters with backslash-hex escapes, so "a*(b)" becomes
        /// "a\2a\28b\29"; null is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
                return value;
            // Backslash is replaced first; doing it later would re-escape the backslashes just
            // inserted by the other replacements.
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                ADConnection activityADConnection = null;

                try
                {
                    activityADConnection = Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry accountEntry = activityADConnection.getADConnection();
                    // Overwriting Path rebinds the connection's own DirectoryEntry to the target,
                    // so the same object is what gets removed below.
                    accountEntry.Path = Entry.Get(context);
                    
                    // The removal has to go through the container, hence the Parent lookup before
                    // Children.Remove.
                    DirectoryEntry parentEntry = accountEntry.Parent;

                    parentEntry.Children.Remove(accountEntry);
                    // Commits on the parent, since the deletion is a change to its child list.
                    parentEntry.CommitChanges();
                    
                    Helper.CloseConnection(input.Get(context), activityADConnection);
                }
                catch (Exception e)
                {
                    // Close failures are ignored so the tracked message reflects the original
                    // error.
                    try
                    {
                        Helper.CloseConnection(input.Get(context), activityADConnection);
                    }
                    catch
                    {}                    
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);                    
                }
            }
        }  
    }
}
