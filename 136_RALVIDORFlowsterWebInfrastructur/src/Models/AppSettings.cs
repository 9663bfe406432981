/*
 * Holds the signed-in session's identity, tenant, permissions, REST address and tokens, and can
 * copy itself. Expiration, UserName and CurrentUserId start empty, and TenantId starts at -1.
 * PermissionNames starts as an empty list, while Roles and the remaining strings start null.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Models
{
    using System;
    using System.Collections.Generic;

    public class AppSettings : ICloneable
    {
        public string Expiration { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string CurrentUserId { get; set; } = string.Empty;
        public int TenantId { get; set; } = -1;

        public AppSettings() {
            PermissionNames = new List<string>();
        }

        public List<string> PermissionNames { get; set; }
        public string Domain { get; set; }
        public string RestApiAddress { get; set; }
        public List<string> Roles { get; set; }
        public string ClientHash { get; set; }
        public string AccessToken { get; set; }
        public string ExternalAccessToken { get; set; }
        public string ExternalId { get; set; }

        /// <summary>
        /// Copies every property into a new object. The PermissionNames and Roles lists are shared
        /// by reference, so adding to one object's list changes the other's as well.
        /// </summary>
        public object Clone()
        {
            return new AppSettings()
            {
                AccessToken = this.AccessToken,
                ExternalAccessToken = this.ExternalAccessToken,
                ExternalId = this.ExternalId,
                ClientHash = this.ClientHash,
                CurrentUserId = this.CurrentUserId,
                Domain = this.Domain,
                Expiration = this.Expiration,
                PermissionNames = this.PermissionNames,
                RestApiAddress = this.RestApiAddress,
                Roles = this.Roles,
                TenantId = this.TenantId,
                UserName = this.UserName
            };
        }
    }
}
