/*
 * Puts a login provider record and its domain connection settings into one form model. The
 * provider fields come first, then the same domain fields that AdDomainViewModel holds.
 */
using System;

namespace RALVIDOR.Flowster.Web.Models
{
    public class CreateAdProviderViewModel
    {
        public int Id { get; set; }
        public byte[] Icon { get; set; }
        public int ProviderType { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string ShowProviderOnLogin { get; set; }
        /// <summary>
        /// Nullable, so a provider with no linked domain id can be held.
        /// </summary>
        public int? AdDomainId { get; set; }
        /// <summary>
        /// Stays null until a creation time is assigned.
        /// </summary>
        public DateTime? CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public string FQDN { get; set; }
        public string ShortName { get; set; }
        public string LDAP { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool? IsMachineDomain { get; set; }
        public string UseSSL { get; set; }
        public string SiteName { get; set; }
        public string Host { get; set; }
        public string SearchScope { get; set; }
    }
}
