/*
 * Launches msiexec to install an MSI package with a transform file and extra installer properties
 * taken from a designer-edited name/value list. Execute checks the MSI path and builds a single
 * command line of the form /i "msi" /qb TRANSFORMS="mst" NAME="value". It then starts the process
 * without waiting for it to finish. Errors are tracked and are rethrown only when StopOnError is
 * "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
	[DisplayName("Run Installer")]
	[CustomDescription("Run MSI with specified parameters")]
	[ActivityTreePath("Flowster Solutions/Windows Installer")]
	[ShowInToolbox(true)]
	[Designer(typeof(UpdateMstPropertyDesigner))]
	public sealed class RunInstaller : RALVIDORActivityBase
	{
		/// <summary>
		/// A property name must start with a letter or underscore, followed by letters, digits,
		/// underscores or periods. INSTALLDIR or My.Prop pass, while a name that contains a space,
		/// "=" or a quote is refused.
		/// </summary>
		private static readonly Regex PropertyNamePattern = new Regex(@"^[A-Za-z_][A-Za-z0-9_.]*$");

		public RunInstaller()
			: base()
		{
			// A new activity starts with an empty property list rather than null.
			MSTData = new ObservableCollection<NameValuePair>();
		}

		/// <summary>
		/// MSIPath
		/// </summary>
		/// <value>The MSI path.</value>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("MSI Path"), Description("Enter the MSI path"), RequiredArgument]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> MSIPath
		{
			get;
			set;
		}

		/// <summary>
		/// MSTPath
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("MST Path"), Description("Enter the MST path"), RequiredArgument]
		[Browsable(true), ShowDropDown(true)]
		[Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> MSTPath
		{
			get;
			set;
		}

		/// <summary>
		/// MSTData
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters"), DisplayName("MSTData"), Description("Enter properties and values for MST")]
		[Browsable(true), Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
		public ObservableCollection<NameValuePair> MSTData { get; set; }

		/// <summary>
		/// <param name="context">The execution context under which the activity executes.</param>
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// The pairs looped over below are the ones returned by OverwriteAttribute for
					// MSTData, not MSTData itself.
					var newData = OverwriteAttribute(context, MSTData);
					
					var msiPath = MSIPath.Get(context);
					if (msiPath != null && msiPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
					{
						throw new ArgumentException("The MSI path contains invalid characters.");
					}
					// A null path skips the character check, but Directory.GetParent throws on
					// null, so a missing MSI path still ends in the catch block.
					var msiFolder = Directory.GetParent(msiPath).FullName;
					var mstPath = MSTPath.Get(context);

					// With C:\pkg\a.msi, C:\pkg\a.mst and one pair INSTALLDIR = C:\App, the result
					// is /i "C:\pkg\a.msi" /qb TRANSFORMS="C:\pkg\a.mst" INSTALLDIR="C:\App".
					// Embedded quotes in values are doubled, and Convert.ToString turns a null
					// value into an empty string.
					var arguments = "/i \"" + msiPath + "\" /qb TRANSFORMS=\"" + Convert.ToString((object)mstPath).Replace("\"", "\"\"") + "\"";
					var attributes = "";
					foreach (var item in newData)
					{
						if (item.Name == null || !PropertyNamePattern.IsMatch(item.Name))
						{
							throw new ArgumentException("Invalid installer property name: " + item.Name);
						}
						attributes += " " + item.Name + "=\"" + Convert.ToString((object)item.Value).Replace("\"", "\"\"") + "\"";
					}
					arguments += attributes;
					// Process.Start returns as soon as msiexec is launched, so this activity never
					// reports the installer's exit code or outcome.
					Process.Start("msiexec", arguments);
				}
				catch (Exception ex)
				{
					// The short message is tracked first, followed by the fuller one that includes
					// any inner-exception text.
					TrackData("", "Error: " + ex.Message, context);
					String errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						errMessage = errMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", errMessage, context);
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errMessage);
					}
				}
			}
		}
	}
}
