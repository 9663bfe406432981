/*
 * Inserts one row into a PostgreSQL table from two comma-separated text inputs, one naming the
 * columns and one giving the values in the same order. Execute splits the values, treating \, as a
 * literal comma, and binds each one as a parameter named value0, value1 and so on. It quotes each
 * column name and the possibly schema-qualified table name, then runs a single INSERT over the
 * connection obtained from PersistanceSQLUtils. Output is then set and the connection is passed to
 * CloseConnection. Nothing runs unless Enabled is Yes; errors are tracked and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Npgsql;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [CustomDescriptionAttribute("Inserts Row(s) on a SQL Server database table")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(PostgresDesigner))]
    [DisplayName("Insert Row(s) into Table")]
    public sealed class PostgreSQLQueryInsert : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter the table name where the row(s) will be inserted")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> table { get; set; }

        /// <summary>
        /// Used as the INSERT column list: it is split on every comma with no escape, and each
        /// entry is quoted as given without trimming, so Name, Status yields a column named "
        /// Status" with a leading space.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','. For example: Name,Status ")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> fields { get; set; }

        /// <summary>
        /// The number of values must equal the number of fields, or PostgreSQL rejects the
        /// statement; each value is bound as a string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Values")]
        [Description("Enter values for specified fields in Fields parameter. If you enter more than one you should separate them with ','. If you have more values each should be placed in the same order as you add the fields.For example: Test,1")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> fieldValues { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Last ID")]
        [Description("Outputs the last row inserted ID")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Escaped commas are swapped for a placeholder before splitting and restored
                    // afterwards, so Smith\, John,1 yields the two values Smith, John and 1.
                    String aFields = (fieldValues.Get(context)).Replace("\\,", "_******_");

                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(",");
                    String aProperties = null;

                    var split = reg.Split(aFields.ToString());
                    List<NpgsqlParameter> aParameters = new List<NpgsqlParameter>();

                    for (int i = 0; i < split.Length; i++)
                    {
                        split[i] = split[i].Replace("_******_", ",");
                    }

                    // An empty Values input still splits into one empty string, which gives a
                    // single parameter @value0.
                    if (split.Length != 0)
                    {
                        for (int i = 0; i < split.Length; i++)
                        {
                            aProperties = aProperties + "@value" + i.ToString() + ",";
                            // Type Unknown leaves PostgreSQL to infer each parameter's type from
                            // its target column, so text such as 1 can be stored in a numeric
                            // column.
                            aParameters.Add(new NpgsqlParameter("value" + i.ToString(), NpgsqlTypes.NpgsqlDbType.Unknown) { Value = split[i].ToString() });
                        }
                        // Drops the trailing comma: two values give @value0,@value1.
                        aProperties = aProperties.Remove(aProperties.Length - 1, 1);

                    }

                    string[] aFieldResult = (fields.Get(context)).Split(',');
                    String aFieldsToBeInserted = "";

                    //now generate the headers based on fields that are supplied
                    for (int i = 0; i < aFieldResult.Length; i++)
                    {
                        aFieldsToBeInserted = aFieldsToBeInserted + "\"" + aFieldResult[i].Replace("\"", "\"\"") + "\"" + ",";
                    }
                    // Drops the trailing comma, as for the placeholders above.
                    aFieldsToBeInserted = aFieldsToBeInserted.Remove(aFieldsToBeInserted.Length - 1, 1);

                    //build the query from the input
                    String InsertQuery = "INSERT INTO " + QuoteQualifiedName(table.Get(context).ToString()) + " (" + aFieldsToBeInserted + ") VALUES (" + aProperties.ToString() + ");";

                    //connect to SQL server
                    NpgsqlConnection connSQL = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(this.session, context);

                    // With table public.users, fields Name,Status and values Test,1 the statement
                    // is INSERT INTO "public"."users" ("Name","Status") VALUES (@value0,@value1);
                    // the connection is requested only after all parsing has succeeded.
                    NpgsqlCommand InsertCommand = new NpgsqlCommand(InsertQuery.ToString(), connSQL);

                    // The names value0, value1 and so on match the @ placeholders built above, one
                    // per value and in the same order.
                    foreach (NpgsqlParameter aParameter in aParameters)
                    {
                        InsertCommand.Parameters.Add(aParameter);
                    }

                    InsertCommand.ExecuteNonQuery();

                    String output = "0";

                    Output.Set(context, output.ToString());

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Last id", output.ToString(),context);
                    }

                    // The command is disposed before the connection is handed to CloseConnection
                    // together with the raw session value.
                    InsertCommand.Dispose();

                    PersistanceSQLUtils.CloseConnection<NpgsqlConnection>(this.session.Get(context), connSQL);

                }
                catch (Exception ex)
                {
                    // The inner exception goes in through ToString, so its stack trace is
                    // included; the error is tracked regardless of TrackOutputs.
                    String error="An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " +error,context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }

                }

            }
        }

        /// <summary>
        /// Parameterless constructor with no setup; all inputs arrive through the activity
        /// arguments.
        /// </summary>
        public PostgreSQLQueryInsert()
        {

        }

        /// <summary>
        /// Splits on every dot, trims each part and quotes it, doubling inner quotes, so " public .
        /// My"Table" becomes "public"."My""Table"; a dot always counts as a separator, even inside
        /// a name, and null is treated as empty.
        /// </summary>
        private static String QuoteQualifiedName(String name)
        {
            string[] parts = (name ?? "").Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "\"" + parts[i].Trim().Replace("\"", "\"\"") + "\"";
            }
            return String.Join(".", parts);
        }
    }
}
