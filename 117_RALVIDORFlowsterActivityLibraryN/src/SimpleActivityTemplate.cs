/*
 * Defines the plain variant of the activity template, with the same tree path, icon and
 * hidden-toolbox attributes but no custom designer. Both required arguments are edited through the
 * editor named "Textbox" by EditorName. Execute only compares the inherited Enabled value with
 * YesNo.No.
 */
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.NewActivityLibraryTemplate.Activities
{	
	///<summary>
	/// Simple Activity Template
	///</summary>
	[DisplayName("Simple Activity Template")]
	[CustomDescription("Simple Activity Template Description")]
	[ActivityTreePath("Flowster Solutions/NewActivityLibraryTemplate")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[ShowInToolbox(false)]
	[NewImplementation(true)]
	public sealed class SimpleActivityTemplate : RALVIDORActivityBase
	{
		///<summary>
		/// Constructor
		///</summary>
		public SimpleActivityTemplate()
		{
		}

		[DefaultValue(null)]
		[RequiredArgument]
		[Category("Parameters Category")]
		[DisplayName("Out Variable")]
		[Description("Out Variable Description")]
		[Browsable(true)]     
		[ShowDropDown(true)]
		[EditorName("Textbox")]
		[EditorDirection("Out")]
		public OutArgument OutVariable
		{
			get;set;
		}
		
		/// <summary>
		/// Apart from display text, EditorDirection "In" is the only attribute setting this apart
		/// from OutVariable.
		/// </summary>
		[DefaultValue(null)]
		[RequiredArgument]
		[Category("Parameters Category")]
		[DisplayName("In Variable")]
		[Description("In Variable Description")]
		[Browsable(true)]     
		[ShowDropDown(true)]		
		[EditorName("Textbox")]
		[EditorDirection("In")]
		public InArgument InVariable
		{
			get;set;
		}
		
		protected override void Execute(NativeActivityContext context)
		{
			// Same check as in the custom template: true only for the exact string "No".
			bool changeEnabled = Enabled == YesNo.No.ToString();
		}
	}
}
