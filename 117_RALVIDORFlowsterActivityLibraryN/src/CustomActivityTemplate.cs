/*
 * Defines a workflow activity whose class attributes place it under a fixed activity tree path,
 * hide it from the toolbox and point its designer at an embedded HTML resource. Two required
 * untyped arguments, one in and one out, share the same HTML editor and differ only in display
 * text and EditorDirection. Execute reads the inherited Enabled value.
 */
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.NewActivityLibraryTemplate.Activities
{
	///<summary>
	/// Custom Activity Template
	///</summary>
	[DisplayName("Custom Activity Template")]
	[CustomDescription("Custom Activity Template Description")]
	[ActivityTreePath("Flowster Solutions/NewActivityLibraryTemplate")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[ShowInToolbox(false)]
	[NewImplementation(true)]
	[CustomDesigner("RALVIDOR.Flowster.ActivityLibrary.NewActivityLibraryTemplate.CustomHTML.Designers.CustomDesigner.html")]
	public sealed class CustomActivityTemplate : RALVIDORActivityBase
	{
		///<summary>
		/// Constructor
		///</summary>
		public CustomActivityTemplate()
		{
		}

		/// <summary>
		/// RequiredArgument makes workflow validation report an error when this argument is left
		/// unbound; EditorDirection "Out" tells the editor to treat it as an output.
		/// </summary>
		[DefaultValue(null)]
		[RequiredArgument]
		[Category("Parameters Category")]
		[DisplayName("Out Variable")]
		[Description("Out Variable Description")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[CustomEditor("RALVIDOR.Flowster.ActivityLibrary.NewActivityLibraryTemplate.CustomHTML.Editors.CustomEditor.html")]     
		[EditorDirection("Out")]
		public OutArgument OutVariable
		{
			get;set;
		}
		
		[DefaultValue(null)]
		[RequiredArgument]
		[Category("Parameters Category")]
		[DisplayName("In Variable")]
		[Description("In Variable Description")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[CustomEditor("RALVIDOR.Flowster.ActivityLibrary.NewActivityLibraryTemplate.CustomHTML.Editors.CustomEditor.html")]     
		[EditorDirection("In")]
		public InArgument InVariable
		{
			get;set;
		}
		
		protected override void Execute(NativeActivityContext context)
		{
			// True only when Enabled is exactly "No", the text YesNo.No.ToString() yields; the
			// string comparison is ordinal, so "no" or null gives false.
			bool changeEnabled = Enabled == YesNo.No.ToString();
		}
	}
}
