/*
 * Restores the database named by the connection's current database from a .bak file. Execute can
 * first check that the file exists and has a .bak extension. It then runs RESTORE DATABASE from
 * master on the session's connection, binding the file path as a parameter and applying the
 * configured timeout. Errors are tracked and rethrown only when StopOnError is Yes.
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
    [CustomDescription("Restores a Database from a backup .bak file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLRestoreDBDesigner))]
    [DisplayName("Restore Database")]
    public sealed class MSSQLRestoreDatabase : RALVIDORActivityBase
    {
        public MSSQLRestoreDatabase()
        {
            // This is a 30-second command timeout by default, set through an implicit int to
            // InArgument<int> conversion.
            this.Timeout = 30;
            // The check is on by default, and any text other than the True enum name turns it off.
            this.CheckFileExists = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();      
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
        [DisplayName("Backup File Path")]
        [Description("Enter the path of the backup file or select it with the File Browser. Should be a .bak extension file (E.G 'C:\\BackupsFolder\\BackupFile.bak' )")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<string> FilePath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Enter the time in seconds to wait for the restore operation to execute. The default is 30 seconds")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDownAttribute(true)]
        public InArgument<int> Timeout { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Check File Exists")]
        [Description("Boolean for enablig or disabling the check for backup file existence")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string CheckFileExists { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
            
                try
                {
                    // FileInfo throws for a null or empty path whatever the check setting is, so
                    // such input ends in the outer catch.
                    FileInfo strPath = new FileInfo(FilePath.Get(context));
                    if (CheckFileExists == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        // The extension comparison is ordinal and case-sensitive, so backup.BAK is
                        // rejected while backup.bak passes. With the check off, neither existence
                        // nor extension is tested, and the check looks at the workflow machine
                        // while SQL Server reads the path on its own host.
                        if (!strPath.Exists || !strPath.Extension.Equals(".bak"))
                        { throw new Exception("The backup file could not be found or it's not in the correct format"); }
                    }
                    
                    SqlConnection connection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(session, context);
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Close();
                        connection.Open();
                    }
                        
                    // The target name is the connection's current database with each ] doubled.
                    // USE master first moves this connection off that database, because SQL Server
                    // cannot restore a database that is in use, this session included.
                    string query = string.Format("Use master; RESTORE DATABASE [{0}] FROM DISK = @diskPath ; ",connection.Database.Replace("]", "]]"));

                    using (SqlCommand objCommand = new SqlCommand(query.ToString(), connection))
                    {

                        try
                        {
                            // FullName turns a relative FilePath into an absolute one, based on
                            // the workflow process's current directory, before SQL Server receives
                            // it.
                            objCommand.Parameters.AddWithValue("@diskPath", strPath.FullName);
                            // The value goes straight to CommandTimeout, where 0 waits without
                            // limit and a negative value throws.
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

                    // Because of the USE above, the connection's current database is master when
                    // it is handed to CloseConnection with the session value.
                    PersistanceSQLUtils.CloseConnection(session.Get(context), connection);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("", "Database has been restored", context);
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
