using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Designer;
using RALVIDOR.Flowster.Designer.Services;
using RestApi.Tests;
using Xunit;

namespace Designer.Tests
{
    // The Designer's REST client (AuthService, HttpClientService, WfManagementService) against the
    // REST API started for the class, as the login dialog and the workflow tree call it.
    public class DesignerRestClientTests : IClassFixture<RestApiHost>
    {
        readonly RestApiHost _api;

        public DesignerRestClientTests(RestApiHost api)
        {
            _api = api;
        }

        [Fact]
        public async Task Signs_in_and_lists_the_workflow_categories()
        {
            App.RestApiAddress = _api.Client.BaseAddress.ToString();
            RALVIDOR.Globals.TenantId = _api.TenantId;

            var signIn = await AuthService.GetTokenAsync(RestApiHost.UserName, RestApiHost.Password);
            Assert.True(string.IsNullOrEmpty(signIn.Exception), signIn.Exception);
            Assert.False(string.IsNullOrEmpty(signIn.Token.AccessToken));

            var tree = await new WfManagementService().GetWorkflowsTree();
            Assert.Contains(tree, category => category.Name == "IT");
        }
    }
}
