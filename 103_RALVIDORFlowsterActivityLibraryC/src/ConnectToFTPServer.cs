/*
 * Decrypts a stored or bound password with TripleDES, opens an FTPService connection with the host
 * and username, and publishes that connection object through the session output so later FTP
 * activities can reuse it. The bound password wins whenever it has a value; otherwise the
 * design-time Password is used. Nothing runs unless Enabled is Yes. Failures are logged through
 * TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel.Design;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using Cryptography = RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
	/// <summary>
	/// Connects to an FTP server and outputs the connection
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
	[DisplayName("Connect to FTP Server")]
	[CustomDescription("Connects to the specified FTP Server")]
	[ActivityTreePath("Flowster Solutions/Communication/FTP")]
	[Designer(typeof(ConnectToFTPServerDesigner))]
	[ShowInToolbox(true)]
	public sealed class ConnectToFTPServer : RALVIDORActivityBase
	{
		#region Properties

		#region Category : Parameters
		[Category("Parameters")]
		[DisplayName("Host")]
		[Description("Enter Host")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		[RequiredArgument]
		[DefaultValue("")]
		[ShowDropDown(true)]
		public InArgument<string> host { get; set; }

		[Category("Parameters")]
		[DisplayName("Username")]
		[Description("Enter Username for authentication; if left empty, windows session credentials are used")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		[RequiredArgument]
		[DefaultValue("")]
		[ShowDropDown(true)]
		public InArgument<string> username { get; set; }

		/// <summary>
		/// Holds encrypted text fixed at design time as a plain string, not evaluated per run; it
		/// is decrypted in Execute only when PasswordBinding yields null.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Password")]
		[Description("Enter the password for the username provided")]
		[Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		[RequiredArgument]
		[ShowDropDown(true)]
		public String Password { get; set; }

		/// <summary>
		/// Expected to carry already-encrypted text, since Execute runs it through the same
		/// TripleDES decryption as Password.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Password Binding")]
		[Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		[ShowDropDown(true)]
		public InArgument<string> PasswordBinding { get; set; }


		#endregion

		#region Category : Read-Only Output
		/// <summary>
		/// Typed as Object but receives the FTPService instance; consuming activities cast it back
		/// with "as Classes.FTPService".
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Connection")]
		[Description("Outputs a FTP connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under FTP category.")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<Object> session { get; set; }

		#endregion

		#endregion //Properties

		#region Constructors

		#endregion // Constructors

		#region Methods

		/// <summary>
		/// Execute the activity
		/// </summary>
		/// <param name="context">NativeActivityContext - Provides access to activity execution environment</param>
		/// <remarks>
		/// Updates the output argument
		/// </remarks>
		protected override void Execute(NativeActivityContext context)
		{
			// Compares against the enum name as text, so any other value skips the activity
			// silently and leaves session unset.
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					string decPassword = "";


					// Only null falls back to Password; an empty string from the binding still
					// takes the else branch and is decrypted.
					if (this.PasswordBinding.Get(context) == null)
					{
						decPassword = Cryptography.Decrypt.TripleDES(this.Password, Classes.Globals.GetString(Classes.Globals.lsb));
					}
					else
					{
						decPassword = Cryptography.Decrypt.TripleDES(this.PasswordBinding.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));
					}
					
					Classes.FTPService ftpConection = new Classes.FTPService();
					// Connecting happens before session is set, so a failed connection leaves the
					// output unassigned and control goes to the catch block.
					ftpConection.FTPConnection(host.Get(context), username.Get(context), decPassword);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("", "Connection processed", context);
                    }
					// Reached only after a successful connection.
					session.Set(context,ftpConection);
				}
				catch (Exception ex)
				{
					string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0 )
					{
						// InnerException.ToString() includes the inner type and stack trace, not
						// just its message.
						ExceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					this.TrackData("", "Error : " + ExceptionMessage, context);
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						// Throws a plain Exception carrying only the composed text, so callers
						// cannot catch by the original exception type.
						throw new Exception(ExceptionMessage);
					}
				}				    
			}
			
		}

		#endregion // Methods
	}
}
