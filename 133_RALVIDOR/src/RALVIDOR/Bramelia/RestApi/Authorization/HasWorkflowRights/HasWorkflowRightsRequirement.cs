/*
 * An empty marker requirement; HasWorkflowRightsAuthorizationHandler performs the whole check.
 */
using Microsoft.AspNetCore.Authorization;

namespace RALVIDOR.Flowster.RestApi.Authorization.HasWorkflowRights
{ 
    public class HasWorkflowRightsRequirement : IAuthorizationRequirement
    {
    }
}
