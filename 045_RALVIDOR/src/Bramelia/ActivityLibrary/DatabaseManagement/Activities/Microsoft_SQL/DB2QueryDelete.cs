/*
 * Deletes rows from a DB2 table by building a DELETE statement from the table and optional where
 * arguments and running it on the connection resolved from session. The reader returned by
 * ExecuteReader is only closed and disposed, so no row count or other output is produced. An error
 * is tracked as one message and rethrown as a new Exception only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Validation;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using IBM.Data.DB2;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    /// <summary>
    /// DB2QueryDelete activity will allow a workflow to detete rows from a table on SQL database
    /// </summary>

    [CustomDescriptionAttribute("Deletes Row(s) from a DB2 SQL database table")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(MSSQLQueryDeleteDesigner))]
    [DisplayName("Delete Row(s) from Table")]
    public sealed class DB2QueryDelete : RALVIDORActivityBase
    {
        /// <summary>
        /// The table name is put into the statement text exactly as given.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter the table name where the row(s) will be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        /// <summary>
        /// Optional; when it is null no WHERE clause is added, so the statement targets every row
        /// of the table.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Where Statement")]
        [Description("Enter the Where statement to filter the row(s) that will be deleted." + "  For example: Column_name='Test'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> where { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DB2 SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            //if activity is enabled then proceed
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // For table Orders and where Id=5 the text becomes "DELETE  FROM Orders WHERE
                    // Id=5 ", with the doubled space being harmless to the parser.
                    string command = "DELETE ";
                    command += " FROM " + table.Get(context).ToString();
                    if (where.Get(context) != null) command += " WHERE " + where.Get(context).ToString() + " ";
                    DB2Connection connection = PersistanceSQLUtils.GetSQLConnection<DB2Connection>(session, context);
                    DB2Command myCommand = new DB2Command(command.ToString(), connection);
                    // ExecuteReader is what runs the statement; the reader is never read and is
                    // kept only so it can be closed.
                    DB2DataReader myReader = myCommand.ExecuteReader();

                    myReader.Close();
                    while (!myReader.IsClosed)
                    {
                    }
                    myReader.Dispose();
                    myCommand.Dispose();

                    // The session value is passed along with the connection, so the helper can
                    // decide how to release a connection that belongs to that session.
                    PersistanceSQLUtils.CloseConnection<DB2Connection>(session.Get(context), connection);
                }
                catch (Exception e)
                {
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }


                    // The message is tracked even when it is not rethrown, so a failed delete with
                    // StopOnError off leaves only this trace.
                    TrackData("", "Error : " + message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
