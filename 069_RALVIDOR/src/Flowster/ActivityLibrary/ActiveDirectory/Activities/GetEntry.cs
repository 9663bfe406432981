/*
 * Looks up a single Active Directory entry by the value of one attribute and returns it as a
 * workflow output. Execute resolves the connection and calls getADEntryByName with the chosen
 * attribute and the value. It then sets Output to the first match and OutputEntryPath to that
 * match's path. When nothing matches, Output is set to null and OutputEntryPath stays empty, and
 * the miss is tracked rather than treated as an error. All of the work runs synchronously inside
 * Execute.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
	[CustomDescription("Gets specified entry from Active Directory")]
	[ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("Get Entry")]
	[Designer(typeof (Designers.GetEntryDesigner))]
	public sealed class GetEntry: RALVIDORActivityBase
	{
		/// <summary>
		/// Defaults Get Entry By to cn, so the value is matched against the common name unless
		/// another attribute is chosen.
		/// </summary>
		public GetEntry()
		{
			AdAttrib = ADEntryAttributeEditor.ADEntryAttribute.cn.ToString();
		}

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> input { get; set; }

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Value")]
		[Description("Enter value for selected attribute")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> entryName { get; set; }

		/// <summary>
		/// Input parameter
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Get Entry By")]
		[Description("Select Active Directory attribute")]
		[Browsable(true)]
		[Editor(typeof(ADEntryAttributeEditor), typeof(ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> AdAttrib { get; set; }


		/// <summary>
		/// Output parameter
		/// </summary>
		[DefaultValue(false)]
		[Category("Read-only Output")]
		[DisplayName("Output entry path")]
		[Description("Outputs the resulted entry path")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> OutputEntryPath { get; set; }

		/// <summary>
		/// Output parameter
		/// </summary>
		[DefaultValue(false)]
		[Category("Read-only Output")]
		[DisplayName("Output")]
		[Description("Outputs entry object from Active Directory")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<object> Output { get; set; }
		/// <summary>
		/// Builds the filter (&amp;(attr=value)) with only the value escaped, so the match is
		/// exact: attribute cn and value a*b give (&amp;(cn=a\2ab)). When several entries match,
		/// the first in result order is returned; when none match, it returns null.
		/// </summary>
		public DirectoryEntry getADEntryByName(DirectoryEntry de, string value, string filter)
		{
			var searcher = new DirectorySearcher();
			searcher.SearchRoot = de;
			searcher.Filter = "(&(" + filter + "=" + EscapeLdapValue(value) + "))";

			var resultCol = searcher.FindAll();

			if (resultCol.Count != 0)
				return resultCol[0].GetDirectoryEntry();
			return null;
		}

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					object result = new object();
					// Cleared before the lookup so that a miss, or an error after this point,
					// leaves the path empty.
					OutputEntryPath.Set(context, string.Empty);
					ADConnection con = Helper.CheckPersistanceConnection(input.Get(context));
					// result now holds either the found DirectoryEntry or null; the initial new
					// object() is always replaced here.
					result = getADEntryByName(con.getADConnection(), entryName.Get(context), AdAttrib.Get(context));

					if(result == null)
					{
						TrackData("", "Entry not found", context);
					}
					else
					{
						OutputEntryPath.Set(context, ((DirectoryEntry)result).Path);
						if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							TrackData("Output entry path", OutputEntryPath.Get(context), context);
						}
					}


					// Output receives null on a miss. The connection is closed after both outputs
					// are set.
					Output.Set(context, result);
					Helper.CloseConnection(input.Get(context), con);
				}
				catch (Exception ex)
				{
					// The error is tracked and is rethrown as a plain Exception with the combined
					// message only when StopOnError is Yes.
					string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}

					TrackData("", "Error : " + err, context);

					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(err);
					}
				}
			}
		}

		/// <summary>
		/// Escapes backslash, *, (, ) and NUL as \5c, \2a, \28, \29 and \00 so the value cannot
		/// change the structure of the filter. A null value returns null.
		/// </summary>
		static string EscapeLdapValue(string value)
		{
			if (value == null)
			{
				return null;
			}

			var sb = new StringBuilder();
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': sb.Append(@"\5c"); break;
					case '*': sb.Append(@"\2a"); break;
					case '(': sb.Append(@"\28"); break;
					case ')': sb.Append(@"\29"); break;
					case '\0': sb.Append(@"\00"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
	}
}
