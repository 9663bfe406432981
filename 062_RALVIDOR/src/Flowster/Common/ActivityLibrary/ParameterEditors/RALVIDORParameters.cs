/*
 * Holds declarations only, with no behavior: constants and enums shared by the activity library.
 * They cover the kinds of repository item and global-variable node, the data types a global
 * variable can hold, a tracking output name, and the names of command-line arguments.
 */
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Windows;
using System.Xaml;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

#region Repository Folder Name
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
	public enum FileRepoType
	{
		Folder,
		File,
		FileVersion
	}
}
#endregion
#region Global Variables Name
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
	public enum GVType
	{
		CFolder,
		CVariable,
		VariableAttribute
	}
}
#endregion
namespace RALVIDOR.Flowster.Common.Utils 
{
	public static class Constants
	{
		public const string TrackingOutput = "Output";
	}

	public enum GlobalVariableType
	{
		Text,
		Password,
		Binary,
		Integer,
		Double
	}


}
namespace RALVIDOR.Flowster.Common.Communication
{
	public enum CommandLineArguments
	{
		CheckoutMode,
		WorkflowTimestampID,
		CheckOut,
		CheckoutReadOnly,
		IsNewWorkflow,
		Guid,
		CheckoutID
	}
}
