/*
 * Restores a PostgreSQL database by running a psql executable against a backup .sql file. Execute
 * first resolves a password from the Password property or the PasswordBinding input. It then takes
 * an NpgsqlConnection from the session input to read the user name and database name. After
 * checking that the backup file and the executable exist, it starts psql with those names and the
 * backup path as arguments, writes the whole backup text to its standard input and waits for it to
 * exit. The result is reported through the boolean Output, and errors are tracked and rethrown
 * only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Npgsql;

 namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL

{
    /// <summary>
    /// Restores a Database from a backup .sql file
    /// </summary>
    [System.ComponentModel.Designer(typeof(PostgresDesigner))]
    [CustomDescription("Restores a Database from a backup .sql file")]
    [DisplayName("Restore Database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(false)]
    public sealed class PostgreSQLRestoreDB : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PostgreSQLRestoreDB" /> class.
        /// </summary>
        public PostgreSQLRestoreDB()
        {
       

        }
         
        /// <summary>
        /// Its connection string provides the user name, and its Database property the database
        /// name, for the psql command line.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Holds an encrypted string; it is decrypted before use and takes precedence over
        /// PasswordBinding when non-empty.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Read only when Password is empty; its value is decrypted the same way as Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the sql server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument< string> PasswordBinding { get; set; }

        /// <summary>
        /// Must point to an existing file whose extension is exactly ".exe", compared
        /// case-sensitively, so a path ending in ".EXE" is rejected.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("psql.exe Path")]
        [Description("Enter the Path of the psql.exe, or select it with the File Browser")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public  InArgument<string>  FilePath { get; set; }

        /// <summary>
        /// Checked for existence before the executable path; it is both read into memory and passed
        /// to psql with -f.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Backup File Path")]
        [Description("Enter the path of the backup file or select it with the File Browser. Should be an .sql extension file (E.G. C:\\\\BackupsFolder\\BackupFile.sql)")]
        [RequiredArgument]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public  InArgument<string> SecondFilePath { get; set; }

        // Output arguments
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes nothing runs and Output is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                    
                {


                    string password = "";
                    // decrypt password 

                    if (!string.IsNullOrEmpty(Password))
                    {
                        // Both sources are decrypted with TripleDES using the key returned by
                        // Globals.GetString(Globals.lsb).
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(PasswordBinding.Get(context)))
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // An empty or whitespace result stays empty; otherwise the text becomes "-p "
                    // followed by the decrypted password.
                    password = string.IsNullOrWhiteSpace(password) ? string.Empty : "-p " + password;




                    // get the PostgreSQL connection  
                    NpgsqlConnection conn = PersistanceSQLUtils.GetSQLConnection< NpgsqlConnection>(session, context);
                    // A null or empty path makes the FileInfo constructor throw, which the catch
                    // below reports like any other error.
                    FileInfo BakfileInfo = new FileInfo(SecondFilePath.Get(context));

                    if (!BakfileInfo.Exists)
                    {
                        throw new Exception("Specified backup file does not exist");
                    }

                    FileInfo info = new FileInfo(FilePath.Get(context));
                    // The check fails when the file is missing or when the extension differs.
                    if (!info.Extension.Equals(".exe")||!info.Exists)
                    {
                        throw new Exception("Please specify a valid 'psql.exe' path");
                    }


                    // The user name for -U is obtained by parsing the live connection's connection
                    // string.
                    var SqlBuilder = new NpgsqlConnectionStringBuilder(conn.ConnectionString);

                    var userName = SqlBuilder.Username;

                    // The whole backup is held as one string, so memory use grows with the file
                    // size.
                    StreamReader sr = new StreamReader(BakfileInfo.FullName);

                    // pipe the backup data into the Stdin
                    string fileContent = sr.ReadToEnd();

                    // Close and Dispose release the file handle before psql is started on the same
                    // path.
                    sr.Close();
                    sr.Dispose();

                    // Standard input can only be redirected with UseShellExecute false, and
                    // CreateNoWindow keeps a console from appearing. Example arguments for user
                    // "admin", database "shop" and C:\b.sql: -U "admin" -d "shop" -f "C:\b.sql".
                    Process process = Process.Start(
                     new ProcessStartInfo
                     {
                         FileName = info.FullName,
                         RedirectStandardInput = true,
                         RedirectStandardOutput = false,
                         CreateNoWindow=true,
                         Arguments = string.Format(" -U \"{0}\" -d \"{1}\" -f \"{2}\"", userName, conn.Database, SecondFilePath.Get(context)),
                         UseShellExecute = false,

                     });

                    // WriteLine appends a line break after the file text; closing the stream then
                    // signals end of input so psql does not wait for more.
                    process.StandardInput.WriteLine(fileContent);
                    process.StandardInput.Close();
                    // Blocks the workflow thread until psql exits; Close then releases the Process
                    // resources.
                    process.WaitForExit();
                    process.Close();

                    // Outputs  
                    //if it reaches here i assume it is ok

                    Output.Set(context,true);

                    // The success message is tracked before the connection is handed back to
                    // CloseConnection along with the session value.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("", "Database has been restored", context);

                    // close the  connection
                    PersistanceSQLUtils.CloseConnection(session.Get(context), conn);
                }


                catch (Exception ex)
                {
                    // Output becomes false on every failure, whether or not the error is rethrown
                    // afterwards.
                    Output.Set(context, false);
                    // Example: a missing backup file gives: An error has occurred. The error is
                    // "Specified backup file does not exist". An inner exception's full text is
                    // appended on a new line.
                    string des = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        des = des + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked, regardless of TrackOutputs.
                    TrackData("", "Error : " + des, context);
                    // With StopOnError other than Yes the error is swallowed and the workflow
                    // continues with Output false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(des);
                }

            }

    }

    }

}
