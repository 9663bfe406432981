/*
 * Runs a subtree LDAP search and returns the attributes of the first result it can read, as two
 * parallel lists. One list pairs each attribute name with a single string value; the other pairs
 * it with the string array of values. Execute resolves the LdapConnection from the connection
 * argument, searches under SearchBase with SearchFilter, and stops after the first entry that
 * reads successfully. It then sets both outputs and optionally tracks every pair. Errors on
 * individual results are tracked and skipped. Other errors follow the usual Enabled and
 * StopOnError handling from the base class.
 */
#region using

using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.eDirectory.Classes;
using RALVIDOR.Flowster.ActivityLibrary.eDirectory.Designers;
using Novell.Directory.Ldap;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.eDirectory.Activities
{
    /// <summary>
    /// Designer metadata; despite its name, this activity returns attribute data for a single
    /// matching entry only.
    /// </summary>
    [CustomDescription("Searches for attribute values based on the search filter of the first matching DN")]
    [ActivityTreePath("Flowster Solutions/Directory/eDirectory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Search Attributes")]
    [Designer(typeof(SearchDesigner))]

    public sealed class Search : RALVIDORActivityBase
    {

        public Search()
            : base()
        {
        }

        #region Properties
        /// <summary>
        ///  Object Input Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("Connection"),
        Description("eDirectory Connection. The output parameter from Connect To eDirectory activity should be used as Input here"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> input { get; set; }

        /// <summary>
        ///  String SearchBase Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Parameters"), DisplayName("Search Base"),
        Description("Enter the container DN where to search. Example: 'ou=sales,o=Acme'"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> SearchBase { get; set; }

        /// <summary>
        ///  String SearchFilter Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Parameters"), DisplayName("Search Filter"),
        Description("Enter the search filter. Example: '(objectclass=*)'"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> SearchFilter { get; set; }

        /// <summary>
        ///  Object OutputAttributesListPair    Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Read-Only Output"), DisplayName("Attributes List"),
        Description("Outputs a list of KeyValuePair string containing the found attribute name and value for the first object which matches the filter"),
        ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> OutputAttributesList { get; set; }

        /// <summary>
        ///  Object OutputAttributesListPairArray   Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Read-Only Output"), DisplayName("Attributes List Array"),
        Description("Outputs a list of KeyValuePair string, string[] containing the found attribute name and all the values for the first object which matches the filter"),
        ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string[]>>> OutputAttributesListArray { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled other than "Yes", no search runs and neither output list is assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the conn
                    LdapConnection localInput = Utils.PersistanceConnectionCheck(input.Get(context));

                    string localSearchBase = SearchBase.Get(context);
                    string localSearchFilter = SearchFilter.Get(context);
                    // SCOPE_SUB searches the base entry and everything below it. The null
                    // attribute list leaves the choice of attributes to the default, and false
                    // asks for values rather than only attribute types.
                    LdapSearchResults search = localInput.Search(
                        localSearchBase,
                        LdapConnection.SCOPE_SUB,
                        localSearchFilter, null, false);

                    // Created before the loop, so a search with no results still yields empty
                    // lists rather than null outputs.
                    List<KeyValuePair<string, string>> outputListPair = new List<KeyValuePair<string, string>>();
                    List<KeyValuePair<string, string[]>> outputListPairArray = new List<KeyValuePair<string, string[]>>();

                    // This loop processes at most one entry, because of the unconditional break at
                    // its end. It iterates again only when reading a result throws.
                    while (search.hasMore())
                    {
                        LdapEntry nextEntry = null;
                        try
                        {
                            // next() can throw LdapException for an individual result while the
                            // rest of the search is still usable.
                            nextEntry = search.next(); ;
                        }
                        catch (LdapException e)
                        {
                            // Only the LDAP error text is tracked; the failed result is skipped,
                            // and the outer catch is not involved.
                            TrackData("", "Error: " + e.LdapErrorMessage, context);
                            // Moves on to the next result, so the first readable entry is used
                            // even if earlier results failed.
                            continue;
                        }
                        // We found one with Value, rather than Array, additional array version added for remarkable users

                        IEnumerator enumProperties = nextEntry.getAttributeSet().GetEnumerator();
                        // Each attribute adds exactly one pair to each list in the same order, so
                        // index i refers to the same attribute in both outputs.
                        while (enumProperties.MoveNext())
                        {

                            LdapAttribute attribute = (LdapAttribute)enumProperties.Current;
                            string attributeName = attribute.Name;
                            // The single-string form goes to OutputAttributesList; the array below
                            // goes to OutputAttributesListArray.
                            string attributeVal = attribute.StringValue;
                            string[] attributeValArray = attribute.StringValueArray;
                            outputListPair.Add(new KeyValuePair<string, string>(attributeName, attributeVal));
                            outputListPairArray.Add(new KeyValuePair<string, string[]>(attributeName, attributeValArray));

                        }
                        // Ends the search after the first readable entry; any remaining results
                        // are left unread.
                        break;
                    }

                    // Both outputs are set even when no entry matched; in that case they are empty
                    // lists.
                    OutputAttributesList.Set(context, outputListPair);
                    OutputAttributesListArray.Set(context, outputListPairArray);

                    // Tracking writes one record per attribute for each list, so an entry with
                    // many attributes produces many records.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, string> pair in outputListPair)
                        {
                            TrackData("Attributes List", pair.Key + " value: " + pair.Value, context);
                        }

                        foreach (KeyValuePair<string, string[]> pair in outputListPairArray)
                        {
                            // Values are joined with ";", so ["a","b"] is tracked as "a;b".
                            TrackData("Attributes List Array", pair.Key + " value: " + String.Join(";", pair.Value), context);
                        }

                    }
                    // Gets the original argument and the connection, and runs only after the
                    // outputs were set and tracked.
                    Utils.CloseConnection(input.Get(context), localInput);
                }
                catch (Exception e)
                {
                    // The same error text is used for tracking and for a possible rethrow.
                    string exceptionMessage = @"An error has occurred. The error is """ + e.Message.ToString() + @"""";

                    // The inner exception's ToString(), including its stack trace, is appended
                    // when it exists.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exceptionMessage, context);
                    // Without StopOnError set to "Yes", the workflow continues after a failure and
                    // neither output list is assigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
