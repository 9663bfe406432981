using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Linq;
using System.Reflection;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
	[CustomDescription("Call's a Generic interface action.")]
	// Defines the tree path in the activity library explorer in the designer. The library path follows the static design path if none set.
	[ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]	
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("Generic Interface")]
	// Defines the custom designer class
	[Designer(typeof(ReturnSuccessMessageDesigner))]
	public sealed class GenericInterface : RALVIDORActivityBase
	{
		/// <summary>
		/// Sent as the "service" field of every request body.
		/// </summary>
		private const string Service = "InterfaceTransactionStart";
		private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
		private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
		private const string SystemValuemation = "Valuemation";
		private const string SystemOrchestra = "Orchestra";
		private const string ReturnCode = "0";

		public GenericInterface()
		{
			// Set default JSON
			JsonReturnvalue = "{ \n \t\"interfaceActionName\": \"FI_\" \n}";
		}

		// ---------------------------------------------------------------

		[Description("Token of the authenticated user")]
		[Category("Parameters")]
		[Browsable(true)]
		[RequiredArgument]
		// Only needed if DisplayName doesnt match argument name. Displayname is shown in the designer argument section. It is set to arugment name by default.
		[DisplayName("Authentification Token")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> Token { get; set; }

		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("JSON")]
		[Description("Enter the returnvalue as JSON like it was defined for the gernic interface.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
		public string JsonReturnvalue { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("String Output")]
		[Description("Outputs a String. Values can be empty if not returned from the API or an error occured.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<string> Output { get; set; }

		[Category("Read-Only Output")]
		[DisplayName(" JObject Output")]
		[Description("Outputs a JObject. Values can be empty if not returned from the API or an error occured.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<JObject> JObjectOutput { get; set; }

		// ---------------------------------------------------------------


		// The CacheMetadata Method is used to store variables or arguments of other activities in the custom activity class'
		// own objects/dictionaries like Argument store. The stored values can be used at runtime and are storedwithin the activity class
		// independent from the orchestration process which allows debugging and advanced parameter handling within the parameter editors.
		// The CacheMetadata method will be called by the designer automatically as well as manual at runtime to always update the command parameters.
		private Dictionary<string, string> variables = new Dictionary<string, string>();
		private Dictionary<string, string> arguments = new Dictionary<string, string>();

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);

			// get current activity type metadata
			PropertyInfo pInfo = metadata.Environment.Root.GetType().GetProperty("Properties", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			// This reads non-public members of System.Activities by name. If those members are
			// missing, this call and the lookups that follow fail.
			Activity currentActivity = (Activity)metadata.GetType().GetField("activity", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(metadata);

			// get current activity parent type
			object currentParentActivity = currentActivity.GetType().GetProperty("Parent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(currentActivity, null);

			// get current activity Metadata
			dynamic aProperties = pInfo.GetValue(metadata.Environment.Root, null);

			// Meta Data for Activity Designer (Allows variables to be sent to the activity properties at orchestration design time)
			foreach (var item in aProperties)
			{
				// The first value cached for a name is kept. Later CacheMetadata calls do not
				// update existing entries.
				if (!arguments.ContainsKey(item.Name))
				{
					if (item.Value != null && item.Value.Expression != null && item.Value.Expression.Value != null)
					{
						try
						{
							arguments.Add(item.Name, item.Value.Expression.Value);
						}
						catch
						{

						}
					}
				}
			}

			dynamic pvars = currentParentActivity.GetType().GetProperty("RuntimeVariables", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(currentParentActivity, null);

			foreach (var item in pvars)
			{
				if (!variables.ContainsKey(item.Name))
				{
					if (item.Default != null)
					{
						try
						{
							variables.Add(item.Name, item.Default.ToString()); //Add the variables
						}
						catch
						{

						}
					}
				}
			}
		}
		// Execute runs the core of the activity in runtime and it will be executed during a flow graph execution.
		// context.DataContext provides the diagnostic tracking methods as well as access to the executing process instance.
		protected override void Execute(System.Activities.NativeActivityContext context)
		{			
			// Execute your command when the current comand is enabled.
			if(Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try	
				{
					// An InvalidCastException is thrown if Token does not hold a
					// USUValuemationToken. The catch below handles it like any other error.
					var param = (USUValuemationToken)Token.Get(context);

					// Trim all NewLines that a user might type accidentially at the end of the JSON and other Whitespace(s)
					var removelines = new List<char>() { '\n' };
					removelines.AddRange(Environment.NewLine.ToCharArray());

					// The cleaned text is written back to the JsonReturnvalue property itself.
					JsonReturnvalue = JsonReturnvalue.Trim(removelines.ToArray()).Replace('\n', ' ').Replace(Environment.NewLine, "");
				
					// Remove using definitions but keep text if there was no wrapping " - so vm vars can be replaced
					HashSet<string> variables;
					JsonReturnvalue = InlineScriptDialog.RemoveUsingPrefix(JsonReturnvalue, out variables, false);

					// Replace VM using variables as Orchestra does not care about variables when e.g. using Run Script command
					JsonReturnvalue = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, JsonReturnvalue, variables, false);

					// Includes Token and Params
					var parsed = JObject.Parse(JsonReturnvalue);

					// The params text is inserted unchanged, so it must be a complete JSON object;
					// the parse just above has already checked this. The token fields are
					// concatenated without escaping.
					string content = "{ \"token\": \"" + param.Token + "\",\n \"client\":\"" + param.ClientId + "\",\n \"service\":\"" + Service + "\",\n \"accessToken\": \"" + param.AccessToken + "\",\n \"params\": "+ JsonReturnvalue +"\n}";

					Uri endpoint = null;

					if (param.System == SystemValuemation)
					{
						endpoint = new Uri(param.Url + ServiceUrlForValueMation);
					}
					else
					{
						endpoint = new Uri(param.Url);
					}

					StringContent httpContent = new StringContent(content, Encoding.UTF8, "application/json");

					// The header is sent for every system, not just Orchestra.
					httpContent.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						// Same body as the request, but with token and accessToken masked as "***"
						// so the tracking log does not show them. Keep it in step with the request
						// body when fields change.
						string trackedContent = "{ \"token\": \"***\",\n \"client\":\"" + param.ClientId + "\",\n \"service\":\"" + Service + "\",\n \"accessToken\": \"***\",\n \"params\": " + JsonReturnvalue + "\n}";
						TrackData("Send Content", trackedContent, context);
					}
					
					string responseString = string.Empty;

					HttpStatusCode statusCode;

					using (var httpClient = new HttpClient())
					{
						// Execute is synchronous, so the workflow thread blocks until the response
						// is read.
						var httpResponse = httpClient.PostAsync(endpoint, httpContent).GetAwaiter().GetResult();
						responseString = httpResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
						statusCode = httpResponse.StatusCode;
					}

					// Any status other than 200 is treated as an error, including 201 and 204. The
					// response body goes into the message, which the catch below handles.
					if (statusCode != HttpStatusCode.OK)
					{
						throw new Exception("ERROR - Statuscode: " + statusCode.ToString() + " | Response: " + responseString);
					}

					// Status and result are tracked only on success, because a non-OK status has
					// already thrown.
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						TrackData("Statuscode", statusCode.ToString(), context);
						TrackData("Result", responseString ?? string.Empty, context);
					}

					// An empty or whitespace-only response leaves both outputs unset.
					if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(responseString))
					{						
						// Set the outargument 
						Output.Set(context, responseString);
						// This throws if the response is not a JSON object, for example an array.
						// In that case Output has already been set.
						JObjectOutput.Set(context, JObject.Parse(responseString));
					}
				}
				catch (Exception e)
				{
					string errormessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
					// Default inner catch just to see if the exception has other messages to pass
					if (e.InnerException != null) { if (e.InnerException.ToString().Length > 0) { errormessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\""; } }

					// Track to designer too
					TrackData("", errormessage, context);

					// If StopOnError is not Yes, the error is only tracked and the workflow
					// continues with the outputs unset.
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errormessage);
					}
				}
			}
		}
	}
}
