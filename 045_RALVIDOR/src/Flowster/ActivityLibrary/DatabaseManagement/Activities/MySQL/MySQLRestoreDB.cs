/*
 * Restores a MySQL database by feeding the whole text of a .sql backup file to the mysql
 * command-line client through its standard input. The password is decrypted from Password or
 * PasswordBinding, while the user, host and database name are read from the connection produced by
 * an earlier connect activity. Both file paths are checked before the client starts, and each
 * value placed on its command line goes through QuoteArgument. The activity then waits for the
 * client to exit. Success and failure are reported through Output, tracking and StopOnError.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using MySql.Data.MySqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    [DisplayName("Restore Database")]
    [CustomDescription("Restores a Database from a backup .sql file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MySQLRestoreDBDesigner))]
    public sealed class MySQLRestoreDB : RALVIDORActivityBase
    {

        #region Attributes and Properties



        public MySQLRestoreDB() : base() { }

        
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Holds the password in encrypted form; Execute decrypts it with Triple DES and prefers it
        /// over PasswordBinding whenever it is non-empty.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for the sql server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("MySQL.exe Path")]
        [Description("Enter the Path of the mysql.exe, or select it with the File Browser")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Backup File Path")]
        [Description("Enter the path of the backup file or select it with the File Browser. Should be an .sql extension file (E.G. C:\\\\BackupsFolder\\BackupFile.sql)")]
        [Category("Parameters")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> SecondFilePath { get; set; }

        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        /// <summary>
        /// Quotes one argument for the Windows command-line convention, in which backslashes are
        /// literal except before a double quote. Backslashes that precede a quote are doubled and
        /// the quote is escaped, then trailing backslashes are doubled so they do not escape the
        /// closing quote: a"b becomes "a\"b" and C:\dir\ becomes "C:\dir\\". Null or empty input
        /// comes back unchanged, which leaves an empty slot in the argument string rather than a
        /// pair of quotes.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Password wins over PasswordBinding when both are set; when neither is, no -p
                    // switch is passed at all.
                    string password = "";
                    if (!string.IsNullOrEmpty(Password))
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(PasswordBinding.Get(context)))
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // The password is joined to -p with no space before quoting, as the mysql
                    // client expects, so "secret" becomes "-psecret" in quotes. A blank or
                    // whitespace-only result drops the switch.
                    password = string.IsNullOrWhiteSpace(password) ? string.Empty : QuoteArgument("-p" + password);
                    // The connection supplies its connection string and Database name here, and it
                    // is passed back for closing after the restore.
                    MySqlConnection currentSession = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(session, context);
                    FileInfo info = new FileInfo(SecondFilePath.Get(context));
                    if (!info.Exists)
                    {
                        throw new Exception("Specified backup file does not exist");
                    }
                    FileInfo file = new FileInfo(FilePath.Get(context));
                    // The extension test is case-sensitive, so a path ending in ".EXE" is
                    // rejected, just like a path that does not exist.
                    if (!file.Extension.Equals(".exe") || !file.Exists)
                    {
                        throw new Exception("Please specify a valid 'mysql.exe' path");
                    }

                    // The user and server keys of the session's connection string become
                    // the -u and -h values.
                    MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(currentSession.ConnectionString);
                    
                    string userId = builder.UserID;
                    string dataSource = builder.Server;

                    // The whole backup is read into memory before the client starts, so it must
                    // fit in a single string.
                    StreamReader reader = new StreamReader(info.FullName);
                    string strLoadBackup = reader.ReadToEnd();
                    reader.Close();
                    reader.Dispose();

                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    processInfo.FileName = file.FullName;
                    // Standard input is redirected to send the script, and that redirection needs
                    // UseShellExecute to be false, which is set below.
                    processInfo.RedirectStandardInput = true;
                    processInfo.RedirectStandardOutput = false;
                    processInfo.CreateNoWindow = true;
                    
                    // With user "root", password "pw", server "db1" and database "shop" the
                    // arguments become -u "root" "-ppw" -h "db1" "shop". The last argument has no
                    // switch and names the database the script runs against.
                    processInfo.Arguments = string.Format("-u {0} {1} -h {2} {3}", QuoteArgument(userId), password, QuoteArgument(dataSource), QuoteArgument(currentSession.Database));
                    processInfo.UseShellExecute = false;

                    Process process = Process.Start(processInfo);
                    process.StandardInput.WriteLine(strLoadBackup);
                    // Closing standard input marks the end of the script; without it the client
                    // would keep waiting for input and WaitForExit would not return.
                    process.StandardInput.Close();
                    process.WaitForExit();
                    process.Close();

                    Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Database has been restored", context);
                    }
                    PersistanceSQLUtils.CloseConnection(session.Get(context), currentSession);
                }
                catch (Exception ex)
                {
                    // Output is set to false before the error is tracked, and the rethrow below
                    // happens only when StopOnError is Yes.
                    Output.Set(context, false);
                    String strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + strError, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }
            }
        }

    }
}
