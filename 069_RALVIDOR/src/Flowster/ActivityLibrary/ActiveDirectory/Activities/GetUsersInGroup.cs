/*
 * Lists the members of an Active Directory group as a table of string rows, found by group path or
 * by group name, together with the row count. Execute builds an ADConnection from the connection
 * argument. It calls that connection's GetADUsersInGroup with the connection's DirectoryEntry, the
 * group name, an optional path and the attribute list, and the search itself happens there. The
 * row count is set and tracked before the rows. When TrackOutputs is "Yes", each cell is logged
 * under an Output[row][column] label. Errors are logged with an "Error : " prefix and rethrown
 * only when StopOnError is "Yes".
 */
namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    #region Using Directives

    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.DirectoryServices;
    using System.Collections.ObjectModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
    using InArgument = System.Activities.InArgument;
    using OutArgument = System.Activities.OutArgument;

    #endregion

    [CustomDescription("Retrieves a collection containing the users of a specified group")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Users in Group")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers.GetUsersInGroupDesigner))]
    public sealed class GetUsersInGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// The workflow value bound here is turned into an ADConnection by the helper and handed
        /// back to the helper that closes it after the search.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<object> input { get; set; }

        /// <summary>
        /// Not required; when empty or unbound, GetADUsersInGroup receives null for the path rather
        /// than an empty string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Group Path")]
        [Description("Enter group entry path or bind this parameter to the output parameter of Get Entry activity; this parameter overrides the 'Group Name' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> GroupPath { get; set; }

        /// <summary>
        /// Passed to GetADUsersInGroup as read, even when GroupPath is also set; choosing between
        /// the two is left to that method.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Group Name")]
        [Description("Enter group name")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> GroupName { get; set; }

        /// <summary>
        /// The comma-separated text is passed on as one string, unsplit; GetADUsersInGroup receives
        /// it as given.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Enter attributes to retrieve for found users, in addition to the 'Path' attribute, which is retrieved by default. The attributes must be separated by ','. For example: name,distinguishedName,sAMAccount ")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> Attributes { get; set; }

        /// <summary>
        /// Each inner collection is one row as returned by GetADUsersInGroup.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Users and their AD paths.To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Counts rows of the outer collection only, so it does not change with the number of
        /// requested attributes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs Rows Count for retrieved users")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        #region Methods

        //Execute
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with "Yes"; any other value skips the activity and
            // leaves both outputs unset.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection _connection = Helpers.Helper.CheckPersistanceConnection(this.input.Get(context));
                    DirectoryEntry entry = _connection.getADConnection();
                    // Stays null unless GroupPath has text, so an empty string never reaches the
                    // search as a path.
                    string path = null;

                    if (!string.IsNullOrEmpty(GroupPath.Get(context)))
                    {
                        path = GroupPath.Get(context);
                    }

                    Collection<Collection<string>> EntryValue = new Collection<Collection<string>>();

                    // The connection's own entry is passed without re-targeting; the group is
                    // named only by the name and path arguments.
                    EntryValue = _connection.GetADUsersInGroup(entry, GroupName.Get(context), path, Attributes.Get(context));
                    // Set before Output, so with tracking on the count is logged ahead of the
                    // rows.
                    OutputRows.Set(context, EntryValue.Count);

                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
                    }

                    Output.Set(context, EntryValue);

                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each row's own Count bounds the inner loop; with an empty result only
                        // the count above is logged.
                        for (int r = 0; r < EntryValue.Count; r++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int c = 0; c < EntryValue[r].Count; c++)
                            {
                                base.TrackData("Output[" + r + "]" + "[" + c + "]", EntryValue[r][c].ToString(), context);
                            }
                        }
                    }

                    //End of the connection
                    Helpers.Helper.CloseConnection(this.input.Get(context), _connection);
                }
                catch (Exception ex)
                {
                    // The exception text is quoted. The inner exception's full ToString text is
                    // appended on a new line when one exists.
                    string LongError = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        LongError = LongError + "\nAdditional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + LongError, context);
                    // With any value other than "Yes", the failure is only logged, and the
                    // workflow continues with whatever outputs were already set.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(LongError);
                    }
                }
            }
        }
        #endregion
    }

}
