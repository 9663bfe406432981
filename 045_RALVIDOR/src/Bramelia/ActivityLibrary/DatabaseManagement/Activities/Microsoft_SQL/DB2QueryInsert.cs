/*
 * Inserts one row into a DB2 table. The fieldValues text is split on commas into quoted literals
 * and joined with the table and fields arguments into an INSERT statement followed by SELECT
 * SCOPE_IDENTITY(), which is run with ExecuteScalar. The scalar result is returned as a string in
 * Output and optionally tracked. A comma written as backslash-comma stays inside one value, and
 * any error is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Validation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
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
    /// QueryInsert activity will allow a workflow to insert values in a new row to table on SQL database
    /// </summary>

    [CustomDescriptionAttribute("Inserts Row(s) on a DB2 SQL database table")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(MSSQLQueryInsertDesigner))]
    [DisplayName("Insert Row(s) into Table")]
    public sealed class DB2QueryInsert : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DB2 SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter the table name where the row(s) will be inserted")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        /// <summary>
        /// The text is placed between the parentheses unchanged, so the number of names listed must
        /// match the number of comma-separated values.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description(@"Enter the column headers that you want to be returned with the select command." + " If you enter more than one you should separate them with ','." + " For example: Name,Status ")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fields { get; set; }

        /// <summary>
        /// Split on commas into separate values; writing a backslash before a comma keeps that
        /// comma inside the value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Values")]
        [Description("Enter values for specified fields in Fields parameter." + " If you enter more than one you should separate them with ','."+ " If you have more values each should be placed in the same order as you add the fields."+"For example: Test,1")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fieldValues { get; set; }

        // output
        [Category("Read-Only Output")]
        [DisplayName("Output Last ID")]
        [Description("Outputs the last row inserted ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            //if activity is enabled then proceed
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Escaped commas are swapped for a placeholder so the split below does not cut
                    // them, then restored in the loop. For example, Smith\, John,42 becomes
                    // Smith_******_ John,42, splits into two parts, and ends as "Smith, John" and
                    // "42".
                    string temp = fieldValues.Get(context).Replace("\\,", "_******_");
                    Regex regex = new Regex(",");
                    string insertValues = null;
                    string[] split = regex.Split(temp.ToString());
                    for (int i = 0; i < split.Length; i++)
                    {
                        split[i] = split[i].Replace("_******_", ",");
                    }

                    // Regex.Split returns at least one element, so an empty fieldValues still
                    // produces a single '' literal.
                    if (split.Length > 0)
                    {
                        for (int j = 0; j < split.Length; j++)
                        {
                            // Each value is wrapped in single quotes with inner quotes doubled,
                            // then the trailing comma is removed. For example, O'Brien and 42
                            // become 'O''Brien','42'.
                            insertValues += "'" + split[j].ToString().Replace("'", "''") + "',";
                        }
                        insertValues = insertValues.Remove(insertValues.Length - 1, 1);
                    }
                    DB2Connection connection = PersistanceSQLUtils.GetSQLConnection<DB2Connection>(session, context);
                    // With table People and fields Name,Age this yields INSERT INTO People
                    // (Name,Age) VALUES ('O''Brien','42'); SELECT SCOPE_IDENTITY().
                    DB2Command myCommand = new DB2Command(("INSERT INTO " + table.Get(context).ToString() + " " + "(" + fields.Get(context).ToString() + ") " + "VALUES (" + insertValues.ToString().ToString() + "); " + 
                        "SELECT SCOPE_IDENTITY()").ToString(), connection);
                    // ExecuteScalar returns the first column of the first row of the result, which
                    // is the value of the SELECT that follows the insert.
                    object returnValue = myCommand.ExecuteScalar();
                    Output.Set(context, returnValue.ToString());
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A failure while tracking is swallowed here, so it cannot skip the
                        // cleanup below or turn an insert that already succeeded into a reported
                        // error.
                        try
                        {
                            TrackData("Output Last id", returnValue.ToString(), context);
                        }
                        catch
                        {
                        }
                    }

                    // The command is disposed before the connection is handed back, matching the
                    // release order used by the other activities.
                    myCommand.Dispose();
                    PersistanceSQLUtils.CloseConnection<DB2Connection>(session.Get(context), connection);
                }
                catch (Exception e)
                {
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // The same message is both tracked and, when StopOnError is Yes, thrown as a
                    // plain Exception, so the original exception type is not kept.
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
