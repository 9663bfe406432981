/*
 * Lists virtual machines on a Hyper-V host by querying WMI for Msvm_ComputerSystem. Execute
 * resolves the scope from the connection argument and enumerates every returned instance. It adds
 * each ElementName to OutputCollection, and adds instances with EnabledState 2 as Name/ElementName
 * pairs to RunningCynoTec. When TrackOutputs is Yes, both lists are also written to the tracking
 * log. On error, two tracking entries are written, and the exception is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[DisplayName("Get CynoTec on Hyper-V")]
	[CustomDescriptionAttribute("Gets and returns all registered Virtual Machines on a Hyper-V Host")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
	[Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.HyperVGetCynoTecDesigner))]
	[ShowInToolbox(true)]
	public sealed class HyperVGetCynoTecV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		public HyperVGetCynoTecV2() : base()
		{

		}

		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"),
		 Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here"),
		 ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<Object> connection { get; set; }

		[Category("Read-Only Output"), DisplayName("Output"),
		 Description("Outputs a collection of all CynoTec from a HyperV host." +
		 "To use the elements of the collection, use Get Element From Collection activity"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<Collection<String>> OutputCollection { get; set; }

		/// <summary>
		/// Keys come from the WMI Name property and values from ElementName.
		/// </summary>
		[Category("Read-Only Output"), DisplayName("Output Running CynoTec"),
		 Description("Outputs a list of KeyValuePair with key -> ID of VM and Value -> Name of VM"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<List<KeyValuePair<string, string>>> RunningCynoTec { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					ManagementScope scope = Classes.Helper.PersistanceConnectionCheck(connection.Get(context));

					// The query has no WHERE clause, so every instance of the class in the scope
					// is returned, with no filter on state.
					SelectQuery computerNames =
		new SelectQuery("Msvm_ComputerSystem");

					ManagementObjectSearcher searcher =
		new ManagementObjectSearcher(scope, computerNames);

					ManagementObjectCollection cynotec = searcher.Get();

					Collection<String> results = new Collection<string>();
					// This local list shadows the RunningCynoTec property, which is why the output
					// argument is reached through this.RunningCynoTec.
					List<KeyValuePair<string, string>> RunningCynoTec = new List<KeyValuePair<string, string>>();
					// Output order follows the query enumeration. Duplicate display names are
					// kept, so only the Name key in RunningCynoTec tells two machines apart.
					foreach (ManagementObject oVM in cynotec)
					{
						// A null ElementName throws here and aborts the whole listing through the
						// catch block, and neither output is set.
						String sElementName = oVM["ElementName"].ToString();

						// The unboxing cast needs EnabledState to be a UInt16, and only state 2
						// puts an entry in the running list.
						if ((UInt16)oVM["EnabledState"] == 2)
						{
							KeyValuePair<string, string> kv = new KeyValuePair<string, string>(oVM["Name"].ToString(), oVM["ElementName"].ToString());
							RunningCynoTec.Add(kv);
						}
						results.Add(sElementName.ToString());
					}
					// Both outputs are set only after enumeration has finished.
					this.RunningCynoTec.Set(context, RunningCynoTec);
					OutputCollection.Set(context, results);
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						// Both tracked lists are numbered from zero, so the label Output[0]
						// appears once for all CynoTec and again for the running CynoTec.
						for (Int32 i = 0; i < results.Count; i++)
						{
							TrackData("Output[" + i.ToString() + "]", results[i].ToString(), context);
						}

						TrackData("", "_________________________________________________", context);
						TrackData("Running CynoTec", "", context);
						for (Int32 i = 0; i < RunningCynoTec.Count; i++)
						{
							TrackData("Output[" + i.ToString() + "]", RunningCynoTec[i].Key.ToString() + ":" + RunningCynoTec[i].Value, context);
						}
					}

					// The connection is closed only when no exception occurred.
					Classes.Helper.CloseConnection(connection.Get(context), scope);
				}
				catch (Exception exp)
				{
					// The catch first tracks a fixed message, then tracks the detailed message
					// with an "Error : " prefix.
					TrackData("", "Error getting CynoTec", context);
					string errorMsg = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
					if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
					{
						errorMsg += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
					}

					TrackData("", "Error : " + errorMsg, context);

					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errorMsg);
					}
				}
			}
		}
	}
}
