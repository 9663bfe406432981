/*
 * Deletes rows from one SQL Server table as a workflow activity. It builds a DELETE statement from
 * the table and where arguments, runs it on the connection resolved from session through
 * PersistanceSQLUtils, then hands the connection back. It has no outputs, and it shares the
 * Enabled and StopOnError handling of the other database activities.
 */
using System;
using System.Security;
using System.Data;

using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Data.SqlClient;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
	[CustomDescription("Deletes Row(s) from a SQL Server database table")]
	[ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolbox(true)]
	[Designer(typeof(MSSQLQueryDeleteDesigner))]
	[DisplayName("Delete Row(s) from Table")]
	public sealed class MSSQLQueryDelete : RALVIDORActivityBase
	{
		public MSSQLQueryDelete()
			: base()
		{
			
		}
		
		/// <summary>
		/// The table name is put into the statement as typed; a null value makes ToString throw,
		/// which goes to the catch block.
		/// </summary>
		[Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter the table name where the row(s) will be deleted")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        /// <summary>
        /// Optional filter inserted as typed after WHERE; when it is null no WHERE clause is added,
        /// so the statement removes every row of the table.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Where Statement")]
        [Description("Enter the Where statement to filter the row(s) that will be deleted.  For example: Column_name='Test'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> where { get; set; }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
		{
            // Runs only when Enabled is the string "Yes".
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
			
                    // For table "T" and where "Name='x'" the text becomes "DELETE  FROM T WHERE
                    // Name='x' ", including the double space and the trailing space.
                    string myQuery="DELETE ";
                    myQuery=myQuery+" FROM "+table.Get(context).ToString();
                    if (where.Get(context)!=null)
                        myQuery=myQuery+" WHERE "+where.Get(context).ToString()+" ";

                   
                    
                     /*
                     Se crea la conexion a SQL
                     */
                    SqlConnection SQLConnection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);
                    // Open is called only from the Closed state, so a connection that is not open
                    // is closed first.
                    if (SQLConnection.State != ConnectionState.Open)
                    {
                        SQLConnection.Close();
                        SQLConnection.Open();
                    }


                    // The statement is run through ExecuteReader and the reader is closed right
                    // away, so the number of deleted rows is not read or reported.
                    SqlCommand sqlCommand = new SqlCommand(myQuery.ToString(), SQLConnection);

                   		// executes the query
						SqlDataReader reader = sqlCommand.ExecuteReader();
				
						/*
						 Se cierra el lector
						 */
						reader.Close();
						
						do
						{
				
						}while (reader.IsClosed==false);
						
						/*
						 Se librean recursos
						 */
						reader.Dispose();
						sqlCommand.Dispose();
			
						
						// The session value and the connection are both passed so the helper can
						// decide how to release the connection.
						PersistanceSQLUtils.CloseConnection<SqlConnection>((Object)session.Get(context), SQLConnection);

               }
                catch (Exception exc)
                {

                    // The error text includes the inner exception's full ToString when one is
                    // present.
                    string strError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        strError = strError + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + strError, context);

                    // Only with StopOnError set to Yes does the failure stop the workflow;
                    // otherwise it is just logged.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }

                }
            }

		}

		
	}
}
