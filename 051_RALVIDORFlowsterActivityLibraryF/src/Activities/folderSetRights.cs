/*
 * Grants or denies file-system rights on a folder to Active Directory users found by one attribute
 * value. Execute builds an LDAP filter for user objects whose chosen attribute equals the escaped
 * value and runs it through a DirectorySearcher rooted at the connection from an earlier activity.
 * If the folder exists and at least one user matched, it adds one access rule per user, keyed by
 * sAMAccountName. All rules go into one DirectorySecurity object that is written back in a single
 * call, so a failure inside the loop leaves the folder unchanged. A missing folder or an empty
 * search result changes nothing and raises no error.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;
using System.Activities.Expressions;
using System.IO;
using System.Security.AccessControl;
using System.DirectoryServices;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Folder Set Rights")]
    [CustomDescriptionAttribute("Sets rights for an Active Directory user on a given folder")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [Designer(typeof(folderSetRightsDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class folderSetRights : RALVIDORActivityBase
    {
        string[] bools = { "Yes", "No" };

        /// <summary>
        /// Defaults are allow rather than deny, Modify rights and lookup by sAMAccountName; the
        /// string converts implicitly to a constant InArgument for AdAttrib.
        /// </summary>
        public folderSetRights()
            : base()
        {
            this.Deny = "No";
            this.Rights = FolderRightsEditor.FolderRights.Modify.ToString();
            this.AdAttrib = FolderADAttributeEditor.FolderADAttribute.sAMAccountName.ToString();

        }



        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the path of the folder you want to set rights on")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FolderPath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("AD Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> AdConnection { get; set; }

        /// <summary>
        /// Escaped by EscapeLdapFilterValue before it goes into the filter, so characters such as *
        /// are matched literally instead of acting as wildcards.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Enter value for selected attribute")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> checkEntryValue { get; set; }

        /// <summary>
        /// Inserted into the filter as the attribute name as it stands, with no escaping.
        /// </summary>
        [DefaultValue(FolderADAttributeEditor.FolderADAttribute.sAMAccountName)]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Check Entry By")]
        [Description("Specify Active Directory attribute; default value is set to 'sAMAccountName'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(FolderADAttributeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> AdAttrib { get; set; }

        /// <summary>
        /// Must be the name of a FileSystemRights member; Enum.Parse in Execute is case-sensitive
        /// here and throws for an unknown name, which ends in the catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Rights")]
        [Description("Specify what rights you wish to grant. (If \"Deny\" parameter is set to true, these rights will be removed instead)")]
        [Browsable(true)]
        [Editor(typeof(FolderRightsEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Rights { get; set; }

        /// <summary>
        /// Only the exact text "Yes" turns the added rules into deny entries.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Deny")]
        [Description("Set this to yes if you wish to remove the specified rights instead of granting them")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Deny { get; set; }

        /// <summary>
        /// Replaces each character with special meaning inside an LDAP filter value by a backslash
        /// and its two-digit hex code. The backslash is replaced first, so backslashes added by the
        /// later replacements are not escaped again. Example: a(b)* becomes a\28b\29\2a. A null
        /// value is returned as null.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\5c")
                        .Replace("*", "\\2a")
                        .Replace("(", "\\28")
                        .Replace(")", "\\29")
                        .Replace("\0", "\\00");
        }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //We will search for users whose selected attribute has the given value
                    var searcher = new DirectorySearcher(((ADConnection)AdConnection.Get(context)).getADConnection());
                    // With AdAttrib "sAMAccountName" and value "user1", the filter is
                    // (&(objectClass=user)(sAMAccountName=user1)). AdConnection must hold an
                    // ADConnection; any other object fails the cast above and lands in the catch.
                    searcher.Filter = string.Format("(&(objectClass={0})({1}={2}))", "user", AdAttrib.Get(context), EscapeLdapFilterValue(checkEntryValue.Get(context)));
                    // Only sAMAccountName is requested because it is the only property read from
                    // the results.
                    searcher.PropertiesToLoad.Add("sAMAccountName");
                    SearchResultCollection users = searcher.FindAll();

                    // The search has already run at this point; when the folder is missing the
                    // method ends silently, with no tracking and no error.
                    if (Directory.Exists(FolderPath.Get(context)))
                    {

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Number of users found ", users.Count.ToString(), context);
                        }
                        if (users.Count > 0)
                        {
                            //We want to set rights
                            DirectoryInfo dirInfo = new DirectoryInfo(FolderPath.Get(context));
                            DirectorySecurity dirSecurity = dirInfo.GetAccessControl();
                            // Parsed once, before the loop, so an invalid Rights value fails
                            // before any rule is added.
                            FileSystemRights rightsLevel = (FileSystemRights)Enum.Parse(typeof(FileSystemRights), Rights);

                            foreach (SearchResult rights in users)
                            {
                                // Deny = "Yes" adds a deny entry for these rights; it does not
                                // remove allow entries already on the folder.
                                AccessControlType granted = AccessControlType.Allow;
                                if (Deny.CompareTo("Yes") == 0)
                                {
                                    granted = AccessControlType.Deny;
                                }
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Indexing [0] throws if a result has no sAMAccountName value;
                                    // since the ACL is written only after the loop, nothing is
                                    // applied in that case.
                                    TrackData("Setting rights for ", rights.Properties["sAMAccountName"][0].ToString(), context);
                                }
                                // The account name is resolved as a Windows account; this
                                // constructor sets no inheritance flags, so the rule covers the
                                // folder itself but not its files or subfolders.
                                dirSecurity.AddAccessRule(new FileSystemAccessRule(rights.Properties["sAMAccountName"][0].ToString(), rightsLevel, granted));

                            }
                            // One write applies all the rules added in the loop together.
                            dirInfo.SetAccessControl(dirSecurity);
                        }
                    }
                }

                catch (Exception err)
                {
                    // Also reached when the search, the cast or Enum.Parse fails; the error is
                    // rethrown only when StopOnError is "Yes".
                    string errmsg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errmsg += "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errmsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errmsg);
                    }
                }
            }
        }







    }
}
