/*
 * Runs an LDAP search against an Active Directory connection as a workflow activity and returns
 * each matching entry as a collection of name/value lists. Execute runs on the workflow thread and
 * does the setup: it resolves the connection, optionally moves the entry to the given location,
 * and builds the search filter and field list. It then creates a bookmark and passes FindEntries
 * to BookmarkThread. FindEntries runs the paged search, shapes every result, and writes Output and
 * OutputRows through the bookmark helpers before resuming the bookmark; on failure it reports the
 * exception through the bookmark instead. The connection is closed in the finally block of
 * FindEntries, or in the catch block of Execute if setup fails.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.DirectoryServices;
using System.Diagnostics;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
	[CustomDescription("Retrieves a collection of Active Directory entries (paths) based on the input filters")]
	[ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("Get Entries by Filter")]
	[Designer(typeof (Designers.GetEntriesDesigner))]
	public sealed class GetEntries : RALVIDORActivityBase
	{
		/// <summary>
		/// Sets _CanInduceIdle because Execute leaves the activity waiting on a bookmark while the
		/// search runs. It also defaults Object Class to the name of the User member and Filter by
		/// to cn.
		/// </summary>
		public GetEntries()
		{
			_CanInduceIdle = true;
			objectClass = ADObjectClassEditor.ADObjectClass.User.ToString();
			AdAttrib = ADEntryAttributeEditor.ADEntryAttribute.cn.ToString();
		}

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
		public InArgument<object> input { get; set; }

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Location")]
		[Description("Enter the Active Directory path from where you want to retrieve the entries")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
		public InArgument<string> location { get; set; }

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Object Class")]
		[Description("Choose the class of the entries you want to retrieve")]
		[Browsable(true)]
		[Editor(typeof (ADObjectClassEditor), typeof (ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> objectClass { get; set; }

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Filter by")]
		[Description("Enter the property name by which you want to filter the results (ex: name, sAMAccountName)")]
		[Browsable(true)]
		[Editor(typeof (ADEntryAttributeEditor), typeof (ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> AdAttrib { get; set; }

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Filter Value")]
		[Description("Enter the value (for the 'Filter by' parameter) by which you want to filter the results")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
		public InArgument<string> filterValue { get; set; }

		/// <summary>
		/// Output parameter
		/// </summary>
		[Category("Read-only Output")]
		[DisplayName("Output")]
		[Description(
			"Returns a collection of entries (their paths and attributes).To use the elements of the collection, use Get Element From Collection activity")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<Collection<Collection<Collection<string>>>> Output { get; set; }

		/// <summary>
		/// Output parameter
		/// </summary>
		[Category("Read-only Output")]
		[DisplayName("Output Rows")]
		[Description("Outputs the number of rows retrieved")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<int> OutputRows { get; set; }

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Output Fields")]
		[Description(
			"Enter the names of the fields to be returned on the output. Multiple fields are allowed, split by ';'. For example: \"sAMAccountName;name\""
			)]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
		public InArgument<string> OutputFields { get; set; }

		/// <summary>
		/// Searches under de for user objects whose cn equals the escaped UserName and returns true
		/// when at least one matches. A null UserName escapes to null, which leaves the filter part
		/// as (cn=).
		/// </summary>
		public bool UserExists(DirectoryEntry de, string UserName)
		{
			var searcher = new DirectorySearcher {SearchRoot = de, Filter = "(&(objectClass=user) (cn=" + EscapeLdapValue(UserName) + "))"};
			var resultCol = searcher.FindAll();

			if (resultCol.Count == 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Does nothing when Enabled is not Yes. Otherwise it does the setup synchronously and
		/// leaves the search to FindEntries on the bookmark thread, so Output and OutputRows are
		/// set only when that work finishes.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			object inputConnection;
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				ADConnection adconnection = null;
				try
				{
					// The bookmark id is later used by FindEntries for every output and tracking
					// call and to resume the activity.
					string bookmarkId = CreateBookmark(context);
					adconnection = Helper.CheckPersistanceConnection(input.Get(context));

					ADConnection con = adconnection;
					DirectoryEntry myEntry = con.getADConnection();

					var search = new DirectorySearcher(myEntry);

					// The searcher already holds myEntry as its root, so changing Path here moves
					// the search root to the given location. An empty location keeps the path of
					// the connection.
					if (!string.IsNullOrEmpty(location.Get(context)))
					{
						myEntry.Path = location.Get(context);
					}

					// Example: with Object Class user, Filter by cn and Filter Value a*b, the
					// filter becomes (&(objectClass=user)(cn=*a\2ab*)), a contains-match on the
					// escaped value. With no Filter Value the filter is just (objectClass=user).
					if (!string.IsNullOrEmpty(filterValue.Get(context)))
					{
						search.Filter = string.Format("(&(objectClass={0})({1}=*{2}*))", objectClass.Get(context),
							AdAttrib.Get(context), EscapeLdapValue(filterValue.Get(context)));
					}
					else
					{
						search.Filter = string.Format("(objectClass={0})", objectClass.Get(context));
					}

					inputConnection = input.Get(context);

					string fieldsVal = OutputFields.Get(context);

					List<string> fields = new List<string>();
					if (!string.IsNullOrEmpty(fieldsVal))
					{
						// Example: "sAMAccountName;name" splits into two field names. The parts
						// are not trimmed, so "a; b" keeps the leading space in its second name.
						fields = fieldsVal.Split(new[] {';'}).ToList();
					}

					// The lambda captures the values read above because FindEntries runs later,
					// outside this Execute call.
					BookmarkThread(context.WorkflowInstanceId, bookmarkId,
						() => FindEntries(inputConnection, con, myEntry, search, context, bookmarkId, fields));
				}
				catch (Exception ex)
				{
					// If setup fails, the pending bookmark is removed and the connection closed
					// here.
					context.RemoveAllBookmarks();
					Helper.CloseConnection(input.Get(context), adconnection);
					string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}

					TrackData("", "Error : " + err, context);

					// The error is always tracked. It is rethrown as a plain Exception carrying
					// the combined message only when StopOnError is Yes; otherwise the activity
					// ends without setting its outputs.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(err);
					}
				}
			}
		}

		/// <summary>
		/// Runs the search and builds result[row][field], where each field list holds the attribute
		/// name followed by its values as strings. The same lastRan Stopwatch is passed to
		/// ClearMemo before and after the search and around each row.
		/// </summary>
		void FindEntries(object inputConnection, ADConnection con, DirectoryEntry myEntry, DirectorySearcher search,
			NativeActivityContext context, string bookmarkId, List<string> fields)
		{
			var lastRan = new Stopwatch();
			lastRan.Start();

			try
			{
				Collection<Collection<Collection<string>>> result =
					new Collection<Collection<Collection<string>>>();

				// A non-zero PageSize makes DirectorySearcher request results in pages of 1000, so
				// searches larger than the server's size limit still return every entry.
				search.PageSize = 1000;

				ClearMemo(ref lastRan);
				var rc = search.FindAll();
				ClearMemo(ref lastRan);

				BookmarkTrackDataWithTitle(bookmarkId, "", "search results: " + rc.Count);
				result = new Collection<Collection<Collection<string>>>();

				// When Output Fields is given, every row has one list per requested field, in the
				// requested order, and the names are in lower case. Example: fields
				// samaccountname;name on an entry that has no name attribute gives
				// [[samaccountname, x], [name, ""]].
				if (fields.Count > 0)
				{
					fields = fields.ConvertAll(o => o.ToLower());

					rc
						.OfType<SearchResult>()
						.ToList()
						.ForEach(o =>
						{
							ClearMemo(ref lastRan);

							var resultRow = new Collection<Collection<string>>();

							// Keys are compared in lower case because the requested fields were
							// lowercased just above.
							var dirProps = o.Properties
								.OfType<DictionaryEntry>()
								.Where(oo => fields.Contains(oo.Key.ToString().ToLower())).ToList();
							foreach (var field in fields)
							{
								List<string> temp = new List<string> {field};

								var prop = dirProps
									.Where(oo => oo.Key.ToString().ToLower() == field.ToLower())
									.FirstOrDefault();

								// DictionaryEntry is a struct, so FirstOrDefault yields a default
								// entry with a null Key when the attribute is absent. That case
								// adds a single empty string.
								if (prop.Key != null)
								{
									temp.AddRange(
										(prop.Value as ResultPropertyValueCollection)
											.OfType<object>()
											.Select(oo => oo.ToString())
											.ToList());
								}
								else
								{
									temp.Add("");
								}

								resultRow.Add(new Collection<string>(temp));
							}

							result.Add(resultRow);

							ClearMemo(ref lastRan);
						});
				}
				else
				{
					// Without Output Fields, each row starts with [path, entry path] and then
					// lists every returned property, with its key as the search returned it.
					rc
						.OfType<SearchResult>()
						.ToList()
						.ForEach(o =>
						{
							ClearMemo(ref lastRan);

							var resultRow = new Collection<Collection<string>>
							{
								new Collection<string> {"path", o.Path}
							};

							o.Properties
								.OfType<DictionaryEntry>()
								.ToList()
								.ForEach(oo =>
								{
									List<string> temp = new List<string> {oo.Key.ToString()};
									temp.AddRange(
										(oo.Value as ResultPropertyValueCollection)
											.OfType<object>()
											.Select(ooo => ooo.ToString())
											.ToList());
									resultRow.Add(new Collection<string>(temp));
								});

							result.Add(resultRow);

							ClearMemo(ref lastRan);
						});
				}


				// Each field list is tracked under a label such as Output[0][2], with the indices
				// found by IndexOf.
				if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					foreach (Collection<Collection<string>> row in result)
					{
						foreach (Collection<string> field in row)
						{
							BookmarkTrackDataWithTitle(bookmarkId, "", "***************************************");
							BookmarkTrackDataForEnumerable(bookmarkId,
								"Output[" + result.IndexOf(row) + "][" + row.IndexOf(field) + "]",
								field
								);
						}
					}
				}
				// OutputRows counts entries, not field lists.
				BookmarkSetValue(bookmarkId, OutputRows, result.Count);

				if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					BookmarkTrackDataWithTitle(bookmarkId, "Output Rows", result.Count.ToString());
				}

				BookmarkSetValue(bookmarkId, Output, result);

				// Impersonation is turned off and the searcher is disposed only on the success
				// path. ResumeBookmark comes last so the workflow continues only after both
				// outputs are set.
				con.DisableImpersonation();
				search.Dispose();

				ResumeBookmark(bookmarkId);
			}
			catch (Exception ex)
			{
				// The exception is handed to the bookmark helper rather than thrown on this
				// thread.
				BookmarkThrowException(bookmarkId, ex);
			}
			finally
			{
				// Runs on success and failure alike, so the connection passed from Execute is
				// closed once the search work ends.
				Helper.CloseConnection(inputConnection, con);
			}
		}

		/// <summary>
		/// Once the Stopwatch has run for more than 15 seconds in total, calls EmptyWorkingSet on
		/// the current process. Stop and Start pause and resume it without resetting, so after that
		/// point every call empties the working set again.
		/// </summary>
		static void ClearMemo(ref Stopwatch lastRan)
		{
			if (lastRan.Elapsed.TotalSeconds > 15)
			{
				lastRan.Stop();
				EmptyWorkingSet(Process.GetCurrentProcess().Handle);
				lastRan.Start();
			}
		}

		/// <summary>
		/// Replaces backslash, asterisk, parentheses and NUL with their \hh escapes for use inside
		/// an LDAP filter and leaves every other character as it is. Example: a(b)* becomes
		/// a\28b\29\2a. A null value returns null.
		/// </summary>
		static string EscapeLdapValue(string value)
		{
			if (value == null)
			{
				return null;
			}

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
	}
}
