/*
 * Runs an external pg_dump executable against the database of the session's connection and writes
 * the dump to a file, returning that file's full path in Output. Execute first reads the password
 * inputs and gets an Npgsql connection from the session. It then checks that the destination
 * folder exists and that the chosen file exists and ends in .exe. It takes the user name from the
 * connection string and builds a command line whose values each pass through QuoteArgument. The
 * process is started and read to the end before Output is set. Any exception, including the
 * validation ones, is tracked and rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Npgsql;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [DisplayName("Backup Database")]
    [CustomDescription("Creates a backup if the selected database in an .sql file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(PostgresDesigner))]
    public sealed class PostgreSQLBackupDB : RALVIDORActivityBase
    {
        public PostgreSQLBackupDB()
        { }

        #region Parameterss

        /// <summary>
        /// A string containing the session
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }



        /// <summary>
        /// A string containing the path to save the backup file
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Backup Path")]
        [Description("Enter the path where the backup file will be created")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath
        {
            get;
            set;
        }


        /// <summary>
        /// A string containing the path of the pg_dump file
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("pg_dump.exe Path")]
        [Description("Enter the Path of the pg_dump.exe, or select it with the File Browser")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get;
            set;
        }


        /// <summary>
        /// A string containing the filename of the backup file that will be created
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Filename")]
        [Description("Enter the name of the backup file that will be created. Should be an .sql extension file (E.G. BackupFile.sql)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fileName
        {
            get;
            set;
        }



        /// <summary>
        /// A string containing the Password to access the database
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password
        {
            get;
            set;
        }


        /// <summary>
        /// Bind to a variable containing the encrypted password for the sql server
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the sql server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding
        {
            get;
            set;
        }



        #region Output
        /// <summary>
        /// The string path of the backup file that was created
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the path of the backup file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        {
            get;
            set;
        }
        #endregion

        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get the password and  decrypt it
                    if (!string.IsNullOrEmpty(Password))
                    {
                        //this activity wil be used in flowster studio, client should send an encrpyted string
                        Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(PasswordBinding.Get(context)))
                    {
                        // Password takes precedence; PasswordBinding is read only when Password is
                        // null or empty, and nothing is done when both are empty.
                        Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    NpgsqlConnection sqlConnection = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(this.session, context);

                    //Check the path
                    DirectoryInfo di = new DirectoryInfo(this.FolderPath.Get(context));
                    // Thrown inside the try, so it goes through the same tracking and StopOnError
                    // handling as any other error, and Output is left unset.
                    if (!di.Exists)
                        throw new Exception("Specified destination Folder does not exist");

                    FileInfo fi = new FileInfo(this.FilePath.Get(context));
                    // Equals is an ordinal, case-sensitive comparison, so a file ending in .EXE is
                    // rejected just like a missing file.
                    if (!fi.Extension.Equals(".exe") || !fi.Exists)
                        throw new Exception("Please select a valid Postgres Dump Exe File");

                    //Parse connectionstring
                    NpgsqlConnectionStringBuilder hh = new NpgsqlConnectionStringBuilder(sqlConnection.ConnectionString);
                    // Username is whatever the connection string holds; when it has none the value
                    // is null and QuoteArgument turns it into an empty quoted argument.
                    string username = hh.Username;

                    //full path
                    string backupfile = Path.Combine(di.FullName, this.fileName.Get(context));

                    // With user postgres, database sales and file C:\Backups\db.sql the arguments
                    // become -U "postgres" "sales" -f "C:\Backups\db.sql"; UseShellExecute must be
                    // false for standard output to be redirected. Path.Combine returns the file
                    // name alone when it is rooted, so an absolute file name ignores FolderPath.
                    Process p = new Process
                    {
                        StartInfo =
                            {
                                FileName = fi.FullName,
                                UseShellExecute = false,
                                CreateNoWindow = true,
                                RedirectStandardOutput = true,
                                Arguments =string.Format("-U {0} {1} -f {2}", QuoteArgument(username), QuoteArgument(sqlConnection.Database), QuoteArgument(backupfile))
                            }
                    };
                    p.Start();
                    // ReadToEnd blocks until pg_dump closes its standard output, which serves as
                    // the wait for it to finish; the text is discarded because -f sends the dump
                    // to the file.
                    p.StandardOutput.ReadToEnd();
                    // The combined path is returned as built, without checking that the file was
                    // written.
                    this.Output.Set(context, backupfile);

                    //Track the End of execution
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Database backup file path", backupfile, context);
                    }

                    // Closes the connection only when the session holds a
                    // PersistanceSQLConnection, and stops any impersonation started by
                    // GetSQLConnection.
                    PersistanceSQLUtils.CloseConnection(this.session.Get(context), sqlConnection);
                }
                catch (Exception e)
                {
                    string strError = @"An error has occurred. The error is """ + e.Message.ToString() + @"""";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        strError = strError + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    this.TrackData("", "Error : " + strError, context);

                    // When StopOnError is not "Yes" the failure only appears in tracking, and
                    // Output keeps whatever value it had.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }

                }
            }
        }

        /// <summary>
        /// Wraps a value in quotes so it is passed to the process as a single argument
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Null becomes an empty quoted argument, so the remaining arguments keep their
            // positions.
            if (value == null)
                return "\"\"";
            // Under Windows command-line parsing, backslashes directly before a quote are doubled
            // and the quote is escaped, so a"b becomes a\"b and a\"b becomes a\\\"b.
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote, so C:\dir\
            // becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }
    }
}
