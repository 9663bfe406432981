/*
 * Resolves authorization policies by name. Any name beginning with HasWorkflowRights, in any
 * letter case, gets a newly built policy requiring HasWorkflowRightsRequirement, which the
 * workflow-rights handler then decides. Every other name, and the default policy, come from a
 * standard provider built on the same options.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.RestApi.Authorization.HasWorkflowRights
{
    public class HasWorkflowRightsPolicyProvider : IAuthorizationPolicyProvider
    {
        private const string POLICY_PREFIX = "HasWorkflowRights";
        public DefaultAuthorizationPolicyProvider FallbackPolicyProvider { get; }

        public HasWorkflowRightsPolicyProvider(IOptions<AuthorizationOptions> options)
        {
            FallbackPolicyProvider = new DefaultAuthorizationPolicyProvider(options);
        }

        public Task<AuthorizationPolicy> GetDefaultPolicyAsync() => FallbackPolicyProvider.GetDefaultPolicyAsync();

        public Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
        {
            // For example, "hasworkflowrights:edit" matches, because only the prefix is compared
            // and case is ignored.
            if (policyName.StartsWith(POLICY_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
                var policy = new AuthorizationPolicyBuilder();
                policy.AddRequirements(new HasWorkflowRightsRequirement());
                return Task.FromResult(policy.Build());
            }
            return FallbackPolicyProvider.GetPolicyAsync(policyName);
        }
    }
}
