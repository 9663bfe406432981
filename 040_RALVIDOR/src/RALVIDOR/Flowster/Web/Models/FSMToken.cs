/*
 * Carries a token with its expiry, user details, tenant and permission names. Expiration and
 * Licensed are kept as strings, not parsed types.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models
{
    public class FSMToken
    {
        public string Token { get; set; }
        public string Expiration { get; set; }
        public string UserCompleteName { get; set; }
        public string CurrentUserId { get; set; }
        public string TenantId { get; set; }
        public List<string> PermissionNames { get; set; }
        public string Licensed { get; set; }
    }
}
