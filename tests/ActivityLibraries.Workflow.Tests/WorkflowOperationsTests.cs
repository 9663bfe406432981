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

        const string ClientUser = "svc-rest", ClientDomain = "CORP", ClientPassword = "Cl1ent!pw";
        readonly string ClientHash = Guid.NewGuid().ToString("N");

        /// <summary>
        /// A REST API client user (a domain user in an admin group, which global variables need),
        /// whose client and token an administrator stores through the REST API's routes; the token
        /// is built as the product builds it (the installer's generator, 115).
        /// </summary>
        void StoreRestApiClient()
        {
            int userId;
            using (var tenant = _api.Tenant())
            {
                var user = tenant.GroupChild.SingleOrDefault(c => c.Identifier == ClientUser);
                if (user == null)
                {
                    if (!tenant.GroupChildType.Any(t => t.Id == 1))
                        tenant.GroupChildType.Add(new RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChildType { Id = 1, Type = "User" });
                    user = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild { Identifier = ClientUser, DisplayName = "REST API client", Domain = ClientDomain, IdGroupChildType = 1 };
                    var group = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group { Name = "GV admins", Description = "", ParentId = 0, Type = "AdminGroup" };
                    tenant.GroupChildMapping.Add(new RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChildMapping { Group = group, GroupChild = user });
                    tenant.SaveChanges();
                }
                userId = user.Id;
            }
            string token = _api.Token().Result;
            var client = _api.PostJson("api/Tasks/InsertNewClient", new { Name = "FSRestAPI", Description = "Flowster Studio RestAPI Client", Hash = ClientHash }, token).Result;
            int clientId = int.Parse(client.Content.ReadAsStringAsync().Result);
            var stored = _api.PostJson("api/Settings/SetClientToken",
                new { ClientId = clientId, UserId = userId, Password = NorreLor.StringOperations.GenerateRestAPIToken(ClientPassword) }, token).Result;
            Assert.Equal("true", stored.Content.ReadAsStringAsync().Result);
        }

        Rest2.Tests.Workflow ConnectToGVManager(string password) => Rest2.Tests.Workflow.Run(new ConnectToGVManager
        {
            RestAPIAddress = Address, ClientHash = ClientHash, Username = ClientDomain + "\\" + ClientUser,
            Password = Encrypted(password), StopOnError = "No"
        });

        [Fact]
        public void ConnectToGVManager_refuses_a_wrong_password()
        {
            StoreRestApiClient();
            var connect = ConnectToGVManager("wrong");
            Assert.Null(connect["Connection"]);
            Assert.Contains("An error occured trying to get the access token: ", connect.AllTracked);
        }

        [Fact]
        public void GVManager_activities_add_and_delete_a_folder_a_variable_and_an_attribute()
        {
            StoreRestApiClient();
            var connect = ConnectToGVManager(ClientPassword);
            var connection = connect["Connection"];
            Assert.True(connection is RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI.RALVIDORRestAPISession, connect.AllTracked);
            var session = new InArgument<object>(c => connection);
            string folderName = "Ops" + ClientHash.Substring(0, 8);

            var folder = Rest2.Tests.Workflow.Run(new AddGVFolder { Connection = session, FolderName = folderName, Description = "Operations", StopOnError = "No" });
            Assert.True((bool)folder["Output"], folder.AllTracked + "\n" + string.Join("\n", _api.Logged));
            int folderId = (int)folder["OutputId"];
            var variable = Rest2.Tests.Workflow.Run(new AddGlobalVariable
            {
                Connection = session, FolderID = folderId, VariableName = "ServiceAccount", VariableValue = "svc-flowster", VariableType = "Text", StopOnError = "No"
            });
            Assert.True((bool)variable["Output"], variable.AllTracked);
            int variableId = (int)variable["OutputId"];
            var attribute = Rest2.Tests.Workflow.Run(new AddGVAttribute
            {
                Connection = session, GlobalVariableID = variableId, AttributeName = "Port", AttributeValue = "5432", AttributeType = "Text", StopOnError = "No"
            });
            Assert.True((bool)attribute["Output"], attribute.AllTracked);
            int attributeId;
            using (var tenant = _api.Tenant())
            {
                Assert.Equal(folderName, tenant.GvFolder.Single(f => f.Id == folderId).Name);
                Assert.Equal("svc-flowster", tenant.GvVariable.Single(v => v.Id == variableId).Value);
                attributeId = tenant.GvAttribute.Single(a => a.IdGvVariable == variableId && a.Name == "Port").Id;
            }

            Assert.True((bool)Rest2.Tests.Workflow.Run(new DeleteGVAttribute { Connection = session, AttributeID = attributeId, StopOnError = "No" })["Output"]);
            Assert.True((bool)Rest2.Tests.Workflow.Run(new DeleteGlobalVariable { Connection = session, VariableID = variableId, StopOnError = "No" })["Output"]);
            Assert.True((bool)Rest2.Tests.Workflow.Run(new DeleteGVFolder { Connection = session, FolderID = folderId, StopOnError = "No" })["Output"]);
            using (var tenant = _api.Tenant())
            {
                Assert.False(tenant.GvAttribute.Any(a => a.Id == attributeId));
                Assert.False(tenant.GvVariable.Any(v => v.Id == variableId));
                Assert.False(tenant.GvFolder.Any(f => f.Id == folderId));
            }
        }

        static InArgument<object> NoSession => new InArgument<object>(context => null);

        [Fact]
        public void GVManager_delete_activities_refuse_a_negative_id_before_any_call()
        {
            // The checks the activities make before their request.
            Assert.Contains("Please specify a valid 'FolderID'", Rest2.Tests.Workflow.Run(new DeleteGVFolder { Connection = NoSession, FolderID = -1, StopOnError = "No" }).AllTracked);
            Assert.Contains("Please specify a valid 'VariableID'", Rest2.Tests.Workflow.Run(new DeleteGlobalVariable { Connection = NoSession, VariableID = -1, StopOnError = "No" }).AllTracked);
            Assert.Contains("Please specify a valid 'AttributeID'", Rest2.Tests.Workflow.Run(new DeleteGVAttribute { Connection = NoSession, AttributeID = -1, StopOnError = "No" }).AllTracked);
        }
    }
}
