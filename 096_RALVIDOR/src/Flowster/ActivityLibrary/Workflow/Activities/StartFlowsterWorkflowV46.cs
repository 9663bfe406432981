/*
 * Starts a Flowster workflow through its REST API from inside a Workflow Foundation activity.
 * Execute checks the required inputs, decrypts the stored or bound password and decides whether
 * the agent value may be sent. GetAccessToken then posts the user name and the SHA-256 hex of the
 * password to the API's token endpoint and reads back a bearer token. StartWorkflow uses that
 * token to post a JSON task body to WfOperations/StartTask, picking the workflow through a query
 * string, and writes the outputs. Failures are caught in Execute, logged with TrackData and
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using RALVIDOR.Helpers.Cryptography;
using System.Web.Script.Serialization;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
	/// <summary>
	/// Designer-hosted activity with the settings below as its inputs and three outputs;
	/// ShowInToolbox(false) keeps it out of the toolbox. Enabled, StopOnError, TrackOutputs and
	/// TrackData come from the inherited base class.
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
	[DisplayName("Start Flowster Workflow")]
	[CustomDescriptionAttribute("Starts the specified workflow using the Flowster RestAPI")]
	[ActivityTreePath("Flowster Solutions/Flowster Activities/v4")]
	[ShowInToolbox(false)]
	[System.ComponentModel.Designer(typeof(StartFlowsterWorkflowDesigner))]

	public sealed class StartFlowsterWorkflowV46 : RALVIDORActivityBase
	{
		#region Properties

		#region Input Parameters
		/// <summary>
		/// Sets the designer defaults: an empty parameter list, a one-minute HTTP timeout and
		/// Fallback off.
		/// </summary>
		public StartFlowsterWorkflowV46()
		{
			//Will be used to fill the data for wfParams in the TaskData object

			// Set default properties
			parametersCollection = new ObservableCollection<NameObjectValuePair>();

			// The uint converts implicitly to a constant InArgument, so an unedited activity waits
			// one minute for StartTask.
			Timeout = 1;
			// Fallback is kept as the enum name text; StartWorkflow compares it with
			// TrueFalse.True.ToString() to build the fallback flag.
			Fallback = TrueFalse.False.ToString();


		}

		/// <summary>
		/// Each entry becomes one key of the task's Parameters dictionary, after
		/// OverwriteObjectAttribute has processed the list. Dictionary.Add throws on a repeated
		/// name, and Execute's catch reports that.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Parameters collection")]
		[Description("Specify the parameters you want to send with the request. Arguments/Variables of type\u00A0Array ( e.g. String[] , Int32[] ), Collection<T> ( e.g. Collection<String>), List<T> ( e.g. List<KeyValuePair<String,String>>) MUST be initialized before they can be used as binding. E.g. If a parameter of type Collection<String> is bound to a workflow parameter, it MUST be initialized either by setting value New Collection(Of String) in the Default Value column in the Designer - Arguments area or by using Assign ( or other initializing activities ) activity to assign New Collection(Of String) value to the argument/variable.")]
		[Editor(typeof(NamedObjectValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[Browsable(true)]
		[DefaultValue("")]
		public ObservableCollection<NameObjectValuePair> parametersCollection { get; set; }

		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Rest API Address")]
		[Description("Enter the Rest API Address. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> restAPIAddress { get; set; }

		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("ClientHash")]
		[Description("Enter the client hash for the RestAPI. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> clientHash { get; set; }

		[Category("Parameters")]
		[DisplayName("Comments")]
		[Description("Specify a comment")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> comments { get; set; }

		/// <summary>
		/// Sent as "ID=" only when workflowID has no value.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Workflow Timestamp ID")]
		[Description(@"Enter the ID for the workflow timestamp that you want to start. This parameter takes precedence over the 'Workflow Display Name' and 'Workflow Category' parameters. The Workflow Timestamp ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<Nullable<Int32>> wfID { get; set; }

		/// <summary>
		/// Checked first: when it has a value, the other workflow selectors are ignored.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Workflow ID")]
		[Description(@"Enter the ID for the workflow that you want to start. This parameter takes precedence over the 'Workflow Timestamp ID', 'Workflow Display Name' and 'Workflow Category' parameters. The ID can be copied from the Flowster Administrator by selecting the desired timestamp")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<Nullable<Int32>> workflowID { get; set; }

		/// <summary>
		/// Used only when neither ID has a value; it is URL-escaped before being added to the
		/// query.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Workflow Display Name")]
		[Description(@"Enter the display name for the active workflow that you want to start. If more timestamps exist with the given display name then try narrowing down the results using the 'Workflow Category' filter, otherwise the first one will be retrieved. It can be copied from the Flowster Administrator by selecting the desired timestamp")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> wfDisplayName { get; set; }

		/// <summary>
		/// Added as "&amp;wfCategory=" only together with a non-blank display name; on its own it
		/// is never sent.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Workflow Category")]
		[Description("Filter the workflows by the category name. The timestamp must be a direct child of this category. NOTE: If this parameter is set, then a valid Display Name is needed as well")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> wfCategory { get; set; }

		/// <summary>
		/// Passed on exactly as typed, not as a resolved address, and only if it parses as an IP or
		/// DNS resolves it to at least one IPv4 address.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Execution Agent")]
		[Description("Enter the IP address or Computer Name for the Execution Agent that will execute the workflow")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> agent { get; set; }

		[Category("Parameters")]
		[DisplayName("Linux Execution Group")]
		[Description("Enter the name of the Linux Execution Group containing the Linux Agent that will execute the workflow ")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> linuxAgent { get; set; }

		/// <summary>
		/// The full text, domain included, goes to the token request; StartWorkflow splits it on
		/// the backslash for the task body.
		/// </summary>
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Username")]
		[Description("Enter the security user for the RestAPI configured in Flowster Administrator (example: \"domain\\\\user\")")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> username { get; set; }

		[Category("Parameters")]
		[DisplayName("StartedBy")]
		[Description("Enter the username with domain for the user that starts the flowster workflow. If left empty the specified 'Username' will be used. (example: \"domain\\\\user\")")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> startedBy { get; set; }

		/// <summary>
		/// Appended to the query without URL escaping, so the server receives the text as typed.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Schedule Time")]
		[Description("Specify the schedule time if you want the workflow to be scheduled. Accepted format is: dd-mm-yyyy HH-MM (E.g. 31-03-2015 12-06)")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<String> scheduleTime { get; set; }

		/// <summary>
		/// Applies only to the StartTask call through HttpClient; the token request keeps the
		/// HttpWebRequest default.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Timeout")]
		[Description("Specify the number of minutes to wait for the operation")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public InArgument<uint> Timeout { get; set; }

		[Category("Parameters")]
		[DisplayName("Fallback")]
		[Description("Please select this option if you want the workflow to be executed even in case of system failure.")]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public String Fallback { get; set; }

		/// <summary>
		/// Holds the encrypted password; it is decrypted only when PasswordBinding gives null.
		/// </summary>
		[Category("Parameters")]
		[Description("Enter the user password")]
		[Browsable(true)]
		[DisplayName("Password")]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public String Password { get; set; }

		/// <summary>
		/// Takes precedence over Password whenever its runtime value is not null.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Password Binding")]
		[Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		public InArgument<string> PasswordBinding { get; set; }
		#endregion



		#region Output Parameters

		/// <summary>
		/// True only after StartTask returns 200 OK. It is false after any caught error or any
		/// other success status.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs True if the workflow was started, otherwise False")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<Boolean> Output { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Guid")]
		[Description("Outputs the Workflow Guid")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<String> OutputGuid { get; set; }

		/// <summary>
		/// Left untouched unless the response carries a ScheduledWfID.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output ScheduledWfID")]
		[Description("Outputs the scheduled Workflow's ID")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<Int32> OutputScheduledWfID { get; set; }
		#endregion


		#endregion

		#region Logic

		/// <summary>
		/// Runs the whole call synchronously: validate, decrypt, check the agent, get a token, then
		/// start the task. Validation messages and every exception from the helpers land in the
		/// single catch below.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			// Any value other than Yes skips all work, leaving the outputs unset.
			if (Enabled == YesNo.Yes.ToString())
			{
				try
				{

					// These three checks run before any network call, so a blank value fails fast
					// with a clear message.
					if (string.IsNullOrWhiteSpace(username.Get(context)))
						throw new Exception("Please specify a valid Username");

					if (string.IsNullOrWhiteSpace(restAPIAddress.Get(context)))
						throw new Exception("Please specify a valid Rest API Address");

					if (string.IsNullOrWhiteSpace(clientHash.Get(context)))
						throw new Exception("Please specify a valid Client Hash");

					//WORKFLOW PARAMETERS
					List<NameObjectValuePair> parameterCollectionValue = OverwriteObjectAttribute(context, parametersCollection);

					//Decrypt password
					string password = "";
					// Whichever source is used, the value must be TripleDES-encrypted with the key
					// from Globals, and the same key serves both branches.
					if (PasswordBinding.Get(context) == null)
					{
						password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
					}
					else
					{
						password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
					}

					//IP Address check for remote server
					IPAddress ip = null;

					String computerNameOrIpAddress = null;

					Boolean isIp = true;//Indicates whether the agent is a valid IP address

					// TryParse returns false for null or text, so host names and unset agents both
					// go to the DNS branch.
					if (!IPAddress.TryParse(agent.Get(context), out ip))
					{
						isIp = false;
					}
					else
					{
						computerNameOrIpAddress = agent.Get(context);
					}

					if (!isIp)
					{
						try
						{
							IPAddress[] addresslist = Dns.GetHostAddresses(agent.Get(context));
							if (addresslist != null)
							{
								// keep the agent only if it resolves to an IPv4 address
								if (addresslist.FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) != null)
								{
									// A lookup failure, including the ArgumentNullException for an
									// unset agent, is swallowed by the empty catch, leaving the
									// agent null so no executionAgent is sent.
									computerNameOrIpAddress = agent.Get(context);
								}
							}
						}
						catch { }
					}




					// The token must be obtained first because StartWorkflow sends it as the
					// bearer header.
					String userName = username.Get(context);

					//Generate Token
					String accessToken = GetAccessToken(userName, password, clientHash.Get(context), restAPIAddress.Get(context));


					//SEND REQUEST
					StartWorkflow(accessToken, parameterCollectionValue, computerNameOrIpAddress, context);
				}
				catch (Exception exception)
				{

					// Set before logging so the output is false even when the exception is
					// rethrown.
					Output.Set(context, false);

					String logData = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";

					// Appends the full inner exception text, stack included, to the logged
					// message.
					if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
					{
						logData = logData + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
					}

					// An empty name is passed to TrackData for the error entry.
					TrackData("", logData, context);

					// When StopOnError is not Yes the error is only logged, and the workflow
					// carries on with Output false.
					if (StopOnError == YesNo.Yes.ToString())
						throw new Exception(logData);

				}
			}
		}

		#region Methods

		public string GetAccessToken(string user, string pas, string clientHash, string restApiPath)
		{
			//Request for access token
			var request = (HttpWebRequest)WebRequest.Create(new System.Uri(restApiPath + (restApiPath.EndsWith("/") ? "token" : @"/token")));


			// sha256encrypt returns uppercase hex, so it is lowercased here before being sent as
			// the password field.
			string hashedEncPass = sha256encrypt(pas).ToLower();

			// The client hash goes in the scope field; the values are inserted into the form body
			// as they are, without escaping.
			var postData = string.Format("grant_type=password&username={0}&password={1}&scope={2}", user, hashedEncPass, clientHash);
			// The form is encoded as ASCII bytes.
			var data = Encoding.ASCII.GetBytes(postData);

			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";

			try
			{
				using (var stream = request.GetRequestStream())
				{
					stream.Write(data, 0, data.Length);
				}

				// Disposing the response closes the stream that the reader reads to the end.
				using (var tokenResponse = (HttpWebResponse)request.GetResponse())
				{
					var tokenString = new StreamReader(tokenResponse.GetResponseStream()).ReadToEnd();
					var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
					// Only the access_token field of the JSON reply is returned.
					return serializer.Deserialize<TokenResponse>(tokenString).access_token;
				}
			}
			catch (Exception ex)
			{
				throw new Exception("An error occured trying to get the access token: " + ex.Message);
			}
		}

		/// <summary>
		/// Builds the StartTask URL and JSON body, posts them with the bearer token and maps the
		/// reply onto the outputs. Every failure from the post onward is wrapped in one message
		/// that asks the user to check the execution logs.
		/// </summary>
		private void StartWorkflow(string accessToken, List<NameObjectValuePair> wfParamsCol, string ipAddress, NativeActivityContext context)
		{
			//Obtine Username si DomainName

			var inputCredentials = username.Get(context).Split('\\');

			string domain = "";

			// "corp\jdoe" gives domain "corp" and user "jdoe". "jdoe" alone leaves the domain
			// empty, and "a\b\c" gives domain "a" and user "c".
			if (inputCredentials.Count() > 1)
			{
				domain = inputCredentials.First();
			}


			//Create QueryString for insert
			string wfIdQs = "";

			// Sets the precedence: workflowID 12 with wfID 5 sends "WorkflowID=12", and wfID alone
			// sends "ID=5". Display name comes last, and a missing selector throws.
			if (workflowID.Get(context) != null && workflowID.Get(context).HasValue)
				wfIdQs = "WorkflowID=" + workflowID.Get(context).Value.ToString();
			else if (wfID.Get(context) != null && wfID.Get(context).HasValue)
				wfIdQs = "ID=" + wfID.Get(context).Value.ToString();
			else if (!string.IsNullOrWhiteSpace(wfDisplayName.Get(context)))
			{
				wfIdQs = "wfDisplayName=" + Uri.EscapeDataString(wfDisplayName.Get(context));
				if (!string.IsNullOrWhiteSpace(wfCategory.Get(context)))
					wfIdQs += "&wfCategory=" + Uri.EscapeDataString(wfCategory.Get(context));
			}
			else
				throw new Exception("Please specify a valid Workflow ID, Workflow Timestamp ID or Workflow Display Name");

			// The workflow selector carries no leading "&", so it must come first in the query;
			// every optional part below starts with "&".
			string comment = string.IsNullOrWhiteSpace(comments.Get(context)) ? "" : "&Comments=" + Uri.EscapeDataString(comments.Get(context));

			// Receives the agent text that Execute checked, or null, in which case no agent is
			// sent.
			string executionAgent = string.IsNullOrWhiteSpace(ipAddress) ? "" : "&executionAgent=" + ipAddress;

			// Always present, as "&fallback=True" or "&fallback=False" from bool.ToString().
			string fallbackQs = "&fallback=" + (Fallback == TrueFalse.True.ToString()).ToString();

			string schedule = string.IsNullOrWhiteSpace(scheduleTime.Get(context)) ? "" : "&schedule_time=" + scheduleTime.Get(context);

			// Like the schedule, the Linux execution group is appended without escaping.
			string linuxExGroup = string.IsNullOrWhiteSpace(linuxAgent.Get(context)) ? "" : "&linuxExecutionGroup=" + linuxAgent.Get(context);

			//write the query to the API
			var client = new HttpClient();
			// Authorizes StartTask with the token from GetAccessToken.
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
			// A Timeout of 0 gives TimeSpan.Zero, which HttpClient rejects with
			// ArgumentOutOfRangeException; this runs before the try, so Execute's catch handles
			// it.
			client.Timeout = TimeSpan.FromMinutes(Timeout.Get(context));

			// Only the user part goes in UserName, while the domain travels separately in
			// UserDomain.
			TaskDataDto task = new TaskDataDto()
			{
				ClientHash = clientHash.Get(context),
				UserName = inputCredentials.Last(),//Takes just the username without domain(user) as credential for the RestAPI
				UserDomain = domain
			};
			// StartedBy stays unset when blank, in line with the property's note that the Username
			// is then used.
			if (!string.IsNullOrWhiteSpace(startedBy.Get(context)))
			{
				task.StartedBy = startedBy.Get((context));
			}

			// With an empty list Parameters stays null instead of being an empty dictionary.
			if (wfParamsCol.Any())
			{
				task.Parameters = new Dictionary<string, object>();
				foreach (var param in wfParamsCol)
				{
					task.Parameters.Add(param.Name, param.Value);
				}
			}

			var content = new StringContent(JsonConvert.SerializeObject(task));

			// Overrides StringContent's default text/plain so the body is sent as JSON.
			content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
			Uri url = new Uri(restAPIAddress.Get(context) + (restAPIAddress.Get(context).EndsWith("/") ? "" : "/") + @"WfOperations/StartTask?" + wfIdQs + schedule + comment + executionAgent + linuxExGroup + fallbackQs);

			try
			{
				// Blocks on the call; a timeout or connection failure surfaces here as an
				// exception and goes to the catch below.
				using (var response = client.PostAsync(url, content).Result)
				{
					// A non-success status throws with the response body as its message, or an
					// empty message if the body cannot be read.
					if (!response.IsSuccessStatusCode)
					{
						string details = "";
						try
						{
							details = response.Content.ReadAsStringAsync().Result;
						}
						catch { }
						throw new Exception(details);
					}

					String resultMsg = response.Content.ReadAsStringAsync().Result;

					// Only 200 is treated as started; another success code such as 201 or 204 sets
					// Output false and, if tracking is on, logs the raw body.
					if (response.StatusCode == HttpStatusCode.OK)
					{
						var serializer = new JavaScriptSerializer();
						// The body is read as a TaskInfo carrying the workflow Guid, an optional
						// scheduled ID and a message.
						var taskData = serializer.Deserialize<TaskInfo>(resultMsg);

						OutputGuid.Set(context, taskData.WorkflowGuid);

						// The scheduled ID is present only for a scheduled start, so the output is
						// left unset otherwise.
						if (taskData.ScheduledWfID != null)
						{
							OutputScheduledWfID.Set(context, taskData.ScheduledWfID.Value);
						}

						Output.Set(context, true);

						// The extra tracking entries are written only when TrackOutputs is Yes,
						// and blank or missing values are skipped.
						if (TrackOutputs == YesNo.Yes.ToString())
						{
							TrackData("ResponseMessage", taskData.Message, context);

							if (!string.IsNullOrWhiteSpace(taskData.WorkflowGuid))
							{
								TrackData("Guid", taskData.WorkflowGuid, context);
							}
							if (taskData.ScheduledWfID.HasValue)
							{
								TrackData("ScheduledWfID", taskData.ScheduledWfID.Value.ToString(), context);
							}
						}
					}
					else
					{//no result obtained
						Output.Set(context, false);

						if (TrackOutputs == YesNo.Yes.ToString())
						{
							TrackData("ResponseMessage", resultMsg, context);
						}
					}
				}
			}
			catch (Exception exception)
			{
				//Throwing the error and asking the user to verify the status in Execution Logs

				throw new Exception("An error has occured or the RestAPI did not respond in the allocated time, thus the workflow GUID was not returned successfully. Please check in Execution Logs the current status of the triggered workflow. \n Error Message:\n" + exception.Message);

			}
		}

		/// <summary>
		/// Hashes the UTF-8 bytes of the text with SHA-256 and returns 64 uppercase hex characters;
		/// GetAccessToken lowercases the result.
		/// </summary>
		public static String sha256encrypt(String phrase)
		{
			UTF8Encoding encoder = new UTF8Encoding();
			SHA256Managed sha256hasher = new SHA256Managed();
			return byteArrayToString(sha256hasher.ComputeHash(encoder.GetBytes(phrase)));
		}


		/// <summary>
		/// Writes each byte as two uppercase hex digits, so 10 becomes "0A" and 255 becomes "FF";
		/// an empty array gives "".
		/// </summary>
		public static String byteArrayToString(byte[] inputArray)
		{
			StringBuilder output = new StringBuilder("");

			for (int i = 0; i < inputArray.Length; i++)
			{
				output.Append(inputArray[i].ToString("X2"));
			}

			return output.ToString();
		}

		#endregion

		#endregion
	}
}
