using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using MySql.Data.MySqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
	[CustomDescription("Deletes Row(s) from a SQL Server database table")]
	[ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
	[ShowInToolbox(true)]
	[Designer(typeof(MySQLQueryDeleteDesigner))]
	[DisplayName("Delete Row(s) from Table")]
	public sealed class MySQLQueryDelete : RALVIDORActivityBase
	{
		public MySQLQueryDelete() : base()
		{
      // Executed when an instance of the activity is created
		}

    /// <summary>
    /// Defines the table the row(s) are deleted from
    /// </summary>
    /// 
    [DefaultValue("")]
    [RequiredArgument]
    [Category("Parameters")]
    [DisplayName("Table")]
    [Description("Enter the table name where the row(s) will be deleted")]
    [Browsable(true)]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<string> table { get; set; } = null;

		/// <summary>
    /// Defines the Where part of the SQL statement
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Where Statement")]
    [Description("Enter the Where statement to filter the row(s) that will be deleted.  For example: Column_name='Test'")]
    [Browsable(true)]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<string> where { get; set; } = null;

		/// <summary>
    /// Defines the connection object to use
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Connection")]
    [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
    [Browsable(true)]
    [RequiredArgument]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<object> session { get; set; } = null;

    /// <summary>
    /// Executes when the workflow executes
    /// </summary>
    /// <param name="context"></param>
    /// 
    protected override void Execute(NativeActivityContext context)
		{

      // Run only if this activity is enabled
      if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
        try
        {

          //Define activity parameters
          string sql = "DELETE ";
          sql = sql + " FROM " + table.Get(context).ToString();

          if (where.Get(context) != null)
          {
            sql = sql + " WHERE " + where.Get(context).ToString() + " ";
          }

          //Do not change the code below. It might break session handling

          //Open connection to host database 
          MySqlConnection conn = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(this.session, context);

          //Run query
          MySqlCommand cmd = new MySqlCommand(sql.ToString(), conn);
          MySqlDataReader dataReader = cmd.ExecuteReader();


          //Close reader
          dataReader.Close();

          // Wait until it closes
          while (dataReader.IsClosed == false)
          { }

          // Dispose reader/command
          dataReader.Dispose();
          cmd.Dispose();

          //Close connection to host database
          PersistanceSQLUtils.CloseConnection<MySqlConnection>(this.session.Get(context), conn);
        }
        catch (Exception ex)
        {
          string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
          if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
          {
            info = info + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
          }

          TrackData("", "Error : " + info, context);
          //Stop on error
          if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
            throw new Exception(info);
        }
      }
    }
	}
}
