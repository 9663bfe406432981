/*
 * Posts an approve or decline decision to a JIRA Service Desk approval on one request and reports
 * the resulting final decision. Execute gets the connection from Session and turns ApprovalAction
 * into a JSON body. It then picks the target approval: by ApprovalId when that is positive,
 * otherwise the first pending approval whose name equals Name, otherwise the first pending
 * approval. If that step throws, the approval list is read again to choose between a permission
 * error, the original error, or carrying on. The last response is sent to JsonOutput and its
 * finalDecision sets approvalStatus.
 */
#pragma warning disable 1591

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
	using System;
	using System.Activities;
	using System.ComponentModel;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
	using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
	using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
	using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
	using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
	using RALVIDOR.Flowster.Jira.ParameterEditor;

	[CustomDescription("Approve or Decline Servicedesk Ticket.")]
	[ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[ShowInToolbox(true)]
	[DisplayName("Approve")]
	[Designer(typeof(ResolveIssueDesigner))]
    public sealed class Approve : RALVIDORActivityBase
	{
		/// <summary>
		/// Sets the default decision to "approve"; the string converts implicitly to an InArgument
		/// holding that literal.
		/// </summary>
		public Approve()
		{
	        ApprovalAction = "approve";
		}

		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
		[DefaultValue("")]
		[RequiredArgument()]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

		/// <summary>
		/// The value is placed unchanged into the request path, as in request/{value}/approval.
		/// </summary>
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[Description("Specify the key or the id for the issue to be resolved")]
		[DisplayName("Issue Key Or ID")]
		[Category("Parameters")]
		[DefaultValue("")]
        [RequiredArgument()]
        public InArgument<string> SpecifiedIssue { get; set; }

		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[Description("name of the approval request you are looking for. The Activity will select the first pending approval, if no id or name is set.")]
		[DisplayName("Approval Name")]
		[Category("Parameters")]
		[DefaultValue("")]
		public InArgument<string> Name { get; set; }

		[Editor(typeof(JiraApprovalTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		[Description("Select which approval action you like to perform.")]
		[DisplayName("Approval Action")]
		[Category("Parameters")]
		public InArgument<string> ApprovalAction { get; set; }

		/// <summary>
		/// An unset value reads as 0, which fails the positive check in Execute and so hands
		/// selection to Name or to the first pending approval.
		/// </summary>
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Description("ID of the approval request. The Activity will select the first pending approval, if no id or name is set. This parameter take precedence against the approval name.")]
		[DisplayName("Approval ID")]
		[Category("Parameters")]
		public InArgument<int> ApprovalId { get; set; }

		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Description("Output result as json.")]
		[DisplayName("Output as JSON")]
		[Category("Read-Only Output")]
		public OutArgument<string> JsonOutput { get; set; }

		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		[Description("Return true, if successfully.")]
		[DisplayName("Output status")]
		[Category("Read-Only Output")]
		public OutArgument<bool> approvalStatus { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			var enabled = YesNoEditor.YesNo.Yes.ToString();
			// When Enabled is not the Yes text, nothing runs and neither output is set.
			if (Enabled == enabled)
			{
				try
				{
					// If Session does not hold a JIRAConnection, the cast throws and the outer
					// catch handles it.
					var conn = (JIRAConnection)Session.Get(context);
					string queryResult = "";

					// Json.NET accepts the single-quoted text and re-serializes it as standard
					// JSON, e.g. "approve" becomes {"decision":"approve"}; a quote inside the
					// value makes the parse throw, which goes to the outer catch, not the inner
					// one.
					var data = "{ 'decision': '" + ApprovalAction.Get(context) + "' }";
					data = JsonConvert.SerializeObject(JsonConvert.DeserializeObject(data));

					try
					{
						if (ApprovalId.Get(context) > 0)
						{
							queryResult = conn.RunQuery(JIRAConnection.JiraResource.servicedeskapi, "request/" + SpecifiedIssue.Get(context) + "/approval/" + ApprovalId.Get(context), null, "GET");
							dynamic jsonObj= JsonConvert.DeserializeObject<dynamic>(queryResult);

							// A Service Desk error reply carries errorMessage instead of approval
							// fields, so it is raised before those fields are read.
							if (jsonObj["errorMessage"] != null)
							{
								throw new Exception(jsonObj["errorMessage"].ToString());
							}

							string Status = jsonObj.finalDecision;
							string canAnswerApproval = jsonObj.canAnswerApproval;

							// canAnswerApproval is compared with "True" and "False", the .NET text
							// of a boolean. When the approval is already decided, no POST is sent
							// and queryResult keeps the GET reply, so the existing decision is
							// what gets reported.
							if (Status == "pending" && canAnswerApproval=="True")
							{
								queryResult = conn.RunQuery(JIRAConnection.JiraResource.servicedeskapi, "request/" + SpecifiedIssue.Get(context) + "/approval/" + ApprovalId.Get(context), data, "POST");
							}
							else if(Status != "approved" && Status != "declined" && canAnswerApproval == "False")
							{
								throw new Exception("User us not allowed to approve!");
							}
						}
						else if (!String.IsNullOrEmpty(Name.Get(context)))
						{
							// Only the first pending approval whose name matches exactly is
							// posted. If none matches, queryResult stays the full list and the
							// status comes from its first entry.
							queryResult = conn.RunQuery(JIRAConnection.JiraResource.servicedeskapi, "request/" + SpecifiedIssue.Get(context) + "/approval", null, "GET");
							dynamic jsonObj = JsonConvert.DeserializeObject<dynamic>(queryResult);
							JArray values = jsonObj.values;

							if (values!=null && values.Count > 0)
							{
								foreach(var i in values)
								{
									if (i["finalDecision"].ToString() == "pending" && i["name"].ToString() == Name.Get(context)) {
										queryResult = conn.RunQuery(JIRAConnection.JiraResource.servicedeskapi, "request/" + SpecifiedIssue.Get(context) + "/approval/" + i["id"].ToString(), data, "POST");
										break;
									}
								}
							}
						}
						else
						{
							// Same walk without the name filter, so the first pending approval in
							// list order receives the decision.
							queryResult = conn.RunQuery(JIRAConnection.JiraResource.servicedeskapi, "request/" + SpecifiedIssue.Get(context) + "/approval", null, "GET");
							dynamic jsonObj = JsonConvert.DeserializeObject<dynamic>(queryResult);
							JArray values = jsonObj.values;

							if (values!=null && values.Count > 0)
							{
								foreach(var i in values)
								{
									if (i["finalDecision"].ToString() == "pending")
									{
										queryResult = conn.RunQuery(JIRAConnection.JiraResource.servicedeskapi, "request/" + SpecifiedIssue.Get(context) + "/approval/" + i["id"].ToString(), data, "POST");
										break;
									}
								}
							}
						}
					}
					catch (Exception e)
					{
						// Recovery looks only at values[0]. If it is already approved or declined,
						// the exception is swallowed and execution continues with the list as
						// queryResult. Otherwise a permission error or the original exception is
						// thrown.
						try
						{
							queryResult = conn.RunQuery(JIRAConnection.JiraResource.servicedeskapi, "request/" + SpecifiedIssue.Get(context) + "/approval", null, "GET");
							dynamic jsonObj1 = JsonConvert.DeserializeObject<dynamic>(queryResult);

							if (jsonObj1["errorMessage"] != null)
							{
								throw new Exception(jsonObj1["errorMessage"].ToString());
							}

							if (jsonObj1.values != null)
							{
								JArray values = jsonObj1.values;
								string canAnswerApproval = values[0]["canAnswerApproval"].ToString();
								if (values[0]["finalDecision"].ToString() != "approved" && values[0]["finalDecision"].ToString() != "declined")
								{
									if (canAnswerApproval == "False")
									{
										throw new Exception("User is not allowed to approve.");
									}
									throw e;
								}
							}
						}
						catch (Exception ee)
						{
							// Every failure in the recovery block, including the rethrown
							// original, arrives here wrapped with this prefix.
							throw new Exception("Could not approve ticket. " + ee.Message);
						}
					}

					// The output holds whichever reply came last: the POST result, the
					// single-approval GET, or the approval list.
					JsonOutput.Set(context, queryResult);
					dynamic jsonObj2 = JsonConvert.DeserializeObject<dynamic>(queryResult);
					var finalStatus = "";

					if (jsonObj2["errorMessage"] != null)
					{
						throw new Exception(jsonObj2["errorMessage"].ToString());
					}

					// List replies nest decisions under values, and the first entry is used. An
					// empty array makes the index throw, which goes to the outer catch.
					// Single-approval replies carry finalDecision at the top level.
					if (jsonObj2["values"] != null)
					{
						finalStatus = jsonObj2["values"][0]["finalDecision"].ToString();
					}
					else
					{
						finalStatus = jsonObj2.finalDecision;
					}

					// The raw reply is tracked only when TrackOutputs is Yes, while the decision
					// on the next line is tracked on every successful run.
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
						TrackData("finalDecision", queryResult, context);
					}

					TrackData("Final decision", finalStatus, context);

					// Any value other than "pending", such as "approved" or "declined", counts as
					// success.
					if (finalStatus != "pending")
					{
						approvalStatus.Set(context, true);
					}
					else
					{
						approvalStatus.Set(context, false);
					}
				}
				catch (Exception exception)
				{
					string strErrMsg = "An error has occurred. The error is \"" + exception.Message + "\"";
					// Inner exception text is appended only when its ToString is non-empty.
					if (exception.InnerException != null && exception.InnerException.ToString().Length > 0) {
						strErrMsg += "\nAdditional error info: \"" + exception.InnerException + "\"";
					}

					TrackData("", strErrMsg, context);

					// When StopOnError is not Yes, the error is only tracked and the workflow
					// continues. Outputs not reached before the failure stay unset.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
						throw new Exception(strErrMsg);
					}
				}
			}
		}
	}
}
