/*
 * Runs an LDAP search on an Active Directory connection passed in from an earlier activity and
 * returns each match as nested collections of strings. Execute reads the connection, optional
 * location, filter and semicolon-separated field list, and builds a DirectorySearcher. It then
 * creates a bookmark and passes the prepared objects to FindEntries through BookmarkThread.
 * FindEntries runs a paged search and turns each hit into a row of [name, values...] lists. It
 * sets Output and OutputRows through the bookmark and resumes it, or raises the exception on it.
 * The connection is closed in FindEntries' finally block, or in Execute's catch block when setup
 * throws.
 */
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.DirectoryServices;
using System.Linq;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    /// <summary>
    /// Workflow activity that returns Active Directory entries matching an LDAP filter; its
    /// designer metadata comes from the attributes below.
    /// </summary>
    [CustomDescription("Retrieves a collection of Active Directory entries (paths) based on the input filters")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Entries by LDAP Filter")]
    [Designer(typeof(Designers.GetEntriesDesigner))]
    public sealed class GetEntriesByLDAPFilter : RALVIDORActivityBase
    {
        #region Inputs
        /// <summary>
        /// Connection object from the Connect To Active Directory activity. It is read once for
        /// Helper.CheckPersistanceConnection and again as the raw value that is later passed to
        /// Helper.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection." +
            " The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }

        

        /// <summary>
        /// When set, replaces the path of the connection's entry before the search runs; when
        /// empty, the connection's own path is kept.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Enter the Active Directory path from where you want to retrieve the entries. Leave empty if you want to start at the root.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> location { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("LDAP Filter")]
        [Description("Enter the LDAP Filter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> filterValue { get; set; }


        #endregion

        #region Outputs
        /// <summary>
        /// Each outer item is one search hit. Each middle item is one attribute as a list whose
        /// first string is the attribute name (or "path") and whose remaining strings are its
        /// values.
        /// </summary>
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Returns a collection of entries (their paths and attributes)." +
            "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<Collection<string>>>> Output { get; set; }

        /// <summary>
        /// Set to result.Count; each search hit produces exactly one row, so this equals the number
        /// of hits.
        /// </summary>
        [Category("Read-only Output")]
        [DisplayName("Output Rows")]
        [Description("Outputs the number of rows retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputRows { get; set; }

        /// <summary>
        /// Split on ';' without trimming, so "a; b" asks for " b", which matches no attribute and
        /// comes back with an empty value. An empty value returns the path plus every attribute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Output Fields")]
        [Description("Enter the names of the fields to be returned on the output. Multiple fields are allowed, split by ';'." +
            " For example: \"sAMAccountName;name\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OutputFields { get; set; }

        #endregion



        /// <summary>
        /// Returns true when at least one user object whose cn equals UserName exists below de. The
        /// name is escaped first, so characters such as '*' match literally instead of acting as
        /// wildcards.
        /// </summary>
        public bool UserExists(DirectoryEntry de, string UserName)
        {
            DirectorySearcher ds = new DirectorySearcher
            {
                SearchRoot = de,
                Filter = "(&(objectClass=user) (cn=" + EscapeLdapFilterValue(UserName) + "))"
            };
            var results = ds.FindAll();
            if (results.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Replaces each LDAP filter special character with a backslash and its two-digit hex code
        /// and copies every other character unchanged; for example, "a*(b)" becomes "a\2a\28b\29".
        /// Null and empty input are returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        sb.Append("\\5c");
                        break;
                    case '*':
                        sb.Append("\\2a");
                        break;
                    case '(':
                        sb.Append("\\28");
                        break;
                    case ')':
                        sb.Append("\\29");
                        break;
                    case '\0':
                        sb.Append("\\00");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Defaults search from the connection's own path for every User object that has a
        /// sAMAccountName and return three identity attributes.
        /// </summary>
        public GetEntriesByLDAPFilter():base()
        {
            // Allows the activity to wait idle on the bookmark that Execute creates while the
            // search runs.
            this._CanInduceIdle = true;
            filterValue = "(&(objectClass=User)(sAMAccountName=*))";
            location = "";
            OutputFields = "sAMAccountName;distinguishedName;userPrincipalName";

        }



        /// <summary>
        /// Does nothing when Enabled is not Yes. Otherwise it prepares the entry, searcher and
        /// field list and hands them to FindEntries under a new bookmark, so the activity completes
        /// when that bookmark is resumed, not when Execute returns.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            object inputConnection;
            ADConnection con; DirectoryEntry myEntry; DirectorySearcher search; string bookmarkId;
            List<string> fields;
            if (Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                ADConnection oDecrypt = null;

                try
                {
                    // The bookmark is created before any step that can fail, so the catch block
                    // below can remove it if setup throws.
                    bookmarkId = CreateBookmark(context);
                    //Connection
                    oDecrypt = Helper.CheckPersistanceConnection(input.Get(context));

                    con = oDecrypt;

                    myEntry = con.getADConnection();
                    search = new DirectorySearcher(myEntry);

                    //Location
                    if (!string.IsNullOrEmpty(location.Get(context)))
                    {
                        // Changes the path of the same entry the searcher was built on, so the
                        // search starts at this location.
                        myEntry.Path = location.Get(context);
                    }


                    // An empty filter falls back to all User objects, which is wider than the
                    // constructor's default that also requires a sAMAccountName.
                    if (!string.IsNullOrEmpty(filterValue.Get(context)))
                    {
                        search.Filter = filterValue.Get(context);
                    }
                    else
                    {
                        search.Filter = String.Format("(objectClass=User)");
                    }

                    // Kept for FindEntries, which passes it to Helper.CloseConnection together
                    // with con.
                    inputConnection = input.Get(context);

                    var of = OutputFields.Get(context);
                    fields = new List<string>();
                    // For example, "sAMAccountName;name" gives two fields. A null or empty value
                    // leaves the list empty, which FindEntries treats as a request for all
                    // attributes.
                    if(!string.IsNullOrEmpty(of))
                    {
                        fields = of.Split(';').ToList();
                    }


                    // From here on, FindEntries handles closing the connection, disposing the
                    // searcher, and resuming or failing the bookmark.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate
                    {
                        FindEntries(inputConnection, con, myEntry, search, context, bookmarkId, fields);
                    });


                }
                catch (Exception ex)
                {
                    // The bookmark would otherwise keep the activity waiting. oDecrypt is still
                    // null here if CheckPersistanceConnection threw.
                    context.RemoveAllBookmarks();
                    Helper.CloseConnection(input.Get(context), oDecrypt);

                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // When an inner exception exists, its full ToString text, stack trace
                    // included, is added to the message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The error is tracked in every case but becomes an exception only when
                    // StopOnError is Yes; otherwise Execute returns with no outputs set.
                    TrackData("", "Error : " + message, context);
                    //Throw an exception to indicate failure only if the StopOnError parameter is set on Yes
                    if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }

        }

        /// <summary>
        /// Runs the search and builds the output, then reports only through the bookmark helpers
        /// using bookmarkId. Any exception goes to BookmarkThrowException, and the finally block
        /// closes the connection on both paths.
        /// </summary>
        private void FindEntries(object inputConnection, ADConnection con, DirectoryEntry myEntry, DirectorySearcher search,
            NativeActivityContext context, string bookmarkId, List<string> fields)
        {
            try
            {
                     var lastRan = new Stopwatch();
                lastRan.Start();


                Collection<Collection<Collection<string>>> result = new Collection<Collection<Collection<string>>>();

                // A non-zero PageSize turns on paged retrieval, so result sets larger than the
                // server's size limit are fetched in pages of 1000 entries.
                search.PageSize = 1000;

                // ClearMemo is called around the search and around each row, so a long run can
                // trim memory between steps.
                ClearMemo(ref lastRan);
                SearchResultCollection sr = search.FindAll();
                ClearMemo(ref lastRan);
                BookmarkTrackDataWithTitle(bookmarkId, "", "search results: " + sr.Count);

                result = new Collection<Collection<Collection<string>>>();

                // here only the filtered properties are returned
                if (fields.Count > 0)
                {
                    // The requested names are lower-cased once, which makes matching
                    // case-insensitive; the names written into the rows are these lower-cased
                    // forms.
                    fields = fields.ConvertAll(o => o.ToLower());
                    var srCol = sr.OfType<SearchResult>().ToList();
                    srCol.ForEach(o => {
                        ClearMemo(ref lastRan);
                        Collection<Collection<string>> x = new Collection<Collection<string>>();
                        // PropertiesToLoad is never set, so every attribute is loaded and then
                        // filtered here against the requested names.
                        var props = o.Properties.OfType<DictionaryEntry>().Where(oo => fields.Contains(oo.Key.ToString().ToLower())).ToList();
                        foreach (var field in fields)
                        {
                            List<string> resultList = new List<string>() { field };
                            // FirstOrDefault on DictionaryEntry items yields a default entry with
                            // a null Key when nothing matches, and the next check tests for that.
                            var p = props.Where(oo => oo.Key.ToString().ToLower() == field.ToLower()).FirstOrDefault();
                            // A found field adds all its values, giving [name, v1, v2, ...]. A
                            // missing one gives [name, ""], so each row has one list per requested
                            // field, in request order, duplicates included. Example for
                            // "sAMAccountName;mail" with mail unset:
                            // [["samaccountname","user1"],["mail",""]].
                            if(p.Key!=null)
                            { resultList.AddRange(((ResultPropertyValueCollection)p.Value).OfType<object>().Select(oo => oo.ToString()).ToList()); }
                            else
                            { resultList.Add(""); }
                            x.Add(new Collection<string>(resultList));
                        }
                        result.Add(x);
                        ClearMemo(ref lastRan);
                    });
                }
                else
                {
                    var srCol = sr.OfType<SearchResult>().ToList();

                    srCol.ForEach(o => {
                        ClearMemo(ref lastRan);
                        // Without a field list, each row starts with ["path", the result's Path]
                        // and then adds every returned property with all its values.
                        Collection<Collection<string>> x = new Collection<Collection<string>>() { new Collection<string>() { "path", o.Path } };
                        var props = o.Properties.OfType<DictionaryEntry>().ToList();
                        foreach (var f in props)
                        {
                            List<string> resultList = new List<string>() { f.Key.ToString() };
                            resultList.AddRange(((ResultPropertyValueCollection)f.Value).OfType<object>().Select(oo => oo.ToString()).ToList());
                            x.Add(new Collection<string>(resultList));
                        }
                        result.Add(x);
                        ClearMemo(ref lastRan);
                    });



                }

                // Each inner list is tracked separately under a label such as Output[2][0],
                // preceded by a separator line.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    foreach (Collection<Collection<string>> value in result)
                    {
                        foreach (Collection<string> value2 in value)
                        {
                            BookmarkTrackDataWithTitle(bookmarkId,"", "***************************************");
                            BookmarkTrackDataForEnumerable(bookmarkId,"Output[" + result.IndexOf(value) + "][" + value.IndexOf(value2) + "]", value2);
                        }
                    }
                }

                // Outputs are set through the bookmark before it is resumed, so they are in place
                // when the activity completes.
                BookmarkSetValue(bookmarkId, OutputRows, result.Count); 
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    BookmarkTrackDataWithTitle(bookmarkId, "Output Rows", result.Count.ToString());
                }

                BookmarkSetValue(bookmarkId, Output, result); 

                // Impersonation is turned off and the searcher disposed only on the success path;
                // the finally block closes the connection on both paths.
                con.DisableImpersonation();

                search.Dispose();

                ResumeBookmark(bookmarkId);
            }
            catch (Exception ex)
            {
                BookmarkThrowException(bookmarkId, ex);
            }
            finally
            {
                Helper.CloseConnection(inputConnection, con);
            }
        }

        /// <summary>
        /// When the stopwatch shows more than 15 seconds, passes the current process handle to
        /// EmptyWorkingSet. The stopwatch is paused during that call, so the time the call takes is
        /// not counted.
        /// </summary>
        private static void ClearMemo(ref Stopwatch lastRan)
        {
            if (lastRan.Elapsed.TotalSeconds > 15)
            {
                lastRan.Stop();
                EmptyWorkingSet(Process.GetCurrentProcess().Handle);
                lastRan.Start();
            }
        }
    }
}
