using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{


    //Activity Designer attribute for a custom Activity Designer.
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers.MSSQLSelectDesigner))]
    //The DisplayName attribute sets the text that shows for an Activity on the Workflow Designer file.
    [DisplayName("Select Row(s) from Table")]
    //The CustomDescription attribute contains a friendly description of the Activity in markup that is fully qualified.
    [CustomDescription("Selects and returns Row(s) from a SQL Server database table")]
    //The ToolboxItem attribute determines whether an Activity shows up in the Toolbox.
    //If the attribute is not used on a custom Activity, by default it does not show up in the Toolbox.
    [ShowInToolbox(true)]
    //The ActivityTreePath attribute defines the position of an Activity in the Activities Tree View in an IDE.
    //This attribute also determines where an Activity should show up in the Toolbox if the toolboxItem attribute of an Activity is set to true.
    //If a string value is specified for this attribute, it can specify a new or existing category in the Activities Tree View.
    //Periods within the string split the category into subcategories.
    [ActivityTreePath(@"Flowster Solutions/Database Management Systems/Microsoft SQL")]
    //The ActivityTreeIcon attribute allows for custom icon to be set on the Activities Tree View and Workflow Designer.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    //Public access modifier class derived from RALVIDORActivityBase.
    public sealed class MSSQLSelect : RALVIDORActivityBase
    {
        //Public constructor for the MSSQLSelect type that sets the default Distinct and Order by direction values.
        public MSSQLSelect()
        {                        
            this.distinct = ((YesNoEditor.YesNo)YesNoEditor.YesNo.No).ToString();
            this.orderByDirection = ((SortDirectionEditor.SortDirection)SortDirectionEditor.SortDirection.Ascending).ToString();            

        }

        #region Parameters

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Connection")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //Takes a Boolean parameter. The default value is true. If set to false indicates that this argument is optional.
        //Setting the RequiredArgument attribute to false is the equivalent of using an OptionalParameter.
        [RequiredArgument]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Distinct")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Choose whether the returned values should be distinct ")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string distinct { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Limit")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Limit the number of results")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> limit { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Table")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Enter table name on which to run the select")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //Takes a Boolean parameter. The default value is true. If set to false indicates that this argument is optional.
        //Setting the RequiredArgument attribute to false is the equivalent of using an OptionalParameter.
        [RequiredArgument]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("WHERE")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Enter the Where statement. For example: ID>2 where ID is a column header")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> where { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Order by")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Enter the column header that you want to result to be ordered by")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> orderBy { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Order by direction")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Choose to order the resulted rows in ASC or DESC direction. It will be ignored if Order By is not set")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(SortDirectionEditor), typeof(ExtendedPropertyValueEditor))]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        public InArgument<string> orderByDirection { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Fields")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fields { get; set; }

        #endregion

        #region output arguments

        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Read-Only Output")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Output")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Outputs a collection of collections of strings containing the selected rows." +
                      "To use the elements of the collection, use Get Element From Collection activity")]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Read-Only Output")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("OutputColumns")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Outputs number of columns returned")]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputColumns { get; set; }

        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Read-Only Output")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("OutputRows")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Outputs number of rows returned")]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        #endregion

        //The Execute method is the only required member of a NativeActivity type. The method takes a NativeActivityContext.
        //The NativeActivityContext allows the Execute method to interact with the runtime, scheduling actions from within an Activity.
        //This ensures that the actions take place sequentially, and that the runtime remains in control of the actions.
        //If you directly call an Activity or if you use a Thread.Sleep to start an Activity, the actions take place outside of the workflow runtime.
        protected override void Execute(NativeActivityContext context)
        {
            //Run only when the activity is enabled.
            if (this.Enabled == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    Collection<Collection<string>> resultCol = new Collection<Collection<string>>();

                    string selectString = "SELECT ";
                    if (distinct.Equals(((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString()))
                        selectString += "DISTINCT ";
                    if (this.limit.Get(context) != null)
                        selectString += "TOP " + this.limit.Get(context).ToString() + " ";
                    selectString += this.fields.Get(context).ToString() + " FROM " + this.table.Get(context).ToString();
                    if (this.where.Get(context) != null)
                        selectString += " WHERE " + this.where.Get(context).ToString() + " ";
                    if (this.orderBy.Get(context) != null)
                        selectString += " ORDER BY " + this.orderBy.Get(context).ToString() + " " + (this.orderByDirection.Get(context) == ((SortDirectionEditor.SortDirection)SortDirectionEditor.SortDirection.Ascending).ToString() ? "ASC" : "DESC");

                    SqlConnection connSQL = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);

                    if (connSQL.State != ConnectionState.Open)
                    {
                        connSQL.Close();
                        connSQL.Open();
                    }

                    //Create a command using our SQLString and the attributes from the SQLConnection.
                    SqlCommand cmd_user_secondary_managers = new SqlCommand(selectString.ToString(), connSQL);
                    
                    //Create a SqlDataReader. The cmd_user_secondary_managers.ExecuteReader method changes the SQLCommand into a SQLDataReader,
                    //then we can use the SQLDataReader to read the data from the database table.
                    SqlDataReader reader_user_secondary_managers = cmd_user_secondary_managers.ExecuteReader();

                    int cols = 0;
                    int i = 0;
                    int rows = 0;

                    object[] returnVals = new object[reader_user_secondary_managers.VisibleFieldCount];
                    while (reader_user_secondary_managers.Read())
                    {
                        rows++;
                        cols = reader_user_secondary_managers.GetValues(returnVals);
                        Collection<string> oneResultList = new Collection<string>();
                        for (i = 0; i < cols; i++)
                        {
                            oneResultList.Add(returnVals[i].ToString());
                        }
                        resultCol.Add(oneResultList);
                    }

                    //getting the column count of a ResultSet retrieved by a SELECT statement
                    OutputColumns.Set(context, cols);
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        TrackData("OutputColumns", cols.ToString(), context);
                    }
                    //getting the row count of a ResultSet retrieved by a SELECT statement
                    OutputRows.Set(context,rows);
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        TrackData("OutputRows", rows.ToString(), context);
                    }
                    Output.Set(context, resultCol);
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        for (int top = 0; top < resultCol.Count; top++)
                        {
                            TrackData("","***************************************", context);
                            for (int sub = 0; sub<resultCol[top].Count; sub++)
                            {
                                TrackData("Output[" + top+ "][" + sub + "]", resultCol[top][sub].ToString(), context);
                            }
                        }
                    }


                    reader_user_secondary_managers.Close();
                    do
                    {
                        // This is an empty loop to wait until the SqlDataReader is closed
                    } while (reader_user_secondary_managers.IsClosed == false);

                    reader_user_secondary_managers.Dispose();
                    cmd_user_secondary_managers.Dispose();
                    PersistanceSQLUtils.CloseConnection(this.session.Get(context), connSQL);
                }
                catch (Exception exception)
                {
                    string err_msg = @"An error has occurred. The error is """ + exception.Message.ToString() + @"""";
                    if ((exception.InnerException != null) && (exception.InnerException.ToString().Length > 0))
                    {
                        err_msg += "\nAdditional error info: " + @"""" + exception.InnerException.ToString() + @"""";

                    }

                    TrackData("", "Error : " + err_msg, context);

                    if (this.StopOnError == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw new Exception(err_msg);
                    }
                }
            }
        }
    }
}
