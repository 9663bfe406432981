using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class AuthProvider
    {
        public int Id { get; set; }
        public byte[] Icon { get; set; }
        public AuthProviderType ProviderType { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string CallbackUrl { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public bool ShowProviderOnLogin { get; set; }
        public int? AdDomainId { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string CreatedBy { get; set; }
    }
}
