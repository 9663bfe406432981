using Microsoft.AspNetCore.Authorization;

namespace RALVIDOR.Bramelia.RestApi.Authorization.HasWorkflowRights
{ 
    public class HasWorkflowRightsRequirement : IAuthorizationRequirement
    {
    }
}
