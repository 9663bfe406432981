/*
 * Restores an Oracle schema from a dump file as a workflow activity. When Enabled is Yes, Execute
 * decrypts the password and resolves the open connection from the session argument. It then checks
 * both file paths, drops each table owned by the connected user, and runs the chosen executable
 * with user, password and dump file as arguments, waiting for it to exit. On success Output is
 * true and the connection goes back through PersistanceSQLUtils.CloseConnection. Any exception
 * sets Output false and is tracked, and it is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
	/// <summary>
	/// Enabled, TrackOutputs and StopOnError come from the base class as strings and are compared
	/// with the text of YesNo.Yes.
	/// </summary>
	[DisplayName("Restore Database")]
	[CustomDescriptionAttribute("Restores a Database from a backup .sql file")]
	[ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/OracleSQL")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
	[System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers.MySQLRestoreDBDesigner))]
	public sealed class OracleRestoreDB : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		/// <summary>
		/// Holds the connection object produced by the connect activity. Execute resolves it to an
		/// OracleConnection and later passes its value back to CloseConnection.
		/// </summary>
		[DefaultValue("")]
		[System.Activities.RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
		[Browsable(true)]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<object> session { get; set; }

		/// <summary>
		/// A plain string property rather than a workflow argument, expected to hold
		/// TripleDES-encrypted text. When it is non-empty it takes precedence over PasswordBinding.
		/// </summary>
		[Description("Enter the password for the username provided")]
		[Category("Parameters")]
		[Browsable(true)]
		[DisplayName("Password")]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public string Password { get; set; }

		/// <summary>
		/// Read only when Password is null or empty, and decrypted with the same key as Password.
		/// </summary>
		[Description("Bind to a variable containing the encrypted password for the OracleSQL server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		[Category("Parameters")]
		[Browsable(true)]
		[DisplayName("Password Binding")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> PasswordBinding { get; set; }

		/// <summary>
		/// Must name an existing file whose extension equals ".exe" exactly, since Equals is
		/// case-sensitive: "imp.EXE" is rejected.
		/// </summary>
		[DefaultValue("")]
		[System.Activities.RequiredArgument]
		[Category("Parameters")]
		[DisplayName("imp.exe Path")]
		[Description("Enter the Path of the imp.exe, or select it with the File Browser")]
		[Browsable(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
		[ShowDropDownAttribute(true)]
		public InArgument<string> FilePath { get; set; }

		/// <summary>
		/// Must name an existing file; its path goes unquoted into the file= argument.
		/// </summary>
		[DefaultValue("")]
		[System.Activities.RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Backup File Path")]
		[Description("Enter the path of the backup file or select it with the File Browser. Should be an .dmp extension file (E.G. C:\\\\BackupsFolder\\BackupFile.dmp)")]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DialogPropertyEditorTemplate))]
		[ShowDropDownAttribute(true)]
		[Browsable(true)]
		public InArgument<string> SecondFilePath { get; set; }

		/// <summary>
		/// True after the import process exits; false when any step throws.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs True or False if the execution was succesful or not ")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }

		protected override void Execute(System.Activities.NativeActivityContext context)
		{
			// When Enabled is not Yes, nothing runs and Output is left unset.
			if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// If neither password source has a value, PW stays empty and the argument
					// string begins with "user/" followed by nothing.
					string PW = "";
					if (!string.IsNullOrEmpty(Password))
						PW = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
					else if (!string.IsNullOrEmpty(PasswordBinding.Get(context)))
						PW = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

					// The connection is resolved before the file checks, so an invalid session
					// fails ahead of a missing file.
					Oracle.ManagedDataAccess.Client.OracleConnection con = RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.PersistanceSQLUtils.GetSQLConnection<Oracle.ManagedDataAccess.Client.OracleConnection>(this.session, context);

					if (!new FileInfo(SecondFilePath.Get(context)).Exists)
						throw new Exception("Specified backup file does not exist");

					FileInfo fileinfo = new FileInfo(FilePath.Get(context));
					if (!fileinfo.Extension.Equals(".exe") || !fileinfo.Exists)
						throw new Exception("Please specify a valid 'imp.exe' path");

					// Parses the connection string as key/value pairs and keeps only the User ID
					// for the command line.
					SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(con.ConnectionString);
					string uid = sb.UserID;

					// Returns one generated statement per row of user_tables: table EMP yields
					// "drop table EMP cascade constraints". CASCADE CONSTRAINTS also removes
					// foreign keys that point at the table, so the drop order does not matter.
					Oracle.ManagedDataAccess.Client.OracleCommand com = new Oracle.ManagedDataAccess.Client.OracleCommand(" select 'drop table '||table_name||' cascade constraints' from user_tables".ToString(), con);
					Oracle.ManagedDataAccess.Client.OracleDataReader readr = com.ExecuteReader();

					// Each generated statement runs on the same connection while the reader is
					// still open. If one drop throws, the exception is ignored and the loop moves
					// on to the next table.
					while (readr.Read())
					{
						try
						{
							Oracle.ManagedDataAccess.Client.OracleCommand com2 = new Oracle.ManagedDataAccess.Client.OracleCommand((string)readr.GetValue(0), con);
							com2.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
						}
					}

					// Reader and command are released before the import starts.
					readr.Close();
					readr.Dispose();
					com.Dispose();
					try
					{
						// With uid "app", PW "pw" and file C:\b\x.dmp, Arguments becomes "app/pw
						// file=C:\b\x.dmp FULL=Y". Standard input is redirected, output is not,
						// and no window is created.
						ProcessStartInfo pro = new ProcessStartInfo()
						{
							FileName = fileinfo.FullName,
							RedirectStandardInput = true,
							RedirectStandardOutput = false,
							CreateNoWindow = true,
							Arguments = string.Format("{0}/{1} file={2} FULL=Y", uid, PW, SecondFilePath.Get(context)),
							UseShellExecute = false
						};

						// WaitForExit blocks this activity until the process ends. The exit code
						// is not read, so Output becomes true whenever the process starts and
						// exits.
						Process proc = Process.Start(pro);
						proc.WaitForExit();
						proc.Close();
					}
					catch (Exception ex)
					{
						// Passes the start failure unchanged to the outer catch.
						throw;
					}

					Output.Set(context, true);

					// The success message is tracked only when TrackOutputs is Yes.
					if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						TrackData("", "Database has been restored", context);

					RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.PersistanceSQLUtils.CloseConnection<Oracle.ManagedDataAccess.Client.OracleConnection>(this.session.Get(context), con);
				}
				catch (Exception ex)
				{
					// Output is set false first, so it is assigned even when the error is rethrown
					// below.
					Output.Set(context, false);

					string ErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					// The inner exception is appended through ToString, which includes its type
					// and stack trace, not only its message.
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
						ErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					TrackData("", "Error : " + ErrorMessage, context);
					// Rethrows as a plain Exception carrying the built message, so the original
					// exception type is not preserved.
					if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(ErrorMessage);
				}
			}
		}
	}
}
