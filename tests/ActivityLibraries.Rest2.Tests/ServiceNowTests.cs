using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities;
using Xunit;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>
    /// 123, ServiceNow: the client fixes the address (https://{instance}.service-now.com/), so the
    /// calls are joined only; the check the activities make on their connection runs here.
    /// </summary>
    public class ServiceNowTests
    {
        [Fact]
        public void IncidentManagement_refuses_a_connection_that_is_no_ServiceNow_client()
        {
            var run = Workflow.Run(new IncidentManagement { Action = IncidentAction.Get, StopOnError = "No" },
                new Dictionary<string, object> { { "Connection", "not a client" }, { "IncidentId", "INC0010001" } });

            Assert.Contains(run.Tracked("Error"), t => t.Contains("Connection is not a valid ServiceNowClient object"));
            Assert.Null(run["Result"]);
        }
    }
}
