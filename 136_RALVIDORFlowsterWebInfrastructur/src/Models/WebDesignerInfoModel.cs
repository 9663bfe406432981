/*
 * Bundles what a web workflow designer session needs. The caller's REST address, tenant, client
 * hash and tokens are copied from AppSettings, alongside the workflow id, the user id and whether
 * the workflow is new.
 */
using System;

namespace RALVIDOR.Flowster.Web.Infrastructure.Models
{
    public class WebDesignerInfoModel
    {
        public int UserId { get; set; }
        public string RestApiAddress { get; set; }
        public int TenantId { get; set; }
        public string ClientHash { get; set; }
        public string AccessToken { get; set; }
        public string ExternalAccessToken { get; set; }
        public string ExternalId { get; set; }
        public int WorkflowId { get; set; }
        public Guid UniqueGuid { get; set; }
        public bool isNewWorkflow { get; set; }

        public WebDesignerInfoModel(AppSettings appsettings, int workflowId, int userId, bool isNewWf)
        {
            WorkflowId = workflowId;
            UserId = userId;
            RestApiAddress = appsettings.RestApiAddress;
            TenantId = appsettings.TenantId;
            ClientHash = appsettings.ClientHash;
            AccessToken = appsettings.AccessToken;
            ExternalAccessToken = appsettings.ExternalAccessToken;
            ExternalId = appsettings.ExternalId;
            // A new Guid is made on every construction, so two sessions built for the same
            // workflow still get distinct values.
            UniqueGuid = Guid.NewGuid();
            isNewWorkflow = isNewWf;
        }
    }
}
