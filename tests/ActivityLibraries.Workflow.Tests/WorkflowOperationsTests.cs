using System;
using System.Activities;
using System.Globalization;
using System.Linq;
using ActivityLibraries.Rest2.Tests;
using RALVIDOR;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;
using RALVIDOR.Flowster.LicenseManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using RestApi.Tests;
using Xunit;

namespace ActivityLibraries.Workflow.Tests
{
    // 096 and 074 against the REST API started for the class (RestApi.Tests' host).
    public class WorkflowOperationsTests : IClassFixture<RestApiHost>
    {
        readonly RestApiHost _api;

        public WorkflowOperationsTests(RestApiHost api)
        {
            _api = api;
        }

        static string Encrypted(string password) => Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));

        string Address => _api.Client.BaseAddress.ToString();

        /// <summary>Connect To Flowster RestAPI as the local user, made a master user so its rights pass.</summary>
        FlowsterRestAPISession Connect()
        {
            using (var master = _api.Master())
            {
                if (!master.User.Any(u => u.SamAccount == RestApiHost.UserName))
                    master.User.Add(new RALVIDOR.Flowster.DAL.TenantLibrary.Database.User { SamAccount = RestApiHost.UserName, Domain = "custom", IsMaster = true });
                master.SaveChanges();
            }
            var connect = Rest2.Tests.Workflow.Run(new ConnectToFlowsterRestAPI
            {
                RestAPIAddress = Address, TenantId = _api.TenantId.ToString(), Username = RestApiHost.UserName,
                Password = Encrypted(RestApiHost.Password), StopOnError = "Yes"
            });
            var session = Assert.IsType<FlowsterRestAPISession>(connect["Connection"]);
            Assert.True(session.IsConnected);
            return session;
        }

        [Fact]
        public async System.Threading.Tasks.Task StartFlowsterWorkflowV5_is_refused_as_the_licence_rules_compute_it()
        {
            // No licence here and the trial month is over; the user is a master user, so its rights pass.
            var settings = _api.Settings();
            await settings.SetSettingValue(SettingEnum.SyncTime, DateTime.Now.AddMonths(-2).ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture));
            var licence = await new LicenseManagementService(_api.Tenant(), _api.Settings(), _api.Logging()).GetLicenseInfo();
            int queuedBefore;
            using (var tenant = _api.Tenant())
                queuedBefore = tenant.PendingWorkflows.Count();

            var session = Connect();

            var start = Rest2.Tests.Workflow.Run(new StartFlowsterWorkflowV5
            {
                Connection = new InArgument<object>(c => session), wfID = new InArgument<int?>(c => _api.TimestampId), StopOnError = "No"
            });

            Assert.Equal(false, start["Output"]);
            Assert.True(start.AllTracked.Contains("Workflow could not be started, " + licence.LicenseString), start.AllTracked);
            using (var tenant = _api.Tenant())
                Assert.Equal(queuedBefore, tenant.PendingWorkflows.Count());
        }

        [Fact]
        public void EditWorkflowStatusV5_deactivates_the_workflow_version()
        {
            var session = Connect();
            try
            {
                var edit = Rest2.Tests.Workflow.Run(new EditWorkflowStatusV5
                {
                    Connection = new InArgument<object>(c => session), WorkflowTimestampId = new InArgument<int?>(c => _api.TimestampId),
                    Status = "Deactivate", StopOnError = "No"
                });
                Assert.True((bool)edit["Output"], edit.AllTracked + "\n" + string.Join("\n", _api.Logged));
                using (var tenant = _api.Tenant())
                    Assert.False(tenant.WfTimestamp.Single(t => t.Id == _api.TimestampId).IsDefault);
            }
            finally
            {
                using (var tenant = _api.Tenant())
                {
                    tenant.WfTimestamp.Single(t => t.Id == _api.TimestampId).IsDefault = true;
                    tenant.SaveChanges();
                }
            }
        }

        [Fact]
        public void ConnectToFlowsterRestAPI_reports_a_wrong_password()
        {
            var connect = Rest2.Tests.Workflow.Run(new ConnectToFlowsterRestAPI
            {
                RestAPIAddress = Address, TenantId = _api.TenantId.ToString(), Username = RestApiHost.UserName,
                Password = Encrypted("wrong"), StopOnError = "No"
            });
            Assert.Null(connect["Connection"]);
            Assert.Contains("An error occured trying to get the access token: ", connect.AllTracked);
            Assert.Contains("Invalid credentials", connect.AllTracked);
        }

        [Fact]
        public void ConnectToGVManager_is_refused_by_the_REST_API_token_check()
        {
            // The old /token check verifies a token built from a secret the product does not hold,
            // so it refuses every user: the connection is tried up to the check.
            var connect = Rest2.Tests.Workflow.Run(new ConnectToGVManager
            {
                RestAPIAddress = Address, ClientHash = "client-hash", Username = "custom\\" + RestApiHost.UserName,
                Password = Encrypted(RestApiHost.Password), StopOnError = "No"
            });
            Assert.Null(connect["Connection"]);
            Assert.Contains("An error occured trying to get the access token: ", connect.AllTracked);
        }

        static InArgument<object> NoSession => new InArgument<object>(context => null);

        [Fact]
        public void GVManager_delete_activities_refuse_a_negative_id_before_any_call()
        {
            // No session can be had (the connect above is refused), so only the checks the
            // activities make before their request run.
            Assert.Contains("Please specify a valid 'FolderID'", Rest2.Tests.Workflow.Run(new DeleteGVFolder { Connection = NoSession, FolderID = -1, StopOnError = "No" }).AllTracked);
            Assert.Contains("Please specify a valid 'VariableID'", Rest2.Tests.Workflow.Run(new DeleteGlobalVariable { Connection = NoSession, VariableID = -1, StopOnError = "No" }).AllTracked);
            Assert.Contains("Please specify a valid 'AttributeID'", Rest2.Tests.Workflow.Run(new DeleteGVAttribute { Connection = NoSession, AttributeID = -1, StopOnError = "No" }).AllTracked);
        }
    }
}
