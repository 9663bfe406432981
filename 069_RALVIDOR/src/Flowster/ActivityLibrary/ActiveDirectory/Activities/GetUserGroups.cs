/*
 * Finds the groups an Active Directory user belongs to and returns them as a table of string rows
 * plus the row count. Execute builds an ADConnection from the connection argument and makes a
 * second DirectoryEntry from the connection entry's path. It re-targets that entry to UserPath and
 * reads the user's distinguishedName. That name goes, with the connection's own entry, to
 * ADirectory.GetGroups. GetGroups fills a log string through its ref parameter, which is written
 * to tracking before the results. When TrackOutputs is "Yes", each cell is logged under an
 * Output[row][column] label, with a line of asterisks before each row.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    #region Using Directives

    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.DirectoryServices;
    using System.Collections.ObjectModel;
    using RALVIDOR.Flowster.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
    using InArgument = System.Activities.InArgument;
    using OutArgument = System.Activities.OutArgument;

    #endregion

    [CustomDescription("Retrieves a collection containing the groups the user is a member of")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get User Groups")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers.GetUserGroupsDesigner))]
    public sealed class GetUserGroups : RALVIDORActivityBase
    {
        /// <summary>
        /// The workflow value bound here is turned into an ADConnection by the helper and handed
        /// back to the helper that closes it.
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
        /// Assigned as the Path of a separate entry, not the connection's own, so the connection's
        /// entry keeps its original path for the group search.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the user entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> UserPath { get; set; }

        /// <summary>
        /// Each inner collection is one row; its columns are filled by ADirectory.GetGroups.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Groups and their AD paths. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Set after Output and read back from the context for tracking.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs Rows Count of the returned values")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        #region Methods

        //Execute
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with "Yes"; any other value skips the whole
            // activity.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection _connection = Helpers.Helper.CheckPersistanceConnection(this.input.Get(context));
                    DirectoryEntry entry = _connection.getADConnection();
                    // The new entry is built from the connection entry's path, so re-targeting it
                    // to the user leaves entry unchanged; entry is then passed to GetGroups.
                    DirectoryEntry returnEntry = _connection.CrateNewEntry(entry.Path);
                    returnEntry.Path = UserPath.Get(context);
                    Collection<Collection<string>> EntryValue = new Collection<Collection<string>>();
                    // Starts empty and is filled by GetGroups through ref, so whatever GetGroups
                    // wrote is logged afterwards, even an empty string.
                    string logs = String.Empty;

                    try
                    {
                        // If the user entry has no distinguishedName, Value is null and ToString
                        // throws a NullReferenceException, which the catch below logs.
                        EntryValue = ADirectory.GetGroups(entry, returnEntry.Properties["distinguishedName"].Value.ToString(), ref logs);
                    }
                    catch (Exception ex)
                    {
                        // The bare throw keeps the original exception and stack, so the outer
                        // catch logs it a second time with the fuller error text and applies
                        // StopOnError.
                        base.TrackData("", ex.Message, context);
                        throw;
                    }

                    base.TrackData("", logs, context);
                    Output.Set(context, EntryValue);

                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each row's own Count bounds the inner loop, so rows of different lengths
                        // are all logged; with zero rows nothing is written here.
                        for (int r = 0; r < EntryValue.Count; r++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int c = 0; c < EntryValue[r].Count; c++)
                            {
                                base.TrackData("Output[" + r + "]" + "[" + c + "]", EntryValue[r][c].ToString(), context);
                            }
                        }
                    }

                    // The count is the number of rows, not cells: for example, 3 groups with 2
                    // columns each gives 3.
                    OutputRows.Set(context, EntryValue.Count);
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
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
                    // With any value other than "Yes", the error is only logged and the outputs
                    // keep whatever was set before the failure.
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
