/*
 * Creates an Active Directory computer object as one workflow step. When the activity is enabled,
 * Execute resolves a connection from the input argument and can repoint that connection's entry at
 * a parent path. It then adds a child of class computer named by the CN string, fills
 * sAMAccountName, a fixed userAccountControl value and any extra attributes, and commits. Extra
 * attributes come from the CSV string, or from the base class's attribute list when that string is
 * empty. The committed child's path goes to the output argument and, if tracking is on, to the
 * log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Activities;
using System.Activities.Expressions;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;


using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;


namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Creates a new entry of class 'Computer' in Active Directory")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create Computer")]
    [Designer(typeof(CreateComputerDesigner))]
    public sealed class CreateComputer : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts with an empty collection so the Attributes editor and the call in Execute begin
        /// from an empty list rather than null.
        /// </summary>
        public CreateComputer()
        {
            this.Attributes = new ObservableCollection<NameValuePair>();
        }
        #region Arguments

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [RequiredArgument]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> input { get; set; }
        
    
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Parent Entry")]
        [Description("Enter parent entry for the new created computer")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ParentEntry { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("sAMAccountName")]
        [Description("Enter the sAMAccountName for the new computer")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> sAMAccountName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Enter computer specific Attributes for the new created computer")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }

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
        [Description("Outputs the path of the new created computer")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputEntryPath { get; set; }

        /// <summary>
        /// Passed as the relative name to Children.Add, so it has to carry its naming prefix, as in
        /// the description's example.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CN String")]
        [RequiredArgument]
        [Description("Enter CN String value. For Example: 'CN=TEST'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CNstring { get; set; }

        #endregion

        /// <summary>
        /// Does nothing, not even set outputs, unless Enabled equals the text of YesNo.Yes. Every
        /// failure, from resolving the connection to committing, reaches the same catch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Declared outside the try so the catch can still close it; it is still null if
                // the failure comes before the connection is resolved.
                RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory.ADConnection con = null;
                try
                {
                    // Computed before anything else but only used when CSVattributes is empty.
                    List<NameValuePair> attributes = base.OverwriteAttribute(context, Attributes);

                    //Connection Helper resolver for active persistent connection
                    con = Helper.CheckPersistanceConnection(input.Get(context));

                    DirectoryEntry entry = con.getADConnection();

                    // With a null or empty parent, the child is created under whatever path the
                    // connection's entry already has; otherwise that entry's Path is replaced
                    // first.
                    if (!string.IsNullOrEmpty(ParentEntry.Get(context)))
                    {
                        entry.Path = ParentEntry.Get(context);
                    }

                    // Children.Add only stages the object in memory; nothing reaches the directory
                    // until CommitChanges, so every property has to be set before that call.
                    DirectoryEntry child = entry.Children.Add(CNstring.Get(context), "computer");
                    child.Properties["sAMAccountName"].Add(sAMAccountName.Get(context));
                    child.Properties["userAccountControl"].Add(4096);


                    // A non-empty CSV string replaces the Attributes list completely; the two
                    // sources are never merged.
                    if (string.IsNullOrEmpty(CSVattributes.Get(context)))
                    {
                        foreach (NameValuePair v in attributes)
                        {
                            // Add appends a value, so a name listed twice ends up with two values
                            // on the new object.
                            child.Properties[v.Name].Add(v.Value);
                        }
                    }
                    else
                    {
                        // Each ';'-separated piece is split at its first comma: "description,Lab
                        // PC;location,Room 2,East" gives description "Lab PC" and location "Room
                        // 2,East". A piece without a comma, such as the empty piece after a
                        // trailing ';', makes IndexOf return -1 and Substring throw, so the catch
                        // runs before anything is committed.
                        string[] keyVal = CSVattributes.Get(context).Split(';');
                        foreach (string s in keyVal)
                        {
                            string attributeName = s.Substring(0, s.IndexOf(',')).Trim();
                            string attributeValue = s.Substring(s.IndexOf(',') + 1).Trim();
                            child.Properties[attributeName].Add(attributeValue);
                        }
                    }
                    child.CommitChanges();

                    // Only reached after a successful commit, so a failed create never sets this
                    // output.
                    OutputEntryPath.Set(context, child.Path);

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Entry Path", child.Path, context);
                    }

                    Helper.CloseConnection(input.Get(context), con);
                }
                catch (Exception exception)
                {
                    // The close is wrapped so that a failure while closing cannot replace the
                    // exception being reported.
                    try
                    {
                        Helper.CloseConnection(input.Get(context), con);
                    }
                    catch
                    { }
                    string msg = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    // The inner exception goes in through ToString, so its type and stack trace
                    // become part of the message.
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + msg, context);

                    // Unless StopOnError is Yes, the error is only tracked and the activity
                    // completes normally with OutputEntryPath left unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(msg);
                    }
                }

            }
        }
    }
}
