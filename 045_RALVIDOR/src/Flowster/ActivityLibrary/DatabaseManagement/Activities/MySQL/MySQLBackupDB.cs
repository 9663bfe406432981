/*
 * Backs up the database of an existing MySQL session by running the external mysqldump program.
 * Execute first decrypts the password, taking the Password property before PasswordBinding. It
 * then gets the connection from the session and checks the folder and the exe path. The user and
 * server are read from the connection string and the database from the connection, and these go
 * into the mysqldump arguments. Once the tool's standard output has been read to the end, the
 * backup path is set as Output and the connection is closed. Any exception is tracked, and it is
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Diagnostics;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Npgsql;
using RALVIDOR.Helpers.Cryptography;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    #region Backup Activity
        /// <summary>
        /// Workflow activity listed in the toolbox under MySQL; its properties are edited through
        /// the listed designer and editors, and all the work happens in Execute.
        /// </summary>
        [DisplayName("Backup Database")]
        [CustomDescription("Creates a backup if the selected database in an .sql file")]
        [ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
        [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
        [ShowInToolbox(true)]
        [Designer(typeof(MySQLBackupDBDesigner))]

        public sealed class MySQLBackupDB : RALVIDORActivityBase
        {
            public MySQLBackupDB() : base ()
            {
               
            }

            #region Input:
                #region Connection
                    /// <summary>
                    /// Session object from a connect activity; Execute passes it to
                    /// PersistanceSQLUtils to get a MySqlConnection, and passes it again when
                    /// closing that connection.
                    /// </summary>
                    [DefaultValue("")]
                    [RequiredArgument]
                    [Category("Parameters")]
                    [DisplayName("Connection")]
                    [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
                    [Browsable(true)]
                    [ShowDropDown(true)]
                    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
                    public InArgument<Object> session { get; set; }
                #endregion

                #region Destination Folder Path
                    [DefaultValue("")]
                    [RequiredArgument]
                    [Category("Parameters")]
                    [DisplayName("Backup Path")]
                    [Description("Enter the path where the backup file will be created")]
                    [Browsable(true)]
                    [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
                    [ShowDropDown(true)]
                    public InArgument<string> FolderPath { get; set; }
                #endregion

                #region MYSQLDUMP exe file location
                    /// <summary>
                    /// Full path to mysqldump; Execute rejects it unless the file exists and its
                    /// extension is exactly ".exe", compared case-sensitively.
                    /// </summary>
                    [DefaultValue("")]
                    [RequiredArgument]
                    [Category("Parameters")]
                    [DisplayName("MySQLDump.exe Path")]
                    [Description("Enter the Path of the mysqldump.exe, or select it with the File Browser")]
                    [Browsable(true)]
                    [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
                    [ShowDropDown(true)]
                    public InArgument<string> FilePath { get; set; }
                #endregion

                #region Backup File Name
                    /// <summary>
                    /// Used as given and joined to the folder path, so no extension is added here.
                    /// </summary>
                    [DefaultValue("")]
                    [RequiredArgument]
                    [Category("Parameters")]
                    [DisplayName("Filename")]
                    [Description("Enter the name of the backup file that will be created. Should be an .sql extension file (E.G. BackupFile.sql)")]
                    [Browsable(true)]
                    [ShowDropDown(true)]
                    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
                    public InArgument<string> fileName { get; set; }
                #endregion

            #region Password
                /// <summary>
                /// Holds an encrypted value that is decrypted with TripleDES; when it is non-empty,
                /// PasswordBinding is not read.
                /// </summary>
                [Category("Parameters")]
                [Browsable(true)]
                [DisplayName("Password")]
                [Description("Enter the password for the username provided")]
                [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
                public string Password { get; set; }
            #endregion

            #region Password Binding
                /// <summary>
                /// Read only when Password is empty; if both are empty the dump runs with an empty
                /// password argument.
                /// </summary>
                [Category("Parameters")]
                [Browsable(true)]
                [DisplayName("Password Binding")]
                [Description("Bind to a variable containing the encrypted password for the sql server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
                [ShowDropDown(true)]
                [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
                public InArgument<string> PasswordBinding { get; set; }
            #endregion


            #endregion

            #region Output
                #region Output
                    /// <summary>
                    /// Receives the folder path combined with the file name, e.g. C:\bak and db.sql
                    /// give C:\bak\db.sql.
                    /// </summary>
                    [Category("Read-Only Output")]
                    [DisplayName("Output")]
                    [Description("Outputs the path of the backup file")]
                    [ShowDropDown(true)]
                    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
                    public OutArgument<string> Output { get; set; }
                #endregion
            #endregion

            #region Execute
            protected override void Execute(NativeActivityContext context)
            {
                // Enabled is a string setting; unless it equals "Yes", Execute does nothing and
                // Output stays unset.
                if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
                {
                    try
                    {
                        string unencryptedPassword = "";
                        if (!string.IsNullOrEmpty(Password))
                        {
                            unencryptedPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else if (!string.IsNullOrEmpty(PasswordBinding.Get(context)))
                        {
                            unencryptedPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }

                        //Create connection
                        MySqlConnection Connection = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(session, context);


                        //Check the destination Folder
                        DirectoryInfo directory = new DirectoryInfo(FolderPath.Get(context));
                        if (!directory.Exists)
                        {
                            throw new Exception("Specified destination Folder does not exist");
                        }

                        //Check the mysqldump.exe path
                        FileInfo filePath = new FileInfo(FilePath.Get(context));
                        // Either a wrong extension or a missing file leads to the same error.
                        if (!filePath.Extension.Equals(".exe") || !filePath.Exists)
                        {
                            throw new Exception("Please select a valid MySQL Dump Exe File");
                        }

                        // Only the user and server values of the session's connection string are read.
                        var connBuilder = new MySqlConnectionStringBuilder(Connection.ConnectionString);
                        string user = connBuilder.UserID;
                        string host = connBuilder.Server;
                        // Path.Combine ignores the folder if the file name is itself an absolute
                        // path.
                        string backupFilePath = Path.Combine(directory.FullName, fileName.Get(context));


                        var process = new Process();
                        process.StartInfo.FileName = filePath.FullName;
                        // Redirecting standard output requires UseShellExecute to be false.
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.CreateNoWindow = true;
                        process.StartInfo.RedirectStandardOutput = true;

                        // Every value goes through QuoteArgument, so spaces or quotes in the host,
                        // user, password or paths stay inside one argument; with host db1 and
                        // database shop this gives -h "db1" ... --databases "shop" --result-file
                        // "...".
                        process.StartInfo.Arguments =
                          string.Format(@"-h {0} --user={1} --password={2} --databases {3} --result-file {4}",
                          QuoteArgument(host),
                          QuoteArgument(user),
                          QuoteArgument(unencryptedPassword),
                          QuoteArgument(Connection.Database),
                          QuoteArgument(backupFilePath));

                        process.Start();
                        // ReadToEnd blocks until mysqldump closes its standard output, which makes
                        // the activity wait for the dump before reporting the path; the dump
                        // itself goes to the result file.
                        string output = process.StandardOutput.ReadToEnd();


                        Output.Set(context, backupFilePath);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Database backup file path", backupFilePath, context);
                        }
                        // Reached only when every earlier step succeeded.
                        PersistanceSQLUtils.CloseConnection<MySqlConnection>(session.Get(context), Connection);


                    }
                    catch (Exception ex)
                    {
                        // The inner exception is added in full with ToString, so its stack trace
                        // is part of the tracked message.
                        string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                            errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                        TrackData("", "Error : " + errorMessage, context);
                        // When StopOnError is not Yes, the error is only tracked and the workflow
                        // continues.
                        if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw new Exception(errorMessage);
                        }

                    }
                }
            } //Execute
            #endregion

            #region Methods
                /// <summary>
                /// Quotes a value using Windows command-line rules. Backslashes before a quote are
                /// doubled and the quote is escaped, and trailing backslashes are doubled so the
                /// closing quote stays a delimiter. For example, a\"b becomes "a\\\"b", C:\dir\
                /// becomes "C:\dir\\", and null becomes "".
                /// </summary>
                static string QuoteArgument(string value)
                {
                    string escaped = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
                    // Without this step, a trailing backslash would escape the closing quote added
                    // below.
                    escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
                    return "\"" + escaped + "\"";
                }
            #endregion
            
        }

    #endregion
}
