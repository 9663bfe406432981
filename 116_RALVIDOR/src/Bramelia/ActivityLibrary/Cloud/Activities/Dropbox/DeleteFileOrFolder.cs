/*
 * Defines a workflow activity that deletes one file or folder from a Dropbox account and reports
 * whether that worked. Execute turns the session argument into a DropboxClient through Helper,
 * issues the delete, writes the result to Output and, when tracking is on, records a message with
 * the path. The client is then passed to Helper.CloseConnection along with the same session value.
 * A failed delete only yields false; errors elsewhere are tracked, and they are rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Statements;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Dropbox;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.DropBox.Classes;
using Dropbox.Api;
using Dropbox.Api.Files;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Dropbox
{	
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
	[DisplayName("Delete File or Folder")]
	[CustomDescriptionAttribute("Deletes the specified file or folder from the specified Dropbox account")]
	[ActivityTreePathAttribute("Flowster Solutions/Cloud/Services/Dropbox")]
	[ShowInToolboxAttribute(true)]
	[Designer(typeof(DeleteFileOrFolderDesigner))]
	public sealed class DeleteFileOrFolder : RALVIDORActivityBase
	{
		public DeleteFileOrFolder()
			: base()
		{
		}
		
		#region Parameters
		
		#region Required
		
		/// <summary>
		/// Typed as object and passed unchanged to both Helper.CheckPersistanceConnection and
		/// Helper.CloseConnection.
		/// </summary>
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Dropbox Connection. The Output from Connect To Dropbox activity should be used as Input for this parameter.")]
		[DefaultValue("")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		[ShowDropDownAttribute(true)]
		public InArgument<object> session { get; set; }
		
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("File or folder path")]
		[Description("Enter the full path of the file or folder which you want to be deleted. E.g. /Folder/SubFolder/File.extension")]
		[DefaultValue("")]
		[Browsable(true)]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> FileOrFolderName { get; set; }
		
		#endregion
		
		#region Read-Only
		
		[Category("Read-Only Output")]
		[DisplayName("Output status")]
		[Description("Outputs the result status. If the item was deleted successfully then TRUE, otherwise FALSE.")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDownAttribute(true)]
		public OutArgument<Boolean> Output { get; set; }
		
		#endregion
		
		#endregion
		
		protected override void Execute(NativeActivityContext context)
		{
			// Enabled is compared with the string form of YesNo.Yes. Any other value skips the
			// whole activity and leaves Output unset.
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					Boolean isDeleted = false;
					//initialize the client by checking the connection
					DropboxClient dbx=Helper.CheckPersistanceConnection(session.Get(context));
					// Any exception from the delete is swallowed here, including one wrapped when
					// blocking on Result. isDeleted then stays false, and execution goes on to
					// tracking and closing.
					try
					{
						//delete the specified file or folder
						DeleteResult deleteResult= dbx.Files.DeleteAsync(this.FileOrFolderName.Get(context).ToString()).Result;
						isDeleted = deleteResult.IsDeleted;
					}
					catch { }
					//set the output value to true or false
					this.Output.Set(context, isDeleted);
					//generate the track values
					if(this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						if (isDeleted)
						{
							base.TrackData("Item has been successfully deleted", this.FileOrFolderName.Get(context).ToString(), context);
						}
						else
						{
							// This message is tracked for every false result, whatever made the
							// delete fail.
							base.TrackData("The specified path could not be found on your Dropbox account ", this.FileOrFolderName.Get(context).ToString(), context);
						}
					}
					//close the connection
					Helper.CloseConnection(this.session.Get(context), dbx);
				}
				catch (Exception ex)
				{
                    // Reached for errors outside the delete call, such as the connection check,
                    // tracking or closing. When an inner exception exists, its full ToString text
                    // is appended, stack trace included.
                    String exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", exceptionMessage, context);
                    // The workflow faults only when StopOnError is Yes. Otherwise the error is
                    // just recorded and the activity completes.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
				}
			}
		}
	}
}
