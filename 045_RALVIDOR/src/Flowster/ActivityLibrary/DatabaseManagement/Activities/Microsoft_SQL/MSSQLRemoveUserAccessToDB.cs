/*
 * Removes a SQL Server user from one or more database-level roles in the database the session
 * connection currently points at. Execute first checks that roles and a user are given, then gets
 * a SqlConnection from the session through PersistanceSQLUtils and reopens it if it is not open.
 * It sends a single batch that switches to that database and calls sp_droprolemember once per
 * role, with role and user names passed as parameters. The connection is then passed back to
 * PersistanceSQLUtils.CloseConnection, and any failure is tracked and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    [DisplayName("Remove User Access From Database")]
    [CustomDescription("Removes privileges for an user to a database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLRemoveUserAccessToDBDesigner))]
    public sealed class MSSQLRemoveUserAccessToDB : RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// Roles starts as an empty collection, so the Count check in Execute works when no role is
        /// picked in the designer.
        /// </summary>
        public MSSQLRemoveUserAccessToDB()
            : base()
        {
            this.Roles = new Collection<string>();
        }

        #endregion

        #region Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UserNameForAccess")]
        [Description("Enter the name of the user that will have the permissions revoked")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> UserNameForAccess { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Database-level role")]
        [Description("Select the database-level roles for the user access")]
        [Browsable(true)]
        [Editor(typeof(MSSQLRoleTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public Collection<String> Roles { get; set; }

        /// <summary>
        /// Any non-empty value replaces Roles entirely. Entries are split on commas without
        /// trimming, so spaces around a name stay part of that role name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CSVroles")]
        [Description("Overrides the 'Database-level role' parameter. The values must be entered with the format:  \"Role1,Role2,Role3...\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> CSVroles { get; set; }

        #endregion

        #region Overrides

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // The role check passes when either source has content. Only after that is the
                // user name checked for being blank.
                if (Roles.Count == 0 && string.IsNullOrEmpty(CSVroles.Get(context)))
                {
                    throw new Exception("Please specify at least one database-level role");
                }

                if (string.IsNullOrWhiteSpace(UserNameForAccess.Get(context)))
                {
                    throw new Exception("Please specify at least one user in order to give him access");
                }

                SqlConnection conn = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(session, context);

                // Any state other than Open is reset by closing the connection before opening it
                // again.
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Close();
                    conn.Open();
                }
                // The database name comes from the connection itself and is bracket-quoted. Each ]
                // in it is doubled so that a name containing ] still forms one identifier.
                string query = string.Format("Use [{0}] ; ", conn.Database.Replace("]", "]]"));
                List<SqlParameter> parameters = new List<SqlParameter>();
                parameters.Add(new SqlParameter("@user", UserNameForAccess.Get(context)));
                // Role parameters are numbered from 0 in order. For CSVroles
                // db_datareader,db_datawriter on database Sales, the text becomes Use [Sales] ;
                // EXEC sp_droprolemember @role0, @user ;  EXEC sp_droprolemember @role1, @user ;
                // where @role0 and @role1 are bound to the two names and every call shares @user.
                int roleIndex = 0;
                if (!string.IsNullOrEmpty(CSVroles.Get(context)))
                {
                    foreach (string s in CSVroles.Get(context).Split(new char[] { ',' }))
                    {
                        query = query + string.Format(" EXEC sp_droprolemember @role{0}, @user ; ", roleIndex);
                        parameters.Add(new SqlParameter("@role" + roleIndex, s));
                        roleIndex++;
                    }
                }
                else
                {
                    foreach (string r in Roles)
                    {
                        query = query + string.Format(" EXEC sp_droprolemember @role{0}, @user ; ", roleIndex);
                        parameters.Add(new SqlParameter("@role" + roleIndex, r));
                        roleIndex++;
                    }
                }

                SqlCommand sqlCommand = null;
                try
                {
                    // All role removals run as one batch in a single ExecuteNonQuery call.
                    using (sqlCommand = new SqlCommand(query.ToString(), conn))
                    {
                        sqlCommand.Parameters.AddRange(parameters.ToArray());
                        sqlCommand.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    sqlCommand.Dispose();
                }

                // The same session value that was used to get the connection is passed back here.
                PersistanceSQLUtils.CloseConnection<SqlConnection>(session.Get(context), conn);

                // The confirmation is tracked only after the batch has completed without an
                // exception.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    base.TrackData(String.Empty, "User access revoked", context);
                }
            }
            catch (Exception ex)
            {
                // The message quotes the exception text, plus the inner exception text on a new
                // line when one exists. It is tracked, and it is rethrown only when StopOnError is
                // Yes.
                string sExceptioneReturnString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.ToString().Length > 0)
                    {
                        sExceptioneReturnString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                }
                base.TrackData(String.Empty, @"Error : " + sExceptioneReturnString, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(sExceptioneReturnString);
                }
            }
        }

        #endregion
    }
}
