using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WebserviceManagementService;
using Xunit;

namespace Services.Tests
{
    public class WebservicesTests
    {
        // A workflow published as a web service is listed (for its host), takes its IIS details
        // and users, and is withdrawn again.
        [Fact]
        public async Task A_workflow_published_as_a_web_service_is_listed_updated_secured_and_deleted()
        {
            using (var dbs = new ServiceDatabases())
            {
                int timestampId = dbs.AddWorkflow("Reset password");
                WorkflowTimestampDto workflow;
                using (var tenant = dbs.Tenant())
                    workflow = new WorkflowTimestampDto(tenant.WfTimestamp.Include(t => t.WfVersion).ThenInclude(v => v.WfDisplayName).ThenInclude(d => d.Category).Single(t => t.Id == timestampId));
                int userId;
                using (var tenant = dbs.Tenant())
                {
                    var user = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild { Identifier = "jdoe", DisplayName = "John Doe", Domain = "CORP" };
                    tenant.GroupChild.Add(user);
                    tenant.SaveChanges();
                    userId = user.Id;
                }
                var service = new WebserviceManagementService(dbs.Tenant());

                Assert.True(await service.AddWebserviceWorkflow(workflow, "127.0.0.1"));
                var published = (await new WebserviceManagementService(dbs.Tenant()).GetWebservices()).Single();
                Assert.Equal("Reset password", published.Name);
                Assert.Equal(timestampId, published.IdWfTimestamp);
                Assert.False(published.Status);

                published.Status = true;
                published.Port = 8081;
                published.ServicePath = "/flowster/resetpassword";
                published.WebserviceUsers.Add(new WebserviceUserDto { IdGroupChild = userId, IdWebservice = published.Id });
                Assert.True(await service.UpdateWebServiceWorkflow(published));
                Assert.True(await service.SaveWebserviceSecurity(published));

                var onHost = new WebserviceManagementService(dbs.Tenant()).GetWebservices("127.0.0.1").Single();
                Assert.True(onHost.Status);
                Assert.Equal(8081, onHost.Port);
                Assert.Empty(new WebserviceManagementService(dbs.Tenant()).GetWebservices("10.0.0.9"));
                using (var tenant = dbs.Tenant())
                    Assert.Equal(userId, tenant.WebServiceUser.Single().IdGroupChild);

                Assert.True(await service.SaveWebserviceSecurity(new WebserviceInstanceDto(new RALVIDOR.Flowster.DAL.DtoLibrary.Database.WebService { Id = published.Id })));
                Assert.True(await service.DeleteWebServiceWorkflow(published));
                Assert.Empty(await new WebserviceManagementService(dbs.Tenant()).GetWebservices());
            }
        }
    }
}
