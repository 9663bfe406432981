using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    //Activity Designer attribute for a custom Activity Designer.
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers.MSSQLQueryInsertDesigner))]
    //The DisplayName attribute sets the text that shows for an Activity on the Workflow Designer file.
    [DisplayName("Insert Row(s) into Table")]
    //The CustomDescription attribute contains a friendly description of the Activity in markup that is fully qualified.
    [CustomDescription("Inserts Row(s) on a SQL Server database table")]
    //The ToolboxItem attribute determines whether an Activity shows up in the Toolbox.
    //If the attribute is not used on a custom Activity, by default it does not show up in the Toolbox.
    [ShowInToolbox(true)]
    //The ActivityTreePath attribute defines the position of an Activity in the Activities Tree View in an IDE.
    //This attribute also determines where an Activity should show up in the Toolbox if the toolboxItem attribute of an Activity is set to true.
    //If a string value is specified for this attribute, it can specify a new or existing category in the Activities Tree View.
    //Periods within the string split the category into subcategories.
    [ActivityTreePath(@"Flowster Solutions/Database Management Systems/Microsoft SQL")]
    //The ActivityTreeIcon attribute allows for custom icon to be set on the Activities Tree View and Workflow Designer.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    //Public access modifier class derived from RALVIDORActivityBase.
    public sealed class MSSQLQueryInsert : RALVIDORActivityBase
    {
        //Public constructor for the MSSQLQueryInsert type.
        public MSSQLQueryInsert()
        {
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
        [DisplayName("Table")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Enter the table name where the row(s) will be inserted")]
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
        [DisplayName("Fields")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','. For example: Name,Status ")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //Takes a Boolean parameter. The default value is true. If set to false indicates that this argument is optional.
        //Setting the RequiredArgument attribute to false is the equivalent of using an OptionalParameter.
        [RequiredArgument]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fields { get; set; }

        //The DefaultValue attribute sets the default value of the property.
        [DefaultValue("")]
        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Parameters")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Values")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Enter values for specified fields in Fields parameter. If you enter more than one you should separate them with ','. If you have more values each should be placed in the same order as you add the fields.For example: Test,1")]
        //The Browsable attribute determines whether a property is visible in the Property Sheet for an Activity.
        [Browsable(true)]
        //Takes a Boolean parameter. The default value is true. If set to false indicates that this argument is optional.
        //Setting the RequiredArgument attribute to false is the equivalent of using an OptionalParameter.
        [RequiredArgument]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fieldValues { get; set; }

        #endregion

        #region output arguments

        //Data Category attribute for the property. It can be used to group properties in the Property Sheet for an Activity.
        [Category("Read-Only Output")]
        //The DisplayName attribute sets the text that shows for a property in the Property Sheet for an Activity.
        [DisplayName("Output Last ID")]
        //The Description attribute sets the text that shows at the bottom of the Property Sheet for the description of a property in the Property Sheet for an Activity.
        [Description("Outputs the last row inserted ID")]
        //The ShowDropDownAttribute displays a dropdown button next to the property in the Property Sheet for an activity.
        [ShowDropDownAttribute(true)]
        //The Editor attribute overrides the default editor that the Workflow Designer loads with the Property Sheet for an Activity.
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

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
                    string fields = this.fieldValues.Get(context).Replace(@"\,", "_******_");
                    Regex rx = new Regex(",");
                    string val = null;
                    
                    string[] arrFld = rx.Split(fields.ToString());
                    
                    for (int i = 0; i < arrFld.Length; i++)
                    {
                        arrFld[i] = arrFld[i].Replace("_******_", ",");
                    }

                    if (arrFld.Length > 0)
                    {
                        for (int i = 0; i < arrFld.Length; i++)
                        {
                            val = val + "@p" + i.ToString() + ",";
                        }
                        val = val.Remove(val.Length - 1, 1);
                    }

                    //Build the INSERT statement and select the identity of the inserted row.
                    string sqlString = "INSERT INTO " + this.table.Get(context).ToString() + " (" + this.fields.Get(context).ToString() + ") VALUES (" + val.ToString() + "); SELECT SCOPE_IDENTITY()";
                    

                    SqlConnection connSQL = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);

                    if (connSQL.State != ConnectionState.Open)
                    {
                        connSQL.Close();
                        connSQL.Open();
                    }

                    //Create a command using our SQLString and the attributes from the SQLConnection.
                    SqlCommand cmd_query_insert = new SqlCommand(sqlString.ToString(), connSQL);
                    for (int i = 0; i < arrFld.Length; i++)
                    {
                        cmd_query_insert.Parameters.AddWithValue("@p" + i.ToString(), arrFld[i]);
                    }

                    //Run the command and read the identity of the inserted row.
                    Object reader = cmd_query_insert.ExecuteScalar();
                    this.Output.Set(context, reader.ToString());
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        TrackData("Output Last id", reader.ToString(), context);
                    }

                    cmd_query_insert.Dispose();

                    PersistanceSQLUtils.CloseConnection(this.session.Get(context), connSQL);
                }
                catch (Exception exception)
                {
                    string err_msg = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    if ((exception.InnerException != null) && (exception.InnerException.ToString().Length > 0))
                    {
                        err_msg += "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";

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
