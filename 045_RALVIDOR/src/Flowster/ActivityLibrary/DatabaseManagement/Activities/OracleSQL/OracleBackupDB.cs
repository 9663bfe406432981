/*
 * Runs a full Oracle export as a workflow step by launching an external export executable. It
 * decrypts a stored or bound password, reads the user id from the connection string of the
 * connection a connect activity produced, and builds a command line whose output file is the
 * chosen folder joined with the chosen file name. The step blocks until the process exits, then
 * sets Output to the folder and passes the connection to PersistanceSQLUtils.CloseConnection.
 * Nothing runs unless Enabled is Yes, and any exception becomes a tracked error message that is
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

using RALVIDOR.Helpers.Cryptography;

using Oracle.ManagedDataAccess.Client;

using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    /// <summary>
    /// Toolbox activity configured in the workflow designer; each property's attributes set its
    /// category, its editor and whether the designer demands a value.
    /// </summary>
    [DisplayName("Backup Database")]
    [CustomDescriptionAttribute("Creates a backup if the selected database in an .sql file")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(MySQLBackupDBDesigner))]
    public sealed class OracleBackupDB : RALVIDORActivityBase
    {
        public OracleBackupDB()
        {
            // Assigning a string literal uses InArgument's implicit conversion, so new instances
            // start with the literal SID xe, which the user may replace.
            SID = "xe";
        }

        /// <summary>
        /// Typed as object; Execute resolves it to an OracleConnection through
        /// PersistanceSQLUtils.GetSQLConnection and later hands it back to CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Used twice: joined with DMPFile to form the export file path, and copied unchanged into
        /// Output.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Backup Path")]
        [Description("Enter the folder path where the backup file will be created")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// Launched directly as the process FileName with shell execution off, so it must point at
        /// the executable itself.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("exp.exe Path")]
        [Description("Enter the Path of the exp.exe, or select it with the File Browser")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("SID")]
        [Description("Enter the OracleSQL SID (xe)")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<string> SID { get; set; }

        /// <summary>
        /// Combined with FolderPath by Path.Combine, so a rooted value here replaces the folder
        /// entirely.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("BackupName")]
        [Description("Enter the backup file name ('.dmp')")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<string> DMPFile { get; set; }

        /// <summary>
        /// Stored encrypted and decrypted with TripleDES at run time; when non-empty it wins over
        /// PasswordBinding.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password")]
        public string Password { get; set; }

        /// <summary>
        /// Consulted only when Password is null or empty; its value must also be
        /// TripleDES-encrypted.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the OracleSQL. " +
            "(This parameter is used only when the user " +
            "wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Receives FolderPath, not the full file path built in Execute.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the path of the backup file")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                string password;

                try
                {
                    password = "";

                    // If both Password and PasswordBinding are empty, password stays the empty
                    // string and the export is started with no password.
                    if (!string.IsNullOrEmpty(Password))
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(PasswordBinding.Get(context)))
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    OracleConnection cnn = PersistanceSQLUtils.GetSQLConnection<OracleConnection>(session, context);

                    // For example, folder C:\bk and name full.dmp give C:\bk\full.dmp.
                    string exportFile = Path.Combine(FolderPath.Get(context), DMPFile.Get(context));

                    // The connection string is parsed only to read its user id key.
                    SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(cnn.ConnectionString);
                    string username = scsb.UserID;
                    string pass = password;
                    string sid = SID.Get(context);

                    TrackData("", "Backup database...", context);

                    ProcessStartInfo process = new ProcessStartInfo();
                    process.FileName = FilePath.Get(context);
                    process.RedirectStandardInput = false;
                    process.RedirectStandardOutput = true;

                    // For user app, password p, SID xe and the file above this yields app/p@xe
                    // FULL=y FILE=C:\bk\full.dmp, where FULL=y requests a whole-database export.
                    process.Arguments = username + "/" + pass + "@" + sid + " FULL=y FILE=" + exportFile;


                    process.UseShellExecute = false;
                    process.CreateNoWindow = true;
                    // WaitForExit blocks the workflow until the export finishes, so Output is set
                    // only after the process has ended.
                    Process backupProcess = Process.Start(process);
                    backupProcess.WaitForExit();
                    backupProcess.Close();

                    Output.Set(context, FolderPath.Get(context));
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Database backup file path", FolderPath.Get(context), context);
                    }
                    // Reached only after the export and output tracking have completed without an
                    // exception.
                    PersistanceSQLUtils.CloseConnection(session.Get(context), cnn);

                }
                catch (Exception ex)
                {

                    // For an exception with message X the text becomes: An error has occurred. The
                    // error is "X".
                    string errMsg = "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";

                    // The inner exception's full ToString, including its stack trace, is appended
                    // when present.
                    if ((ex.InnerException != null) &&
                        (ex.InnerException.ToString().Length > 0))
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" +
                            ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMsg, context);
                    // When StopOnError is not Yes the error is only tracked and the workflow
                    // continues with Output left unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
