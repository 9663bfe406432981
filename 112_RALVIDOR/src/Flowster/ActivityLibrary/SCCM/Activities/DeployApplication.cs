/*
 * Creates an SCCM application deployment as a workflow activity. Execute takes the connection
 * passed in from a connect activity, DeploySoftwareApplication wraps Create, and Create builds an
 * SMS_ApplicationAssignment instance from the activity's arguments and saves it through the WQL
 * provider. The application's CI_ID and CI_UniqueID are looked up by display name before the
 * assignment is filled in. Create writes the new AssignmentId into Output itself, which is why
 * Execute can read Output afterwards for tracking. Failures are reported through TrackData and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.Win32;
using System.Security;
using System.Management;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Microsoft.ConfigurationManagement.ManagementProvider;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
	[ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[DisplayName("Deploy Application")]
	[CustomDescription("Deploys the specified application")]
	[Designer(typeof(InfoDesigner))]
	[ShowInToolboxAttribute(true)]
	public sealed class DeployApplication : RALVIDORActivityBase
	{
		/// <summary>
		/// Seeds Action and DeployPurpose with Install and Available, so a newly dropped activity
		/// deploys as an available install unless the designer changes them.
		/// </summary>
		public DeployApplication()
			: base()
		{
			Action = "Install";
			DeployPurpose = "Available";
		}

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Application Name")]
		[Description("Enter the application name (for the successful deployment of the application, the content must be already distributed on the specified collection). E.g. 'MyApp'")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> ApplicationName { get; set; }

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Target Collection Id")]
		[Description("Enter the target collection Id (In order to get a list of collection Ids, use 'List Collections' activity). E.g. 'FMP00001'")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> CollectionId { get; set; }
		
		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[DisplayName("Collection Name")]
		[Description("Enter the collection name (In order to get a list of collection names, use 'List Collections' activity). E.g. 'TestCollection'")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> CollectionName { get; set; }

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Deploy Action")]
		[Description("Choose the deployment action Install/Uninstall")]
		[Editor(typeof(ActionTypeEditor), typeof(ExtendedPropertyValueEditor))]
		public InArgument<string> Action { get; set; }

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Deploy Purpose")]
		[Description("Choose the deployment purpose Available/Required")]
		[Editor(typeof(DeployPurposeEditor), typeof(ExtendedPropertyValueEditor))]
		public InArgument<string> DeployPurpose { get; set; }

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Connection")]
		[Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> connection { get; set; }

		/// <summary>
		/// Prepares a value for a single-quoted WQL literal. Backslashes are doubled first and
		/// quotes escaped second, so the backslashes added for quotes are not doubled again. For
		/// example O'Brien becomes O\'Brien and a\b becomes a\\b, while null passes through as
		/// null.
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
		/// Returns CI_ID as Key and CI_UniqueID as Value for the first SMS_Application whose
		/// LocalizedDisplayName matches exactly. When nothing matches, the default pair (0, null)
		/// comes back, and Create writes those values into the assignment as they are.
		/// </summary>
		private KeyValuePair<int, string> GetApplicationInfoByName(WqlConnectionManager connection, string name)
		{
			foreach (IResultObject ao in connection.QueryProcessor.ExecuteQuery("Select * from SMS_Application where LocalizedDisplayName='" + EscapeWqlString(name) + "'"))
			{
				Int32 localapp = ao["CI_ID"].IntegerValue;
				string localuid = ao["CI_UniqueID"].StringValue;
				return new KeyValuePair<int, string>(localapp, localuid);
			}
			return default(KeyValuePair<int, string>);
		}
		
		public int Create(WqlConnectionManager connection, NativeActivityContext context)
		{
			DateTime NOW = DateTime.Now;

			bool ignoreMaintenanceWindows = false;

			// Both choices are compared in lower case, so Install and INSTALL match. A null Action
			// or DeployPurpose throws here, and the error ends up in Execute's catch.
			string action = Action.Get(context).ToLower();
			string deployPurpose = DeployPurpose.Get(context).ToLower();
			int intAction = 0;
			int desiredState = 0;
			int purpose = 0;
			

			// Only install maps to action 1 with desired config type 1. Every other value, such as
			// Uninstall, gives action 0 with desired config type 2.
			if (action == "install")
			{
				intAction = 1;
				desiredState = 1;
			}
			else
			{
				intAction = 0;
				desiredState = 2;
			}
			
			// Only available sets purpose 2. Any other text, such as Required, leaves it at 0,
			// which selects the deadline branch further down.
			if(deployPurpose == "available")
			{
				purpose=2;
			}
			
			//creating an instance SMS_ApplicationAssignment
			IResultObject ao = connection.CreateInstance("SMS_ApplicationAssignment");
			KeyValuePair<int, string> application = GetApplicationInfoByName(connection, ApplicationName.Get(context));
			
			ao["ApplicationName"].StringValue = ApplicationName.Get(context); 
			ao["AssignedCI_UniqueID"].StringValue = application.Value; 
			
			int[] AssignedCIs=new int[]{application.Key}; 
			ao["AssignedCIs"].IntegerArrayValue=AssignedCIs;
			// The assignment name joins the raw application name, the collection name and the
			// lower-cased action. For example MyApp, TestCollection and Install give
			// MyApp_TestCollection_install, and a null collection name leaves an empty segment, as
			// in MyApp__install.
			ao["AssignmentName"].StringValue = ApplicationName.Get(context) + "_" + CollectionName.Get(context) + "_" + action;
			ao["CollectionName"].StringValue = CollectionName.Get(context);
			ao["DisableMomAlerts"].BooleanValue = true;
			ao["NotifyUser"].BooleanValue = false;
			ao["DesiredConfigType"].LongValue = desiredState; 
			ao["OverrideServiceWindows"].BooleanValue = ignoreMaintenanceWindows;
			ao["RebootOutsideOfServiceWindows"].BooleanValue = false;
			ao["StartTime"].DateTimeValue = NOW; 
			ao["SuppressReboot"].LongValue = 0; 
			
			// Available deployments only set OfferTypeID. Required ones instead get an enforcement
			// deadline equal to the same NOW used for StartTime and carry the action value in
			// OfferFlags.
			if(purpose!=0)
			{
				ao["OfferTypeID"].IntegerValue=purpose;
			}
			else
			{
				ao["EnforcementDeadline"].DateTimeValue=NOW; 
				ao["OfferFlags"].LongValue = intAction;
			}

			ao["TargetCollectionID"].StringValue = CollectionId.Get(context);
			ao["UseGMTTimes"].BooleanValue = false;
			ao["UserUIExperience"].BooleanValue = false;
			ao["WoLEnabled"].BooleanValue = false;
			ao["LocaleID"].LongValue = 1033;
			// Put saves the new assignment, and Get reloads it so the AssignmentId held by the
			// saved object can be read next.
			ao.Put();
			ao.Get();

			int advertID = ao["AssignmentId"].IntegerValue;
			// Output is set here rather than by the caller, and Execute relies on this for its Job
			// Id tracking entry.
			Output.Set(context, advertID); 
			return advertID;
		}
		
		private int DeploySoftwareApplication(WqlConnectionManager connection, NativeActivityContext context)
		{
			int result=-1;

			try
			{
				Create(connection, context);
			}
			catch (SmsException e)
			{
				// SCCM provider errors are rethrown as plain exceptions carrying the provider's
				// Details text, which Execute then places in its error message.
				throw new Exception(e.Details);
			}
			
			return result;
		}

		[Category("Read-Only Output")]
		[ShowDropDown(true)]
		[DisplayName("Output Result")]
		[Description("Outputs the Job Id")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		
		public OutArgument<int> Output { get; set; }


		protected override void Execute(NativeActivityContext context)
		{

			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// The connection argument must hold a WqlConnectionManager. Any other object
					// fails this cast and is reported like any other error.
					WqlConnectionManager ccmConnection = (WqlConnectionManager)connection.Get(context);
					DeploySoftwareApplication(ccmConnection, context);

					if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						this.TrackData("Job Id", Output.Get(context).ToString() ?? "", context);
					}

				}
				catch (Exception e)
				{
					// Errors are always tracked, but they stop the workflow only when StopOnError
					// is Yes; otherwise execution carries on past this activity.
					string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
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
