/*
 * An AuthorizeAttribute subclass that adds only a private HasWorkflowRights prefix constant.
 */
using Microsoft.AspNetCore.Authorization;

namespace RALVIDOR.Flowster.RestApi.Authorization.HasWorkflowRights
{
    public class HasWorkflowRightsAuthorizeAttribute : AuthorizeAttribute 
    {
        private const string POLICY_PREFIX = "HasWorkflowRights";
    }
}
