/*
 * Deletes rows from a PostgreSQL table. Execute builds a DELETE statement from the table and
 * optional where arguments and gets an NpgsqlConnection from the session object through
 * PersistanceSQLUtils.GetSQLConnection. It runs the statement with ExecuteReader, then closes the
 * reader, disposes the command and hands the connection back to
 * PersistanceSQLUtils.CloseConnection. No row count or other output is produced, and failures are
 * tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    using System;
    using System.Text;
    using System.Activities;
    using RALVIDOR.Helpers.Cryptography;
    using System.ComponentModel;
    using Npgsql;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
    using ADO = MySql.Data;
    using NpgsqlTypes;
    using System.Activities.Presentation.PropertyEditing;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
    using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

    [CustomDescription("Deletes Row(s) from a SQL Server database table")]
    [ActivityTreePath(@"Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))]
    [DisplayName("Delete Row(s) from Table")]
    public sealed class PostgreSQLQueryDelete : RALVIDORActivityBase
    {
        public PostgreSQLQueryDelete()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter the table name where the row(s) will be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> table { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Where Statement")]
        [Description("Enter the Where statement to filter the row(s) that will be deleted.  For example: Column_name='Test'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> where { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    //building command query
                    StringBuilder queryBuilder = new StringBuilder();
                    queryBuilder.Append("DELETE ");
                    // With table orders and where status='old', the statement becomes "DELETE
                    // FROM orders WHERE status='old' ". A null table throws on ToString and goes
                    // to the catch.
                    queryBuilder.Append(" FROM " + table.Get(context).ToString());

                    // Only a null where skips the clause, and the statement then removes every row
                    // in the table. The where text is inserted as raw SQL.
                    if (where.Get(context) != null)
                    {
                        queryBuilder.Append(" WHERE " + where.Get(context).ToString() + " ");
                    }


                    NpgsqlConnection sqlConnection = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(this.session, context);
                    NpgsqlCommand command = new NpgsqlCommand(queryBuilder.ToString(), sqlConnection);

                    // ExecuteReader runs the DELETE. The reader is opened only so it can be
                    // closed, and the affected-row count is never read.
                    NpgsqlDataReader reader = command.ExecuteReader();

                    //close the reader and command
                    reader.Close();
                    // The empty loop spins until the reader reports closed, and only then are the
                    // reader and command disposed and the connection handed back. All of this runs
                    // only on success.
                    do
                    {
                    }
                    while (!reader.IsClosed);
                    reader.Dispose();
                    command.Dispose();

                    //close Sql Connection
                    PersistanceSQLUtils.CloseConnection<NpgsqlConnection>(this.session.Get(context), sqlConnection);
                }
                catch (Exception ex)
                {
                    // The composed message, plus any inner exception text, is tracked, and it is
                    // rethrown as a new exception only when StopOnError is exactly "Yes".
                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + error, context);
                    if (base.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
