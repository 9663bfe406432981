using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EventingManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Xunit;

namespace Services.Tests
{
    public class EventingTests
    {
        // A webhook listener starts a workflow; it is found by its guid, and its calls are logged
        // with the status the workflow answered.
        [Fact]
        public async Task A_listener_is_added_read_back_found_by_its_guid_and_its_calls_logged()
        {
            using (var dbs = new ServiceDatabases())
            {
                int timestampId = dbs.AddWorkflow("Create user");
                int displayNameId, typeId, authenticationId;
                using (var tenant = dbs.Tenant())
                {
                    displayNameId = tenant.WfTimestamp.Where(t => t.Id == timestampId).Select(t => t.WfVersion.IdWfDisplayName).Single();
                    var type = new EventListenerType { Name = "Webhook" };
                    var authentication = new EventAuthentication { Name = "Basic", Code = "basic" };
                    tenant.EventListenerType.Add(type);
                    tenant.EventAuthentication.Add(authentication);
                    tenant.SaveChanges();
                    typeId = type.Id;
                    authenticationId = authentication.Id;
                }
                var service = new EventingManagementService(dbs.Tenant(), dbs.Logging());
                string guid = Guid.NewGuid().ToString();

                Assert.True(await service.AddEvent(new EventVM { Name = "New hire", IdAuthentication = authenticationId, IdWF = displayNameId, EventType = typeId, TypeConfig = "{}", guid = guid }));

                var listener = (await new EventingManagementService(dbs.Tenant(), dbs.Logging()).GetAllEvents()).Single();
                Assert.Equal("New hire", listener.Name);
                Assert.Equal("Webhook", listener.TypeName);
                Assert.Equal("Create user", listener.WFDisplayName);
                Assert.Equal("IT", listener.WFCategory);
                Assert.Equal(displayNameId, await service.GetWFidFromEventGuid(guid));
                Assert.Equal(listener.Id, await service.GetEventIdFromEventGuid(guid));
                Assert.Equal("basic", (await service.GetAuthentications()).Single().Code);

                await service.EventLogs(200, "{\"WfGuid\":\"x\",\"WfStatusCode\":500,\"Message\":\"failed\"}", DateTime.Now, listener.Id, "POST /api/Eventing/" + guid + " HTTP/1.1");
                var log = (await new EventingManagementService(dbs.Tenant(), dbs.Logging()).GetLogsFromEvent(listener.Id)).Single();
                Assert.Equal(500, log.Status);
                Assert.Equal(displayNameId, log.wfId);
            }
        }
    }
}
