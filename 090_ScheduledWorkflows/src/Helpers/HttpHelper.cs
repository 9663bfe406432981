/*
 * Switches the tenant an HttpClient addresses by resetting its default X-Tenant-Id and
 * internal-marker headers.
 */
using System;
using System.Net.Http;

namespace ScheduledWorkflows.Helpers
{
    public static class HttpHelper
    {
        public static void ChangeTenantId(this HttpClient httpClient, int tenantId)
        {
            // Remove first because Add appends rather than replaces; default headers apply to all
            // later requests on this client.
            httpClient.DefaultRequestHeaders.Remove("X-Tenant-Id");
            httpClient.DefaultRequestHeaders.Add("X-Tenant-Id", tenantId.ToString());

            httpClient.DefaultRequestHeaders.Remove("__IsFromFlowsterInternal__");
            httpClient.DefaultRequestHeaders.Add("__IsFromFlowsterInternal__", String.Empty);
        }

    }
}
