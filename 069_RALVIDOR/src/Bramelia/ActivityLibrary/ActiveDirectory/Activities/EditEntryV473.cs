/*
 * Writes new attribute values into one directory entry, using a connection that an earlier
 * activity supplies through the Connection argument. Execute resolves that connection through
 * Helper, points it at the entry path, and then picks one of three input modes: a single named
 * attribute with a list of values, a CSV string of name,value pairs, or the list
 * OverwriteAttribute returns from the Attributes collection. Values are stored either as strings
 * or, when Value Type is DateTime, parsed into a 64-bit file time that is split into high and low
 * halves and set by reflection on the attribute's existing value object. All changes are staged
 * and then committed once. Errors are tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.DirectoryServices;
using System.Globalization;
using System.Linq;
using System.Reflection;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using YesNoEditor = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using NamedValueCollectionEditor = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.NamedValueCollectionEditor;
using ComboArgsFromValueEditor = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
	/// <summary>
	/// Edits specified attribute values of a specified input entry
	/// </summary>
	[CustomDescription("Edits specified attribute values of a specified input entry")]
	[ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("Edit Entry")]
	[Designer(typeof(EditEntryDesigner))]
	public sealed class EditEntryV473 : RALVIDORActivityBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public EditEntryV473()
		{
            // Value Type defaults to String. Every branch in Execute compares against only String
            // and DateTime, so any other text adds no value.
            valueType = new InArgument<string>(ValueTypeEditor.ValueType.String.ToString());
            // Starting with an empty, non-null collection means Execute can pass Attributes to
            // OverwriteAttribute even when the designer left it untouched.
            Attributes = new ObservableCollection<NameValuePair>();
		}

		/// <summary>
		/// Active Directory Connection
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
		/// Entry
		/// </summary>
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
		/// Entry Value Type
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Value Type")]
		[Description("Choose Data type for the edited value")]
		[Browsable(true)]
		[Editor(typeof(ValueTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
		public InArgument<string> valueType { get; set; }

		/// <summary>
		/// Attribute
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Attribute")]
		[Description("Enter attribute for which you want to edit values")]
		[Browsable(true)]
		public InArgument<string> EntryAttribute { get; set; }

		/// <summary>
		/// Attributes
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Attributes")]
        [Description("Enter Attributes as a collection for the AD entry that you want to edit")]
		[Browsable(true)]
		[Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }

		/// <summary>
		/// CSV Attributes
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("CSVattributes")]
		[Description("Overrides the \'Attributes\' parameter. The values must be entered with the format:  \"AttributeName1,Attribute1Value;Attribute2Name,Attribute2Value\"")]
		[Browsable(true)]
        [ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> CSVattributes { get; set; }

		/// <summary>
		/// Date format
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Date format")]
		[Description("If \'Value Type\' is \'DateTime\', enter the date format string. For example: dd.MM.yyyy; if no value is entered, the system defaults are used")]
		[Browsable(true)]
        [ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> dateFormat { get; set; }

		/// <summary>
		/// Value(s)
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Value(s)")]
		[Description("Enter value(s) for attribute")]
		[Browsable(true)]
        [ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<IEnumerable<string>> NewMultipleValues { get; set; }

		/// <summary>
		/// Execute
		/// </summary>
		/// <param name="context"></param>
		protected override void Execute(NativeActivityContext context)
		{
			// Enabled is compared as text with the enum name, and anything other than Yes skips
			// the whole activity without tracking anything.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
				{
					// The list is built before the connection is opened, although only the
					// collection branch reads it, so a failure here also ends in the catch block.
					List<NameValuePair> attrs = OverwriteAttribute(context,Attributes);

					ADConnection adConnection = Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry connection = adConnection.getADConnection();

                    // Setting Path rebinds the DirectoryEntry to the requested entry, so every
                    // later property read and write targets that entry rather than the
                    // connection's original path.
                    connection.Path = Entry.Get(context);
					string attrib = EntryAttribute.Get(context);

					// A non-empty Attribute selects single-attribute mode, and CSVattributes and
					// Attributes are then ignored entirely.
					if (attrib != string.Empty && attrib != null)
					{					
						TrackData("", "branch SingleAttribute", context);

						IEnumerable<string> NewValues = NewMultipleValues.Get(context);
                        // An empty value list leaves the attribute untouched, but CommitChanges
                        // still runs below.
                        if (NewValues.Count() > 0)
						{
							// The flag clears the old values only before the first string, so
							// every string in the list is added. For example, the values "a" and "
							// b " leave the attribute holding a and b.
							bool cleared = false;       
							foreach (string NewValue in NewValues)
							{
								if (valueType.Get(context) == ValueTypeEditor.ValueType.String.ToString())
								{
									if (!cleared)
									{
										connection.Properties[attrib].Clear();
										cleared=true;
									}
									connection.Properties[attrib].Add(NewValue.Trim());
                                }
                                // In DateTime mode each value overwrites the same attribute, so
                                // with several values only the last one remains.
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.DateTime.ToString())
                                {
                                    DateTime dt = new DateTime();

                                    if (!string.IsNullOrEmpty(dateFormat.Get(context))) {
                                        CultureInfo provider = CultureInfo.InvariantCulture;
                                        dt = DateTime.ParseExact(NewValue.Trim(), dateFormat.Get(context), provider);
                                    }
                                    else {
                                        dt = DateTime.Parse(NewValue.Trim());
                                    }

                                    // Marking the parsed time as Local makes ToFileTimeUtc convert
                                    // it from local time to UTC. The other two branches skip this
                                    // step and keep whatever Kind the parse produced.
                                    dt = DateTime.SpecifyKind(dt, DateTimeKind.Local);
                                    // The result counts 100-nanosecond intervals since 1601-01-01
                                    // UTC.
                                    long valueDateLong = dt.ToFileTimeUtc();

                                    // This relies on the attribute already holding a value whose
                                    // type has HighPart and LowPart properties. If there is no
                                    // such value, reflection fails and control reaches the catch
                                    // block.
                                    var attributeName = connection.Properties[attrib].Value;
                                    var nameType = attributeName.GetType();

                                    int highpart = (int)(valueDateLong >> 32);
                                    // The mask (1L << 32) - 1 keeps the low 32 bits. For example,
                                    // 0x0000000100000002 gives highpart 1 and lowpart 2, and a low
                                    // half of 0x80000000 becomes int.MinValue with its bits
                                    // unchanged.
                                    int lowpart = (int)((1L << 32) - 1 & valueDateLong);

                                    nameType.InvokeMember("HighPart", BindingFlags.SetProperty, null, attributeName, new object[] { highpart });
                                    nameType.InvokeMember("LowPart", BindingFlags.SetProperty, null, attributeName, new object[] { lowpart });

                                    // Assigning the modified object back stages it in the property
                                    // cache, and nothing reaches the directory until
                                    // CommitChanges.
                                    connection.Properties[attrib].Value = attributeName;
                                }
                            }
						}
					}
                    else
					{
						// With no single attribute named, any non-empty CSV text takes priority
						// over the Attributes collection.
						if (string.IsNullOrEmpty(CSVattributes.Get(context)))
						{
							TrackData("", "branch VariableEdit", context);
							foreach (NameValuePair AD_attribute in attrs)
							{
								if (valueType.Get(context)==ValueTypeEditor.ValueType.String.ToString())
								{
									// Each pair replaces all existing values with its one value,
									// so if a name appears twice, the later pair wins.
									connection.Properties[AD_attribute.Name].Clear();
                                    connection.Properties[AD_attribute.Name].Add(AD_attribute.Value);
								}
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.DateTime.ToString())
                                {
                                    DateTime dt = new DateTime();
                                    if (!string.IsNullOrEmpty(dateFormat.Get(context))) {
                                        CultureInfo provider = CultureInfo.InvariantCulture;
                                        dt = DateTime.ParseExact(AD_attribute.Value, dateFormat.Get(context), provider);
                                    }
                                    else {
                                        dt = DateTime.Parse(AD_attribute.Value);
                                    }

                                    // The parsed date is tracked before conversion, which shows
                                    // how the text was interpreted.
                                    TrackData("", dt.ToString(), context);

                                    long valueDateLong = dt.ToFileTimeUtc();

                                    var attributeName = connection.Properties[AD_attribute.Name].Value;
                                    var nameType = attributeName.GetType();

                                    int highpart = (int)(valueDateLong >> 32);
                                    int lowpart = (int)((1L << 32) - 1 & valueDateLong);

                                    nameType.InvokeMember("HighPart", BindingFlags.SetProperty, null, attributeName, new object[] { highpart });
                                    nameType.InvokeMember("LowPart", BindingFlags.SetProperty, null, attributeName, new object[] { lowpart });

                                    connection.Properties[AD_attribute.Name].Value = attributeName;
                                }
                            }
						}
						else
						{							
							TrackData("", "branch CSV attribs", context);
							// Each item is split at its first comma only, so a value may itself
							// contain commas. For example, "title,Head, Sales;dept,IT" gives title
							// = "Head, Sales" and dept = "IT". An item without a comma, including
							// the empty item left by a trailing semicolon, makes Substring throw.
							string[] nvs=CSVattributes.Get(context).Split(';');
							foreach (string nv in nvs)
							{
								string nm=nv.Substring(0, nv.IndexOf(',')).Trim();
								string vl=nv.Substring(nv.IndexOf(',') +1).Trim();
								// The attribute is cleared before the type check, so a Value Type
								// other than String or DateTime empties it without adding
								// anything.
								connection.Properties[nm].Clear();			
								if (valueType.Get(context)==ValueTypeEditor.ValueType.String.ToString())
								{
									connection.Properties[nm].Add(vl);				
								}
                                if (valueType.Get(context) == ValueTypeEditor.ValueType.DateTime.ToString())
                                {
                                    DateTime dt = new DateTime();
                                    if (!string.IsNullOrEmpty(dateFormat.Get(context))) {
                                        CultureInfo provider = CultureInfo.InvariantCulture;
                                        dt = DateTime.ParseExact(vl, dateFormat.Get(context), provider);
                                    }
                                    else {
                                        dt = DateTime.Parse(vl);
                                    }
                                    long valueDateLong = dt.ToFileTimeUtc();

                                    var attributeName = connection.Properties[nm].Value;
                                    var nameType = attributeName.GetType();

                                    int highpart = (int)(valueDateLong >> 32);
                                    int lowpart = (int)((1L << 32) - 1 & valueDateLong);

                                    nameType.InvokeMember("HighPart", BindingFlags.SetProperty, null, attributeName, new object[] { highpart });
                                    nameType.InvokeMember("LowPart", BindingFlags.SetProperty, null, attributeName, new object[] { lowpart });

                                    connection.Properties[nm].Value = attributeName;
                                }
                            }
						}
					}

					// One commit writes every staged change. If any earlier step throws, none of
					// them are committed.
					connection.CommitChanges();

                    // The connection is handed back to Helper only after a successful commit,
                    // together with the original Connection input.
                    Helper.CloseConnection(input.Get(context), adConnection);
                }
				catch(Exception ex)
				{
					// The message carries the exception text, and the inner exception's full
					// ToString is added when one exists.
					string exxx="An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null)
					{
                        if (ex.InnerException.ToString().Length > 0)
						    exxx=exxx+"\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", "Error : " + exxx, context);
					// Unless StopOnError is Yes, the error is only tracked and the workflow
					// carries on as if the activity had succeeded.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(exxx);
					}
				}
			}
		}
	}
}
