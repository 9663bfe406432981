/*
 * Runs a program on a single SCCM client by calling ExecuteProgram on the client's
 * CCM_ProgramsManager WMI class over a remote connection. Execute first decrypts the password,
 * taking it from PasswordBinding when that is set and from Password otherwise, then connects to
 * the client's root\ccm\clientsdk namespace as the given user. The package to run comes either
 * from a program name, resolved through GetPackageId against CCM_program on the same scope, or
 * directly from Package Id. Success sets Output to 0, COM failures become an error-code message,
 * and every error is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System.Management.Instrumentation;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
	[DisplayName("Execute Task Sequence")]
	[CustomDescription("Executes task sequence which manages the download of a legacy software distribution program")]
	[ActivityTreePath("Flowster Solutions/Deployment/SCCM/Client")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[Designer(typeof(InfoDesigner))]
	[ShowInToolboxAttribute(true)]
	public sealed class ExecuteTaskSequence : RALVIDORActivityBase
	{
		public ExecuteTaskSequence()
			: base()
		{
			ProgramId = "*";
		}

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[DisplayName("Package Id")]
        [Description("Enter the package id (In order to get the list of packages use the activity 'Get Task Sequence Packages')")]
		public InArgument<string> PackageId { get; set; }

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[RequiredArgument]
		
		[DisplayName("Target Client")]
		[Description("Enter the target client e.g.'MyClient'")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		
		public InArgument<string> TargetClient { get; set; }

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[DisplayName("Program Id")]
		[Description("Enter the program id, the default value for this parameter is '*'.")]
		public InArgument<string> ProgramId { get; set; }

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[DisplayName("Program Name")]
		[Description("Enter the program name, e.g.'MyProgram'. This parameter takes precedence over 'Package Id' parameter")]
		public InArgument<string> ProgramName { get; set; }


		[Category("Parameters")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[DisplayName("Username")]
		[Description("Enter the CCM username e.g. Domain\\Demouser")]
		[RequiredArgument]
		[DefaultValue("")]
		[Browsable(true)]
		public InArgument<string> Username { get; set; }

		
		/// <summary>
		/// Holds the encrypted password as a plain string property rather than as a workflow
		/// argument. Execute decrypts it only when PasswordBinding evaluates to null.
		/// </summary>
		[Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[Category("Parameters")]
		[DisplayName("Password")]
		[Browsable(true)]
		[Description("Enter the password for the CCM username")]
		public string Password { get; set; }


		[Category("Parameters")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[DisplayName("Password Binding")]
		[Browsable(true)]
		[Description("Bind to a variable containing the encrypted password for the CCM. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		public InArgument<string> PasswordBinding { get; set; }



		[Category("Read-Only Output")]
		[ShowDropDown(true)]
		[DisplayName("Output Result")]
		[Description("Outputs 0 to indicate success or non-zero to indicate failure")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		
		public OutArgument<int> Output { get; set; }

		/// <summary>
		/// Doubles backslashes, then backslash-escapes single quotes, so a name like Bob's App
		/// stays inside the quoted WQL literal; null is returned unchanged.
		/// </summary>
		private static string EscapeWqlString(string value)
		{
			if (value == null)
			{
				return null;
			}
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Resolves a program name to its PackageID by querying CCM_program on the already
		/// connected client scope. Exactly one match is required: two or more matches throw and ask
		/// for the package id instead, and no match throws a not-found error.
		/// </summary>
		private string GetPackageId(ManagementScope scope, string name)
		{
			ObjectQuery query = new ObjectQuery("select * from CCM_program where name='"+EscapeWqlString(name)+"'");
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
			ManagementObjectCollection queryCollection = searcher.Get();
			if (queryCollection.Count == 1)
			{
				foreach (ManagementObject m in queryCollection)
				{
					return (string)m["PackageID"];
				}
			}
			else
			{
				if (queryCollection.Count > 1)
				{
					throw new Exception("More than one program with the same name found, use the package id");
				}
				else
				{
					throw new Exception("No program with the specified name was found on the target client");
				}
			}
			return "";
		}
			
		protected override void Execute(NativeActivityContext context)
		{
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					string plaintext = "";
					// Any non-null bound value takes precedence over the typed Password. Both
					// paths decrypt with the same TripleDES key obtained from Globals.
					if(PasswordBinding.Get(context) == null)
					{
						plaintext = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
					}
					else
					{
						plaintext = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
					}

					ConnectionOptions conn = new ConnectionOptions();
					conn.Username = Username.Get(context);
					conn.Password = plaintext;
					// With TargetClient MyClient the scope path becomes
					// \\MyClient\root\ccm\clientsdk, so the call goes to the client's own WMI
					// namespace.
					string sccmScopeString = @"\\{0}\{1}";
					sccmScopeString = string.Format(sccmScopeString, TargetClient.Get(context), "root\\ccm\\clientsdk");
					try
					{
                        // This check runs before connecting, so a run with neither package id nor
                        // program name fails without any network call, and its message reaches the
                        // outer catch.
                        if(PackageId.Get(context) == null && ProgramName.Get(context) == null)
                        {
                            throw new Exception("Please choose package id or program name");
                        }
						ManagementScope mScope = new ManagementScope(sccmScopeString, conn);
						// Connect authenticates with the given user and the decrypted password, so
						// bad credentials or an unreachable client surface here as exceptions.
						mScope.Connect();
						ManagementPath path = new ManagementPath("CCM_ProgramsManager");
						ManagementClass classInstance = new ManagementClass(mScope, path, null);
						// GetMethodParameters returns the input parameter object for
						// ExecuteProgram, which is filled in below and passed to InvokeMethod.
						ManagementBaseObject getMethodParams = classInstance.GetMethodParameters("ExecuteProgram");
                        // A program name wins over a package id when both are set, and the name
                        // lookup reuses the connected scope.
                        if(ProgramName.Get(context) != null)
                        {
                           string progId =  GetPackageId(mScope, ProgramName.Get(context));
                            getMethodParams["PackageID"] = progId;
                        }
                        else if (PackageId.Get(context) != null)
                        {
                            getMethodParams["PackageID"] = PackageId.Get(context);
                        }
						getMethodParams["ProgramId"] = "*";
						classInstance.InvokeMethod("ExecuteProgram", getMethodParams, null);

						// Output is set to 0 only after InvokeMethod returns without throwing, and
						// any failure leaves it unset.
						Output.Set(context, 0);

						if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							this.TrackData("Output","Task sequence succesfully executed", context);
						}
					}
					catch(System.Runtime.InteropServices.COMException ex)
					{
						// COM errors from WMI are reduced to their HRESULT in this message. The
						// new exception is then caught by the outer handler below.
						throw new Exception("Cannot execute task sequence, error code:"+ex.ErrorCode);
					}
				}
				catch (Exception e)
				{
					// Unlike the other SCCM activities, this message uses e.ToString(), so it
					// includes the exception type and stack trace as well as the message.
					string errorMessage = "An error has occurred. The error is \"" + e.ToString() + "\"";
					if (e.InnerException != null && e.InnerException.ToString().Length > 0)
					{
						errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
					}
					this.TrackData("", errorMessage, context);

					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errorMessage);
					}
				}
			}



		}
	}
}
