/*
 * Workflow activity that writes new values into attributes of one Active Directory entry. Execute
 * gets a DirectoryEntry from the connection passed in as input and points its Path at the Entry
 * argument. It then takes the edits from one of three sources: a single named attribute with
 * comma-separated values, a semicolon-separated CSV string, or the Attributes name/value
 * collection. Each value is stored either as a string or, for the DateTime value type, as a
 * Windows file time split into the HighPart and LowPart of the attribute's existing large-integer
 * object. All edits are written by one CommitChanges call before the connection goes to
 * Helper.CloseConnection.
 */
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.DirectoryServices;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    /// <summary>
    /// Edits the values of specified attribute or variables on the specified Active Directory entry
    /// </summary>
    [CustomDescription("Edits specified attribute values of a specified input entry")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolboxAttribute(false)]
    [DisplayName("Edit Entry")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers.EditEntryDesigner))]
    public sealed class EditEntry : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Sets design-time defaults: the String value type, and an Attributes collection that
        /// starts as an empty instance rather than null.
        /// </summary>
        public EditEntry()
        {
            valueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ValueTypeEditor.ValueType.String.ToString();
            this.Attributes = new ObservableCollection<NameValuePair>();
        }
        /// <summary>
        /// The connection value is resolved through Helper.CheckPersistanceConnection at run time,
        /// and the same input is passed again to Helper.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [RequiredArgument()]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<Object> input { get; set; }

        /// <summary>
        /// Assigned to the DirectoryEntry's Path, so it selects the object that the edits are
        /// written to.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [RequiredArgument()]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Entry { get; set; }

        /// <summary>
        /// Compared as a string with the ValueTypeEditor.ValueType names. Only String and DateTime
        /// lead to writes, so any other value leaves the attributes untouched while CommitChanges
        /// still runs.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Value Type")]
        [Description("Choose Data type for the edited value")]
        [Editor(typeof(ValueTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> valueType { get; set; }

        /// <summary>
        /// When non-empty, this selects the single-attribute branch, which takes precedence over
        /// both CSVattributes and Attributes.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attribute")]
        [Description("Enter attribute for which you want to edit values")]
        [Browsable(true)]
        public InArgument<string> EntryAttribute { get; set; }

        /// <summary>
        /// Used only when EntryAttribute and CSVattributes are both empty, and only after it has
        /// passed through OverwriteAttribute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Enter Attributes as a collection for the AD entry that you want to edit")]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public ObservableCollection<NameValuePair> Attributes { get; set; }

        /// <summary>
        /// Each ';'-separated item is split at its first comma, so the value part may itself
        /// contain commas and is stored as one value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CSVattributes")]
        [Description("Overrides the 'Attributes' parameter. The values must be entered with the format:  \"AttributeName1,Attribute1Value;Attribute2Name,Attribute2Value\"")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> CSVattributes { get; set; }

        /// <summary>
        /// A non-empty format is applied with ParseExact under the invariant culture. When it is
        /// empty, DateTime.Parse uses the current culture's rules instead.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Date format")]
        [Description("If 'Value Type' is 'DateTime', enter the date format string. For example: dd.MM.yyyy; if no value is entered, the system defaults are used")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> dateFormat { get; set; }

        /// <summary>
        /// Only the single-attribute branch reads this argument.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Value(s)")]
        [Description("Enter value(s) for attribute, separated by ','")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> NewMultipleValues { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is not enabled, Execute returns without touching the directory.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Computed before the branch is chosen, but only the Attributes-collection
                    // branch iterates the list.
                    List<NameValuePair> transferAttribute = OverwriteAttribute(context, Attributes);

                    ADConnection connection = Helper.CheckPersistanceConnection(input.Get(context));

                    DirectoryEntry myDirectoryEntry = connection.getADConnection();

                    // Replacing Path retargets the entry, so every Properties access below reads
                    // and writes the object named by Entry.
                    myDirectoryEntry.Path = Entry.Get(context);

                    string editAttribute = EntryAttribute.Get(context);
                    // A null or empty attribute name falls through to the CSV or collection
                    // branches.
                    if (editAttribute != string.Empty && editAttribute != null)
                    {
                        TrackData("", "branch SingleAttribute", context);

                        // Each piece is trimmed when used, so "a, b" gives the two values "a" and
                        // "b".
                        string[] newValues = NewMultipleValues.Get(context).Split(new[] { ',' });
                        if (newValues.Length != 0)
                        {
                            // myClear makes the old values get cleared only once, before the first
                            // value is added. The listed values then replace the old set together:
                            // "a,b" leaves the attribute holding exactly a and b.
                            bool myClear = false;
                            foreach (string myVar in newValues)
                            {
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.String.ToString())
                                {
                                    if (myClear == false)
                                    {
                                        myDirectoryEntry.Properties[editAttribute].Clear();
                                        myClear = true;
                                    }
                                    myDirectoryEntry.Properties[editAttribute].Add(myVar.Trim());
                                }
                                // Every value in the list rewrites the same large-integer object,
                                // so with several dates only the last one remains.
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.DateTime.ToString())
                                {
                                    //FileTime format
                                    //Specifies a 64-bit value representing the number of 100-nanosecond intervals that have elapsed since 12:00 midnight, January 1, 1601 A.D. (C.E.) Coordinated Universal Time (UTC).
                                    DateTime date1;

                                    if (!String.IsNullOrEmpty(dateFormat.Get(context)))
                                    {
                                        CultureInfo iv = CultureInfo.InvariantCulture;

                                        date1 = DateTime.ParseExact(myVar.Trim(), dateFormat.Get(context), iv);
                                    }
                                    else
                                    {
                                        date1 = DateTime.Parse(myVar.Trim());
                                    }


                                    // Marking the parsed value as Local makes ToFileTimeUtc shift
                                    // it from local time to UTC before converting.
                                    date1 = DateTime.SpecifyKind(date1, DateTimeKind.Local);
                                    Int64 dateMilli = date1.ToFileTimeUtc();
                                    // The attribute's current value object is reused, so the
                                    // attribute must already hold a large-integer value whose type
                                    // exposes HighPart and LowPart. The halves are set on it
                                    // through late-bound reflection.
                                    object valueRef = myDirectoryEntry.Properties[editAttribute].Value;
                                    Type valueRefType = valueRef.GetType();
                                    //high part
                                    int i = (int)(dateMilli >> 32);

                                    //low part

                                    int j = (int)(0x00000000FFFFFFFFL & dateMilli);

                                    // Example: a file time of 0x0000000100000005 gives HighPart 1
                                    // (upper 32 bits) and LowPart 5 (lower 32 bits). When bit 31
                                    // of the low half is set, the int cast makes LowPart negative,
                                    // but it still carries the same 32 bits.
                                    valueRefType.InvokeMember("HighPart", System.Reflection.BindingFlags.SetProperty, null, valueRef, new object[] { i });
                                    valueRefType.InvokeMember("LowPart", System.Reflection.BindingFlags.SetProperty, null, valueRef, new object[] { j });

                                    // Assigning the modified object back stores it as the property
                                    // value that CommitChanges writes.
                                    myDirectoryEntry.Properties[editAttribute].Value = valueRef;
                                }
                            }
                        }

                    }
                    else
                    {
                        // A non-empty CSVattributes string overrides the Attributes collection.
                        if (String.IsNullOrEmpty(CSVattributes.Get(context)))
                        {
                            TrackData("", "branch VariableEdit", context);

                            // Pairs are applied in collection order. With the String type each
                            // pair clears its attribute first, so a name that appears twice keeps
                            // only its last value.
                            foreach (NameValuePair transferVar in transferAttribute)
                            {
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.String.ToString())
                                {
                                    myDirectoryEntry.Properties[transferVar.Name].Clear();
                                    myDirectoryEntry.Properties[transferVar.Name].Add(transferVar.Value);
                                }
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.DateTime.ToString())
                                {

                                    DateTime date1;

                                    // The same parsing rules apply as in the single-attribute
                                    // branch.
                                    if (!String.IsNullOrEmpty(dateFormat.Get(context)))
                                    {
                                        CultureInfo iv = CultureInfo.InvariantCulture;

                                        date1 = DateTime.ParseExact(transferVar.Value, dateFormat.Get(context), iv);
                                    }
                                    else
                                    {
                                        date1 = DateTime.Parse(transferVar.Value);
                                    }

                                    // The parsed date is tracked before conversion. No Local kind
                                    // is applied in this branch, so ToFileTimeUtc uses the Kind
                                    // that the parse produced.
                                    TrackData("", date1.ToString(), context);

                                    Int64 dateMilli = date1.ToFileTimeUtc();
                                    // As above, the existing large-integer object is updated in
                                    // place and written back.
                                    Object valueRef = myDirectoryEntry.Properties[transferVar.Name].Value;
                                    Type valueRefType = valueRef.GetType();
                                    //high part
                                    int i = (int)(dateMilli >> 32);

                                    //low part

                                    int j = (int)(0x00000000FFFFFFFFL & dateMilli);
                                    valueRefType.InvokeMember("HighPart", System.Reflection.BindingFlags.SetProperty, null, valueRef, new object[] { i });
                                    valueRefType.InvokeMember("LowPart", System.Reflection.BindingFlags.SetProperty, null, valueRef, new object[] { j });

                                    myDirectoryEntry.Properties[transferVar.Name].Value = valueRef;
                                }
                            }
                        }
                        else
                        {
                            TrackData("", "branch CSV attribs", context);

                            // Example: "title,Boss;department,Sales" yields the items "title,Boss"
                            // and "department,Sales".
                            string[] mySplit = CSVattributes.Get(context).Split(new[] { ';' });
                            foreach (string myLine in mySplit)
                            {
                                // Everything before the first comma is the attribute name and
                                // everything after it is the value, both trimmed. For example, "x,
                                // 1,2" sets x to the single value "1,2".
                                string editAttrib = myLine.Substring(0, myLine.IndexOf(',')).Trim();
                                string Values = myLine.Substring(myLine.IndexOf(',') + 1).Trim();

                                // Old values are cleared before the value type is checked,
                                // whichever type is chosen.
                                myDirectoryEntry.Properties[editAttrib].Clear();

                                if (valueType.Get(context) == ValueTypeEditor.ValueType.String.ToString())
                                {
                                    myDirectoryEntry.Properties[editAttrib].Add(Values);
                                }
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.DateTime.ToString())
                                {
                                    DateTime date1;

                                    if (!string.IsNullOrEmpty(dateFormat.Get(context)))
                                    {
                                        CultureInfo iv = CultureInfo.InvariantCulture;

                                        date1 = DateTime.ParseExact(Values, dateFormat.Get(context), iv);
                                    }
                                    else

                                    {
                                        date1 = DateTime.Parse(Values);
                                    }

                                    Int64 dateMilli = date1.ToFileTimeUtc();
                                    Object valueRef = myDirectoryEntry.Properties[editAttrib].Value;
                                    Type valueRefType = valueRef.GetType();
                                    //high part
                                    int i = (int)(dateMilli >> 32);

                                    //low part

                                    int j = (int)(0x00000000FFFFFFFFL & dateMilli);

                                    valueRefType.InvokeMember("HighPart", System.Reflection.BindingFlags.SetProperty, null, valueRef, new object[] { i });
                                    valueRefType.InvokeMember("LowPart", System.Reflection.BindingFlags.SetProperty, null, valueRef, new object[] { j });
                                    myDirectoryEntry.Properties[editAttrib].Value = valueRef;
                                }

                            }
                        }
                    }

                    // Nothing is sent to the directory before this point; every property change
                    // made by the chosen branch is written in this one call.
                    myDirectoryEntry.CommitChanges();

                    // Reached only when every earlier step succeeded. The raw input and the
                    // resolved connection are both handed to the helper.
                    Helper.CloseConnection(input.Get(context), connection);
                }
                catch (Exception ex)
                {
                    var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended when present, to add detail to the tracked
                    // message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + message, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues past this activity.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
