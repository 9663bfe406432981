/*
 * Grants a SQL Server user membership in one or more database-level roles on the current database
 * of an existing connection, as a workflow activity. Execute checks the inputs and takes the
 * connection from the session argument, reopening it when it is not open. It then builds one batch
 * with an sp_addrolemember call for each role, and every call shares a single @user parameter.
 * Role names come from CSVroles when it has text, and from the Roles collection otherwise.
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    [DisplayName("Add User Access To Database")]
    [CustomDescription("Adds privileges for an user to a database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLAddUserAccessToDBDesigner))]
    public sealed class MSSQLAddUserAccessToDB : RALVIDORActivityBase
    {
        public MSSQLAddUserAccessToDB()
        {
            // Starting with an empty collection lets the Roles.Count check in Execute run without
            // a null test when no role was picked in the designer.
            Roles = new Collection<string>();
        }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UserNameForAccess")]
        [Description("Enter the name of the user that will receive permissions")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserNameForAccess { get; set; }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Database-level role")]
        [Description("Select the database-level roles for the user access")]
        [Browsable(true)]
        [Editor(typeof(MSSQLRoleTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public Collection<string> Roles { get; set; }

        /// <summary>
        /// When this holds any non-empty text it replaces Roles entirely, and the two sources are
        /// never merged.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CSVroles")]
        [Description("Overrides the 'Database-level role' parameter. The values must be entered with the format:  \"Role1,Role2,Role3...\"")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CSVroles { get; set; }


        /// <summary>
        /// Does nothing unless Enabled equals the string form of YesNo.Yes. Every failure inside
        /// the outer try, including the validation exceptions below, ends in the single catch at
        /// the bottom.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Fails only when both sources are empty. A CSVroles value of "," still passes
                    // here and later yields two empty role names.
                    if ((Roles.Count == 0)&& (String.IsNullOrEmpty(this.CSVroles.Get(context))))
                    { throw new Exception("Please specify at least one database-level role"); }

                    if (String.IsNullOrWhiteSpace(this.UserNameForAccess.Get(context)))
                    { throw new Exception("Please specify at least one user in order to give him access"); }

                    SqlConnection connection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(session, context);
                    // SqlConnection.Open throws unless the connection is Closed, so Close first
                    // moves a Broken connection back to Closed. Close on a connection that is
                    // already closed does nothing.
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Close();
                        connection.Open();
                    }

                    // The database name is bracket-quoted with each ] doubled, so a]b becomes
                    // [a]]b]. USE takes an identifier, so the name cannot be bound as a parameter.
                    string query = string.Format("Use [{0}] ; ", connection.Database.Replace("]", "]]"));
                    List<SqlParameter> parameters = new List<SqlParameter>();

                    if (!String.IsNullOrEmpty(this.CSVroles.Get(context)))
                    {
                        foreach (string role in this.CSVroles.Get(context).Split(','))
                        {
                            // parameters.Count is read before Add on both lines, so each
                            // placeholder and its parameter get the same index. For CSVroles
                            // "db_datareader,db_datawriter" the batch gains @role0 and @role1 with
                            // two EXEC statements. Split does not trim, so "a, b" sends " b" as
                            // the second role.
                            query += string.Format(" EXEC sp_addrolemember @role{0}, @user ; ", parameters.Count);
                            parameters.Add(new SqlParameter("@role" + parameters.Count, role));
                        }
                    }
                    else
                    {
                        foreach(string role in Roles)
                        {
                            query += string.Format(" EXEC sp_addrolemember @role{0}, @user ; ", parameters.Count);
                            parameters.Add(new SqlParameter("@role" + parameters.Count, role));
                        }
                    }

                    using (SqlCommand objCommand = new SqlCommand(query.ToString(), connection))
                    {
                        try
                        {
                            objCommand.Parameters.AddRange(parameters.ToArray());
                            // This is added after the loop so that one @user value serves every
                            // sp_addrolemember call in the batch.
                            objCommand.Parameters.AddWithValue("@user", UserNameForAccess.Get(context));
                            objCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            objCommand.Dispose();
                        }
                    }
                    
                   // Reached only when the command succeeded. An exception skips this call and
                   // goes straight to the outer catch.
                   PersistanceSQLUtils.CloseConnection(session.Get(context), connection);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("", "User access granted", context);
                    }
                }
                catch (Exception ex)
                {
                    // The message carries the exception text and, when there is one, the inner
                    // exception's full text including its stack trace.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", "Error : " + error, context);
                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes normally, so the workflow goes on.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
