/*
 * Looks up SCCM collections whose collection type is 2 by id or by name and returns selected
 * properties of each match. Execute turns the connection argument into a WqlConnectionManager
 * through Utils.PersistanceConnectionCheck and passes it to RunQuery. RunQuery builds and runs a
 * WQL query and turns each result row into a list of property name and value pairs, keyed by the
 * collection id. Execute then sets Output, optionally tracks every pair, and closes the
 * connection. Any exception is written through TrackData and rethrown only when StopOnError is
 * Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
	[DisplayName("Get Device Collection")]
	[CustomDescription("Gets collections of type device collection")]
	[ActivityTreePath("Flowster Solutions/Deployment/SCCM"), ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[ShowInToolbox(true)]
	[Designer(typeof(InfoDesigner))]
	public sealed class GetDeviceCollection : RALVIDORActivityBase
	{
		// Input properties
		[RequiredArgument]
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> connection { get; set; }

		/// <summary>
		/// Optional here; it is used only when CollectionId is blank or whitespace.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Collection Name")]
		[Description("Enter the collection name. e.g. 'All Systems'")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> CollectionName { get; set; }

		/// <summary>
		/// When this has non-whitespace text, RunQuery ignores CollectionName entirely.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Collection Id")]
		[Description("Enter the collection Id. This parameter takes precedence over the 'Collection Name' parameter (In order to get a list of all collection names and ids, please use 'List Collections' activity). E.g. 'SMS00001'")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> CollectionId { get; set; }

		/// <summary>
		/// Compared as text against the True member name of TrueFalseEditor; any other value,
		/// including null, keeps the substring match on.
		/// </summary>
		[RequiredArgument]
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Disable Wildcard")]
		[Description("Enable this parameter in order to deactivate the search with a substring of the collection name")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
		public InArgument<string> DisableWildCard { get; set; }


		public GetDeviceCollection()
		{
			// A literal string becomes an InArgument through the cast, so a new activity defaults
			// to substring matching.
			DisableWildCard = (InArgument<string>)(TrueFalseEditor.TrueFalse.False).ToString();
		}

		// Query the source, gets each device collection
		private Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
		{
			// Each entry pairs a collection id with that row's property list, in the order the
			// query returns rows.
			Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>> OutcollectionDetails = new Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>>();

			//appending dynamic WQL from here
			string collectionNameToRead = CollectionName.Get(context) ?? "";
			// Null from the context is turned into an empty string so the whitespace checks below
			// cannot throw.
			string collectionIdToRead = CollectionId.Get(context) ?? "";
			// Receives whichever of the id or the name is chosen, and is later placed into the {0}
			// slot of the query.
			string fromValue = "";
			var IsDisableWildCard = DisableWildCard.Get(context) == TrueFalseEditor.TrueFalse.True.ToString();

			// Device collections properties: In the MSDN at 
			//     https://msdn.microsoft.com/fr-fr/library/hh948852.aspx, there are not all the fields.
			//     After having performed a WQL on a device collection query, the list of the devices collect's properties 
			//     are as the following: CollectionType,CollectionVariablesCount,Comment,CurrentStatus,HasProvisioned, Member,IsBuiltIn, IsReferenceCollection,LastChangeTime,LastMemberChangeTime, LastRefreshTime,LocalMemberCount,MemberCount,Name, ObjectPath,PowerConfigsCount,RefreshType,ServiceWindowCount, UseCluster
			string wqlQuery = "select collectionId,collectiontype,collectionvariablescount, comment, currentstatus, hasprovisionedmember, isbuiltin, isreferencecollection, lastchangetime, lastmemberchangetime, lastrefreshtime, localmembercount, membercount, name, objectpath, powerconfigscount, refreshtype, servicewindowscount,usecluster from  SMS_Collection where collectiontype=2 and ";


			// The id wins over the name. For example, id "SMS00001" with wildcard on ends the
			// query with collectionId like '%SMS00001%', which also matches any longer id
			// containing that text.
			if (!string.IsNullOrWhiteSpace(collectionIdToRead))
			{
				// Exact equality is used only when the user turned the wildcard off.
				if (IsDisableWildCard)
				{
					wqlQuery += "collectionId='{0}'";
				}
				else
				{
					wqlQuery += "collectionId like '%{0}%'";
				}

				fromValue = collectionIdToRead;
			}
			else if (!string.IsNullOrWhiteSpace(collectionNameToRead))
			{
				// The same exact-or-substring choice as for the id, applied to the collection
				// name.
				if (IsDisableWildCard)
				{
					wqlQuery += "name='{0}'";
				}
				else
				{
					wqlQuery += "name like '%{0}%'";
				}

				fromValue = collectionNameToRead;
			}
			else
			{
				// The query text ends with "and", so it cannot be run without one of the two
				// filters.
				throw new Exception("You must specify collection id or collection name");
			}

			// escape the value so it cannot alter the query
			fromValue = fromValue.Replace("\\", "\\\\").Replace("'", "\\'");

			// substitute query parameters where necessary
			wqlQuery = string.Format(wqlQuery, fromValue);

			// Submit query
			int Count = 0;
			// If the connection rejects the query text, nothing runs, Count stays 0 and the method
			// throws the no-collection exception below.
			if (connection.IsQueryValid(wqlQuery))
			{
				// Each enumerated item of the result is one collection row.
				IResultObject resultCollections = connection.QueryProcessor.ExecuteQuery(wqlQuery);

				foreach (IResultObject resultCollection in resultCollections)
				{
					// Holds only the properties that pass the checks below, so rows can carry
					// different sets of keys.
					Collection<KeyValuePair<string, string>> AttributesValuesCollection = new Collection<KeyValuePair<string, string>>();
					// Stays empty when the row has no usable CollectionId, so that row's output
					// key is an empty string and can repeat across rows.
					string collectionId = "";

					// Each property is read inside its own try, so a failure on one property drops
					// only that pair and the row is still added.
					try
					{
						// Getting device collections through the dynamic query
						string key;
						KeyValuePair<string, string> anotherKeyValueForList;
						int? resultIntegerValue;
						bool? resultBooleanValue;
						try
						{
							// Blank or whitespace ids are not added to the list.
							if (!string.IsNullOrWhiteSpace(resultCollection["CollectionId"]?.StringValue ?? ""))
							{
								key = resultCollection["CollectionId"]?.StringValue ?? "";
								anotherKeyValueForList = new KeyValuePair<string, string>("CollectionId", key);
								AttributesValuesCollection.Add(anotherKeyValueForList);
								collectionId = key;
							}
						}
						catch { }

						try
						{
							// The Name pair is added only when the name has visible text.
							if (!string.IsNullOrWhiteSpace(resultCollection["Name"]?.StringValue ?? ""))
							{
								key = resultCollection["Name"]?.StringValue ?? "";
								anotherKeyValueForList = new KeyValuePair<string, string>("Name", key);
								AttributesValuesCollection.Add(anotherKeyValueForList);
							}
						}
						catch { }

						try
						{
							// ObjectPath follows the same rule: blank values are left out.
							if (!string.IsNullOrWhiteSpace(resultCollection["ObjectPath"]?.StringValue ?? ""))
							{
								key = resultCollection["ObjectPath"]?.StringValue ?? "";
								anotherKeyValueForList = new KeyValuePair<string, string>("ObjectPath", key);
								AttributesValuesCollection.Add(anotherKeyValueForList);
							}
						}
						catch { }

						// The numeric properties below are checked by name first, so a missing
						// property is skipped rather than read.
						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("PowerConfigsCount"))
							{
								// Only positive values are kept. A missing value becomes -1 and a
								// zero fails the test, so a PowerConfigsCount of 0 produces no
								// pair.
								if ((resultCollection["PowerConfigsCount"]?.IntegerValue ?? -1) > 0)
								{
									resultIntegerValue = resultCollection["PowerConfigsCount"]?.IntegerValue;
									key = resultIntegerValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("PowerConfigsCount", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("RefreshType"))
							{
								// RefreshType is kept only when positive, like the other counts.
								if ((resultCollection["RefreshType"]?.IntegerValue ?? -1) > 0)
								{
									resultIntegerValue = resultCollection["RefreshType"]?.IntegerValue;
									key = resultIntegerValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("RefreshType", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("ServiceWindowsCount"))
							{
								// The property name checked here is ServiceWindowsCount.
								if ((resultCollection["ServiceWindowsCount"]?.IntegerValue ?? -1) > 0)
								{
									resultIntegerValue = resultCollection["ServiceWindowsCount"]?.IntegerValue;
									key = resultIntegerValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("ServiceWindowsCount", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("HasProvisionedMember"))
							{
								// Boolean properties are added only when true; false and missing
								// values produce no pair, so callers cannot tell false from
								// absent.
								if (resultCollection["HasProvisionedMember"]?.BooleanValue ?? false)
								{
									resultBooleanValue = resultCollection["HasProvisionedMember"]?.BooleanValue;
									key = resultBooleanValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("HasProvisionedMember", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("IsBuiltIn"))
							{
								// IsBuiltIn is handled like HasProvisionedMember, appearing only
								// when true.
								if (resultCollection["IsBuiltIn"]?.BooleanValue ?? false)
								{
									resultBooleanValue = resultCollection["IsBuiltIn"]?.BooleanValue;
									key = resultBooleanValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("IsBuiltIn", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("IsReferenceCollection"))
							{
								// This flag is read as an integer and kept only when greater than
								// zero.
								if ((resultCollection["IsReferenceCollection"]?.IntegerValue ?? -1) > 0)
								{
									resultIntegerValue = resultCollection["IsReferenceCollection"]?.IntegerValue;
									key = resultIntegerValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("IsReferenceCollection", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							// Unlike the other properties there is no value filter. A missing
							// value gives a null DateTime?, whose ToString returns an empty
							// string, so the pair is still added with an empty value.
							if (resultCollection.Properties.PropertyNames.Contains("LastChangeTime"))
							{
								var resultDateTimeValue = resultCollection["LastChangeTime"]?.DateTimeValue;
								key = resultDateTimeValue.ToString() ?? "";
								anotherKeyValueForList = new KeyValuePair<string, string>("LastChangeTime", key);
								AttributesValuesCollection.Add(anotherKeyValueForList);
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("LocalMemberCount"))
							{
								// LocalMemberCount and MemberCount are both kept only when
								// positive, so empty collections show neither count.
								if ((resultCollection["LocalMemberCount"]?.IntegerValue ?? -1) > 0)
								{
									resultIntegerValue = resultCollection["LocalMemberCount"]?.IntegerValue;
									key = resultIntegerValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("LocalMemberCount", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("MemberCount"))
							{
								if ((resultCollection["MemberCount"]?.IntegerValue ?? -1) > 0)
								{
									resultIntegerValue = resultCollection["MemberCount"]?.IntegerValue;
									key = resultIntegerValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("MemberCount", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }

						try
						{
							if (resultCollection.Properties.PropertyNames.Contains("UseCluster"))
							{
								if (resultCollection["UseCluster"]?.BooleanValue ?? false)
								{
									resultBooleanValue = resultCollection["UseCluster"]?.BooleanValue;
									key = resultBooleanValue.ToString() ?? "";
									anotherKeyValueForList = new KeyValuePair<string, string>("UseCluster", key);
									AttributesValuesCollection.Add(anotherKeyValueForList);
								}
							}
						}
						catch { }
					}
					catch { }

					// Counts every enumerated row, including rows whose properties all failed to
					// read.
					Count++;

					// Adding the resulted row collection
					OutcollectionDetails.Add(new KeyValuePair<string, Collection<KeyValuePair<string, string>>>(collectionId, AttributesValuesCollection));
				}
			}

			// An empty result is treated as an error, so a successful call always returns at least
			// one entry.
			if (Count == 0)
			{
				throw new Exception("No device collection available");
			}

			return OutcollectionDetails;
		}

		// Output properties
		[Category("Read-Only Output")]
		[DisplayName("Output Result")]
		[Description("Outputs collections of type device collection, grouped by CollectionId as Key and a Collection<KeyValuePair<String,String>> as Value, that contains as keys the collection properties and as values the properties values. The list of keys include:CollectionType, CollectionVariablesCount, Comment, CurrentStatus, HasProvisionedMember, IsBuiltIn, IsReferenceCollection, LastChangeTime, LastMemberChangetime, LastRefreshTime, LocalMemberCount, MemberCount, Name, ObjectPath, PowerConfigsCount, RefreshType, ServiceWindowsCount,UseCluster")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>>> Output { get; set; }

		/// <summary>
		/// Does nothing unless Enabled is Yes; Enabled, TrackOutputs and StopOnError are compared
		/// with enum member names as strings.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// The same connection argument is passed to CloseConnection afterwards,
					// together with the manager returned here.
					WqlConnectionManager connectionResult = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

					Collection<KeyValuePair<string, Collection<KeyValuePair<string, string>>>> OutcollectionDetails = RunQuery(context, connectionResult);

					// Output is set only when RunQuery returns normally; after an exception it
					// keeps whatever value it had.
					Output.Set(context, OutcollectionDetails);

					// Each collection produces a header line, a separator line and one line per
					// property.
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						foreach (KeyValuePair<string, Collection<KeyValuePair<string, string>>> CollectionAttributesValues in OutcollectionDetails)
						{
							string CollectionId = CollectionAttributesValues.Key;

							TrackData("Output", "Collection Id:" + CollectionId, context);

							TrackData("Output", "------------------", context);

							foreach (KeyValuePair<string, string> MyAttributes in CollectionAttributesValues.Value)
							{
								// Property lines look like "Property:Name Value:All Systems".
								TrackData("Output", "Property:" + MyAttributes.Key + " Value:" + MyAttributes.Value, context);
							}
						}
					}

					// Run the cleanup
					Classes.Utils.CloseConnection(connection.Get(context), connectionResult);
				}
				catch (Exception ex)
				{
					// The message is built once and used both for tracking and for any rethrow.
					string error = string.Format("An error has occurred. The error is \"{0}\"", ex.Message.ToString());
					// The inner exception's full text, including its stack trace, is appended
					// after a line break.
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						error = error + string.Format("\nAdditional error info: \"{0}\"", ex.InnerException.ToString());
					}
					TrackData("", error, context);

					// When StopOnError is not Yes, the error is only tracked and the workflow
					// continues.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) //User wants to stop the process on errors..
					{
						throw new Exception(error);
					}
				}
			}
		}
	}
}
