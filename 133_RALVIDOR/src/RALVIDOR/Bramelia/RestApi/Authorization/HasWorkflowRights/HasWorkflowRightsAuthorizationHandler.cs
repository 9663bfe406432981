/*
 * Decides the workflow-rights requirement from the ClientHash, Domain and UserName request headers
 * of the current filter context. It asks the user management service whether that combination has
 * rights, blocking on the answer, and records the result in HasRights.
 */
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Filters;

namespace RALVIDOR.Flowster.RestApi.Authorization.HasWorkflowRights
{
    public class HasWorkflowRightsAuthorizationHandler : AuthorizationHandler<HasWorkflowRightsRequirement>
    {
        private readonly IUserManagementService _userManagementService;

        public HasWorkflowRightsAuthorizationHandler(IUserManagementService userManagementService)
        {
            _userManagementService = userManagementService;
        }

        public bool HasRights { get; private set; }

        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, HasWorkflowRightsRequirement requirement)
        {
            var currentContext = context.Resource as AuthorizationFilterContext;
            var httpContext = currentContext.HttpContext;
            // Header keys are compared with ==, so the match is case-sensitive; a missing header
            // yields a default pair whose Key is null, which the check below uses to test
            // presence.
            var clientHashHeader = httpContext.Request.Headers.FirstOrDefault(h => h.Key == "ClientHash");
            var domainHeader = httpContext.Request.Headers.FirstOrDefault(h => h.Key == "Domain");
            var userNameHeader = httpContext.Request.Headers.FirstOrDefault(h => h.Key == "UserName");
            var userName = "";
            userName = GlobalData.Instance.DecodeUser(userNameHeader.Value);

            // If any of the three headers is absent, the handler neither succeeds nor fails, so
            // the requirement stays unmet unless another handler succeeds.
            if (clientHashHeader.Key != null && domainHeader.Key != null && userNameHeader.Key != null)
            {
                HasRights = _userManagementService.CheckUserRights(clientHashHeader.Value, domainHeader.Value, userName).GetAwaiter().GetResult();

                if (HasRights)
                {
                    context.Succeed(requirement);
                }
                else
                {
                    // Fail marks the whole authorization as failed, not only this requirement.
                    context.Fail();
                }
            }
            return Task.CompletedTask;
        }
    }
}
