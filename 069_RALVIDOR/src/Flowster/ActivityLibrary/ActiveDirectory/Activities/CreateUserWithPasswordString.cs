/*
 * Creates a new user object under a parent container as a workflow activity and returns its path.
 * Execute gets a DirectoryEntry from the connection argument, optionally repoints it at
 * ParentEntry, and adds a child of class user named by CNstring. It fills in sAMAccountName and
 * the extra attributes, then commits. It then sets the password if one is given, writes a fixed
 * userAccountControl value, commits a second time and outputs the new entry's Path. Extra
 * attributes come from the Attributes list, through the inherited OverwriteAttribute, or only from
 * CSVattributes when that string is not empty.
 */
using System;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.DirectoryServices;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.ObjectModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Creates a new entry of class 'User' in Active Directory")]
    [ActivityTreePathAttribute("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create User With Password String")]
    [Designer(typeof(CreateUserDesigner))]
    public sealed class CreateUserWithPasswordString : RALVIDORActivityBase
    {
        public CreateUserWithPasswordString()
            : base()
        {
            // Attributes is a plain property rather than an InArgument, so the list is created
            // here; Execute passes this same instance to OverwriteAttribute.
            this.Attributes = new ObservableCollection<Flowster.Common.ActivityLibrary.ParameterEditors.Classes.NameValuePair>();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> input { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Parent Entry")]
        [Description("Enter the parent entry ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ParentEntry { get; set; }

        
        /// <summary>
        /// Marked required, but Execute skips SetPassword when the value is null or empty, so no
        /// password is set by this activity in that case.
        /// </summary>
        [RequiredArgument]
        [Description("Enter password string for the User")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password String")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordString { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("sAMAccountName")]
        [Description("Enter the sAMAccountName for the new created user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> sAMAccountName { get; set; }
        
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Enter user specific Attributes for the newly created User")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }
        
        /// <summary>
        /// When this has a value, the Attributes list is ignored entirely, even pairs that the
        /// string does not mention.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CSVattributes")]
        [Description("Overrides the 'Attributes' parameter. The values must be entered with the format:  \"Attribute1Name,Attribute1Value;Attribute2Name,Attribute2Value\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CSVattributes { get; set; }
        
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Entry Path")]
        [Description("Outputs the path of the new created user")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputEntryPath { get; set; }

        /// <summary>
        /// Passed as the relative name to Children.Add, so it must carry the naming attribute
        /// prefix, as in CN=Test.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("CN String")]
        [Description("Enter CN string for the new user. For example 'CN=Test'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CNstring { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Declared outside the try so the catch can pass it to CloseConnection; it is
                // still null if the failure happens before CheckPersistanceConnection returns.
                ADConnection ac = null;
                try
                {

                    // Always computed, but its pairs are written only when CSVattributes is empty.
                    List<NameValuePair> In = base.OverwriteAttribute(context, this.Attributes);
                    string PassString = PasswordString.Get(context);
                    ac = RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers.Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry de = ac.getADConnection();
                    if (!string.IsNullOrEmpty(ParentEntry.Get(context)))
                    {
                        // Changes the Path of the connection's entry so the child is added under
                        // the given parent; when ParentEntry is empty, the child goes under
                        // whatever path the connection entry already has.
                        de.Path = ParentEntry.Get(context);
                    }
                    DirectoryEntry user = de.Children.Add(CNstring.Get(context), "user");
                    // Values are added rather than assigned, so a name that appears twice in the
                    // pair list gives that attribute two values.
                    user.Properties["sAMAccountName"].Add(sAMAccountName.Get(context));
                    if (string.IsNullOrEmpty(CSVattributes.Get(context)))
                    {
                        foreach (NameValuePair nv in In)
                        {
                            user.Properties[nv.Name].Add(nv.Value);
                        }
                    }
                    else
                    {
                        // Each token between semicolons is split at its first comma and both
                        // halves are trimmed. For example, givenName, Ann;description,a,b adds
                        // givenName=Ann and description=a,b. A token without a comma, including
                        // the empty token after a trailing semicolon, makes IndexOf return -1 and
                        // Substring throw, so the creation fails before any commit.
                        string[] tok = CSVattributes.Get(context).Split(';');
                        foreach (string s in tok)
                        {
                            string name = s.Substring(0, s.IndexOf(','));
                            name = name.Trim();
                            string value = s.Substring(s.IndexOf(',') + 1);
                            value = value.Trim();
                            user.Properties[name].Add(value);
                        }
                    }
                    // The first commit creates the object in the directory; the password is set
                    // only after this, on the stored entry.
                    user.CommitChanges();
                    if (!string.IsNullOrEmpty(PassString))
                    {
                        user.Invoke("SetPassword", new object[] { PassString });
                    }
                    // Writes the fixed value 514 and commits a second time; this follows
                    // SetPassword, so it is applied to the already created account.
                    user.Properties["userAccountControl"].Value = 514;                    
                    user.CommitChanges();
                    // The output is the Path of the created child entry, which later activities
                    // can bind to as an entry path.
                    OutputEntryPath.Set(context, user.Path);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Entry Path", user.Path, context);
                    }                    
                    RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers.Helper.CloseConnection(input.Get(context), ac);
                }
                catch (Exception err)
                {
                    // Closing is wrapped in its own try so that a failure while closing, for
                    // example with ac still null, cannot replace the original error.
                    try
                    {
                        RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers.Helper.CloseConnection(input.Get(context), ac);
                    }
                    catch
                    { }

                    // Builds the message from the exception and, when present, the full ToString
                    // of its inner exception.
                    string errorString = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";

                    // trap for an inner exception as well ...
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errorString = errorString + "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + errorString, context);
                    // With StopOnError set to anything other than Yes, the error is only tracked;
                    // an object created by the first commit stays in the directory and
                    // OutputEntryPath is left unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // re-throw so calling workflow can fail graciously (any other activities after this one in the workflow should still work ...)
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
