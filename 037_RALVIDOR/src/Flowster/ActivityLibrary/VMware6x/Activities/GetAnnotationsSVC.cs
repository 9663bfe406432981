/*
 * Reads the annotations of one VMware managed object and returns them as name/value rows, along
 * with the row count and the value of one chosen annotation. The connection comes in from another
 * activity's output. Execute builds a managed object reference from the type and ID inputs and
 * passes it to VMwareSVC.getAnnotations. It then scans the returned rows for the selected name.
 * When TrackOutputs is Yes, the outputs are written to workflow tracking, and a timing record is
 * tracked on every successful run. Any exception is caught and tracked, and it is rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
	/// <summary>
	/// Sealed workflow activity whose designer, toolbox and tree placement come from the attributes
	/// below; all of its work happens in Execute.
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[DisplayName("Get Annotations")]
	[CustomDescription("Retrieves a list of all the Annotations of the specified object (Virtual machine, ..)")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
	[Designer(typeof(GetAnnotationsSVCDesigner))]
	[ShowInToolbox(true)]
	public sealed class GetAnnotationsSVC : RALVIDORActivityBase
	{
		#region Activity properties (if any ..)
		// connection object to the VMware server
		[Category("Parameters")]
        	[DisplayName("Connection")]
        	[Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        	[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[RequiredArgument]
        	public InArgument<object> connection { get; set; }

		// annotation name
		[Category("Parameters")]
        	[DisplayName("Selected Annotation")]
        	[Description("Enter an annotation  ")]
		[Browsable(true)]
		[DefaultValue("")]
        	[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> selectedAnnotation { get; set; }

		// object-id
		[Category("Parameters")]
		[DefaultValue("")]
        	[DisplayName("Object ID")]
        	[Description("Specify the ID of the Object for which you want to retrieve the annotations (MoRef)")]
        	[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[RequiredArgument]
        	public InArgument<string> ObjectID { get; set; }
		
		// VMware type
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Object type")]
        	[Description("Specify the type of the Object (Folder, VirtualMachine, ..)")]
        	[Editor(typeof(VMwareTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> VMwareType { get; set; }

		// Activity Output
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs a collection of Annotations (Name and value).To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<Collection<Collection<string>>> Output { get; set; }

		/// <summary>
		/// Always equals the number of rows in Output, counted after Output has been set.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Rows Count")]
		[Description("Outputs Rows Count")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<int> OutputRows { get; set; }
		
		/// <summary>
		/// Set to empty at the start of each run, so it stays empty when no row's name matches
		/// selectedAnnotation.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Annotation")]
		[Description("Outputs the selected annotation value")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<string> outputSingleAnnotation { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Defaults the type to the VirtualMachine enum name, so Execute takes the VM-ID branch
		/// unless the designer changes the type.
		/// </summary>
		public GetAnnotationsSVC()
		{
			this.VMwareType = VMwareTypeEditor.VMwareType.VirtualMachine.ToString();
			
		}
		#endregion

		#region Interface implementation ..
		/// <summary>
		/// Execution part for the server side operations
		/// </summary>
		/// <param name="context"></param>
		protected override void Execute(NativeActivityContext context)
		{
			// Enabled is compared as a string with the Yes enum name; any other value returns at
			// once and leaves every output unset.
			if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
				return;
			try
			{
				// Start time for the benchmark record tracked at the end of the successful path.
				DateTime start = DateTime.Now;

				// The raw connection input is converted here, and the same input is handed back to
				// CloseConnection together with the converted object.
				Classes.VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

				// just in case..
				outputSingleAnnotation.Set(context, string.Empty);
				// The reference's Type is taken from the input as given, so it must be a type name
				// the server accepts.
				ManagedObjectReference mORef = new ManagedObjectReference();
				mORef.Type = VMwareType.Get(context);

				// Only the VirtualMachine type runs the ID through getVMidFromCustomString; other
				// types use the ID text unchanged.
				if (VMwareType.Get(context) == VMwareTypeEditor.VMwareType.VirtualMachine.ToString())
				{
					mORef.Value = Classes.VMwareSVC.getVMidFromCustomString(this.ObjectID.Get(context));
				}
				else
				{
				mORef.Value = this.ObjectID.Get(context);
				}
				// Checked after both branches, so it also catches a null or empty result from
				// getVMidFromCustomString.
				if (mORef.Value == null || mORef.Value == string.Empty ||
					mORef.Type == null || mORef.Type == string.Empty)
					throw new Exception("The specified Object is invalid.");

				// do the job here
				this.Output.Set(context, Classes.VMwareSVC.getAnnotations(conn, mORef));
				// Reads Output back from the context to count the rows that were just stored.
				OutputRows.Set(context, this.Output.Get(context).Count);

				foreach(Collection<string> coll in this.Output.Get(context))
				{
					// The first element of each row is the annotation name and is compared by
					// exact string equality; the first match wins.
					if (coll[0] == this.selectedAnnotation.Get(context))
					{
						// The second element of the row is the annotation's value.
						outputSingleAnnotation.Set(context, coll[1]);
						break;
					}
				}

				// All three tracking blocks test the same flag, so they are emitted together or
				// not at all, in this order.
				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					TrackData("Selected Annotation", outputSingleAnnotation.Get(context), context);
				}
				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
				}

				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					// Each row is preceded by a separator line, and each element is tracked with
					// an index title; for example, Output[0][1] is the value of the first row.
					for (int i = 0; i < this.Output.Get(context).Count; i++)
					{
						TrackData("", "***************************************", context);
						for (int j = 0; j < this.Output.Get(context)[i].Count; j++)
						{
							TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", this.Output.Get(context)[i][j], context);
						}
					}
				}

				// Elapsed wall-clock seconds since start, tracked whether or not TrackOutputs is
				// Yes.
				DateTime end = DateTime.Now;
				double diffSeconds = (end - start).TotalSeconds;
				TrackData("", "benchmark: " + diffSeconds + " seconds", context);

				// Reached only when nothing above has thrown; the catch block does not call
				// CloseConnection.
				Classes.Utils.CloseConnection(this.connection.Get(context), conn);
			}
			catch (Exception exc)
			{
				// Combines the exception's message with the full text of its inner exception when
				// there is one.
				string errMesage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
				if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
					errMesage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
				TrackData("", errMesage, context);
				// When StopOnError is not Yes, the error is only tracked and the activity
				// completes normally, with whatever outputs were already set.
				if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
				{
					throw new Exception(errMesage);
				}
			}
		}

		#endregion

		#region Inner workings of the activity (if any ..)
		#endregion
	}
}
