/*
 * Writes a full backup of the connection's current database to a .bak file, named after that
 * database, in a chosen folder. Execute can first check that the folder exists. It then builds a
 * BACKUP DATABASE statement with an optional WITH FORMAT clause made from whichever of MediaName
 * and Name were given, and runs it on the session's connection with the configured timeout. The
 * same text fragments decide both the SQL and which parameters get added, so the two stay in step.
 * Errors are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    [DisplayName("Backup Database")]
    [CustomDescription("Creates a backup .bak file of a selected database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLBackupDBDesigner))]
    public sealed class MSSQLBackupDatabase : RALVIDORActivityBase
    {
        public MSSQLBackupDatabase()
        {
           // The default command timeout is 30 seconds, and the int converts implicitly to an
           // InArgument<int> literal.
           this.Timeout =30;
           // CheckFolderExists is a plain string compared against the True enum name, so the check
           // is on by default and any other text turns it off.
           this.CheckFolderExists = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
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
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Backup Path")]
        [Description("Enter the path where the backup file will be created")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FolderPath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Check Folder Exists")]
        [Description("Boolean for enablig or disabling the check for backup folder existence")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string CheckFolderExists { get; set; }

        /// <summary>
        /// Passed straight to SqlCommand.CommandTimeout, where 0 means no limit and a negative
        /// value throws.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Enter the time in seconds to wait for the backup operation to execute. The default is 30 seconds")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        public InArgument<int> Timeout { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Media Name")]
        [Description("Assign the new media a media name. (E.g. 'C_SQLServerBackups').It is recommended to have the same name as database name.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MediaName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the name of the backup set. Names can have a maximum of 128 characters. (E.g. 'Full Backup of Database')")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // DirectoryInfo throws for a null or empty path even when the existence check
                    // is off, and that exception ends in the outer catch.
                    DirectoryInfo strPath = new DirectoryInfo(FolderPath.Get(context));
                    if (CheckFolderExists == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() && !strPath.Exists)
                    {throw new Exception("Specified destination Folder does not exist"); }

                    // Each fragment is empty when its input is blank. Otherwise it holds the SQL
                    // option with a parameter placeholder, and the value is bound later.
                    string mediaName = string.IsNullOrWhiteSpace(MediaName.Get(context)) ? string.Empty : ", MEDIANAME = @mediaName";
                    string backupName = string.IsNullOrWhiteSpace(Name.Get(context)) ? string.Empty : ", NAME = @backupName";
                    string addVar = string.Empty;
  
                    // WITH FORMAT is added only when at least one option exists. Each fragment's
                    // leading comma supplies the separator, so with only a media name the tail
                    // reads "WITH FORMAT , MEDIANAME = @mediaName ".
                    if (!string.IsNullOrWhiteSpace(backupName)|| !string.IsNullOrWhiteSpace(mediaName))
                    { addVar = string.Format("WITH FORMAT {0} {1}",mediaName, backupName); }

                    SqlConnection connection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(session, context);   
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Close();
                        connection.Open();
                    }
                    // The escaped name fills both the USE and the BACKUP DATABASE brackets, so a]b
                    // appears as [a]]b] in each.
                    string databaseName = connection.Database.Replace("]", "]]");
                    string query = string.Format("Use [{0}]; BACKUP DATABASE [{1}] TO DISK = @diskPath {2} ; ", databaseName, databaseName, addVar);

                    using (SqlCommand objCommand = new SqlCommand(query.ToString(), connection))
                    {
                       
                        try
                        {
                            // The file name uses the unescaped database name: folder C:\Backups
                            // and database Sales give C:\Backups\Sales.bak. The folder check above
                            // ran on the machine executing the workflow, while BACKUP resolves
                            // this path on the SQL Server host.
                            objCommand.Parameters.AddWithValue("@diskPath", System.IO.Path.Combine(strPath.FullName, connection.Database + ".bak"));
                            // Testing the fragment rather than the input keeps the parameter set
                            // matched to the placeholders in the query.
                            if (!string.IsNullOrWhiteSpace(mediaName))
                            { objCommand.Parameters.AddWithValue("@mediaName", MediaName.Get(context)); }
                            if (!string.IsNullOrWhiteSpace(backupName))
                            { objCommand.Parameters.AddWithValue("@backupName", Name.Get(context)); }
                            objCommand.CommandTimeout = Timeout.Get(context);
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
                    // Reached only after a successful backup. On failure the outer catch runs
                    // without this call.
                    PersistanceSQLUtils.CloseConnection(session.Get(context), connection);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("", "Database has been backed up" , context);
                    }
                }
                catch (Exception ex)
                {
                    // The message carries the exception text plus the inner exception's full text
                    // when there is one.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", "Error : " + error, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
