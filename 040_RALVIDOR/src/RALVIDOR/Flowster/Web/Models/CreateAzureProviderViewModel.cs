/*
 * Holds the form fields of a login provider that uses a tenant, client id and client secret, next
 * to the common provider fields also found in CreateAdProviderViewModel.
 */
using System;

namespace RALVIDOR.Flowster.Web.Models
{
    public class CreateAzureProviderViewModel
    {
        public int Id { get; set; }
        public byte[] Icon { get; set; }
        public int ProviderType { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string CallbackUrl { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string ShowProviderOnLogin { get; set; }
        /// <summary>
        /// Nullable like CreatedAt, so either can be left unset.
        /// </summary>
        public int? AdDomainId { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string CreatedBy { get; set; }
    }
}
