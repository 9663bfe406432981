/*
 * Creates an Active Directory user object as one workflow activity step. Execute decrypts the
 * password, turns the bound connection into an ADConnection, and adds a child of class "user"
 * under the parent entry. It sets sAMAccountName and either the CSV attributes or the Attributes
 * collection, then commits. It then sets the password and userAccountControl, commits a second
 * time, and publishes the new entry's path. Designer-facing properties carry all inputs, and any
 * failure is logged through TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.DirectoryServices;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Creates a new entry of class 'User' in Active Directory")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create User")]
    [Designer(typeof(CreateUserDesigner))]    
    public sealed class CreateUser : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts Attributes as an empty collection rather than null, because Execute hands it to
        /// OverwriteAttribute and the collection editor binds to it.
        /// </summary>
        public CreateUser()
        {
            this.Attributes = new ObservableCollection<NameValuePair>();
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
        [DisplayName("Parent Entry")]
        [Description("Enter the parent entry ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParentEntry { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("sAMAccountName")]
        [Description("Enter the sAMAccountName for the new created user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> sAMAccountName { get; set; }

        /// <summary>
        /// Plain string, not an InArgument, so its value is fixed in the designer; Execute treats
        /// it as TripleDES ciphertext, not clear text.
        /// </summary>
        [Description("Enter password for the User")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]        
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this binding yields a non-null value it replaces Password entirely, and it must
        /// hold text encrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the User. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Enter user specific Attributes for the newly created User")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }


        /// <summary>
        /// Any non-empty value here means the Attributes collection is ignored for this run.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CSVattributes")]
        [Description("Overrides the 'Attributes' parameter. The values must be entered with the format:  \"Attribute1Name,Attribute1Value;Attribute2Name,Attribute2Value\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CSVattributes { get; set; }

        /// <summary>
        /// Set only on success; after a swallowed error it keeps whatever value it had.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Entry Path")]
        [Description("Outputs the path of the new created user")]        
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputEntryPath { get; set; }
        
        /// <summary>
        /// Passed as the relative name to Children.Add, so it must include the naming prefix, as in
        /// "CN=Test".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("CN String")]
        [Description("Enter CN string for the new user. For example 'CN=Test'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CNstring { get; set; }
        
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum member's name; any other value skips the
            // whole step without error or output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Declared outside the try so the catch block can still close a connection that
                // was opened before the failure.
                ADConnection activityADConnection = null;

                try
                {
                    // Only consulted when CSVattributes is empty; the base class builds the list
                    // from context and the designer collection.
                    System.Collections.Generic.List<NameValuePair> Attributes3 = base.OverwriteAttribute(context, Attributes);
                    string Password2 = "";
                    // A null binding falls back to the design-time Password; both paths decrypt
                    // with the same key taken from Globals.
                    if (PasswordBinding.Get(context) == null) { Password2 = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb)); }
                    else { Password2 = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb)); }

                    // The input is the object produced by a connect activity; the helper resolves
                    // it into the ADConnection whose DirectoryEntry is reused below.
                    activityADConnection = Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry parent = activityADConnection.getADConnection();

                    // ParentEntry is marked required, yet an empty value is tolerated: the
                    // connection's own entry then serves as the parent container.
                    if (!string.IsNullOrEmpty(ParentEntry.Get(context)))
                    {
                        parent.Path = ParentEntry.Get(context);
                    }

                    // Children.Add only builds the entry in memory; nothing reaches the directory
                    // until CommitChanges.
                    DirectoryEntry newChild = parent.Children.Add(CNstring.Get(context), "user");
                    newChild.Properties["sAMAccountName"].Add(sAMAccountName.Get(context));
                    if (string.IsNullOrEmpty(CSVattributes.Get(context)))
                    {
                        // Pairs with an empty or null value are skipped, so blank rows in the
                        // editor leave those attributes unset.
                        foreach (NameValuePair attribute in Attributes3)
                        {
                            if (!string.IsNullOrEmpty(attribute.Value))
                            {
                                newChild.Properties[attribute.Name].Add(attribute.Value);
                            }                            
                        }
                    }
                    else
                    {
                        // Pairs split on ';' and each name/value on the first ',' only, so
                        // "title,Dev;description,a,b" gives title=Dev and description="a,b"; both
                        // parts are trimmed.
                        string[] attributes = CSVattributes.Get(context).Split(';');
                        foreach (var item in attributes)
                        {
                            string name = item.Substring(0, item.IndexOf(',')).Trim();
                            string value = item.Substring(item.IndexOf(',') + 1).Trim();
                            newChild.Properties[name].Add(value);
                            
                        }
                    }
                    

                    // This first commit creates the object; the SetPassword call below is invoked
                    // on the stored entry, so it has to follow.
                    newChild.CommitChanges();

                    // An empty decrypted password leaves the account without a set password and
                    // goes straight to the flag update.
                    if (!string.IsNullOrEmpty(Password2))
                    {
                        newChild.Invoke("SetPassword", new object[] { Password2 });        
                    }
                    

                    // The value 514 is written after the password step and persisted by its own
                    // second commit.
                    newChild.Properties["userAccountControl"].Value = 514;
                    newChild.CommitChanges();

                    // Path is the full ADsPath of the new entry, usable as input to DeleteEntry.
                    OutputEntryPath.Set(context, newChild.Path);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Entry Path", newChild.Path, context);
                    }

                    // Closing goes through the helper with the original input, which is given both
                    // the input and the resolved connection.
                    Helper.CloseConnection(input.Get(context), activityADConnection);
                }
                catch (Exception e)
                {
                    // Closing failures are swallowed so the reported message stays the one from
                    // the original exception.
                    try
                    {
                        Helper.CloseConnection(input.Get(context), activityADConnection);
                    }
                    catch
                    {}
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The inner exception is appended through ToString, so its type and stack
                    // trace appear in the tracked text too.
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + errorMessage, context);
                    // With StopOnError not Yes the activity completes normally and the workflow
                    // continues after the logged error.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }  
    }
}
