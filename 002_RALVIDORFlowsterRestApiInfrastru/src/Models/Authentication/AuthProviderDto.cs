/*
 * Maps authentication provider settings between the AuthProvider entity and the API model through
 * two explicit casts. Inside the DTO the client secret is held only in encrypted form. The setter
 * encrypts with AES and the getter decrypts, both using the same value from Globals.GetString, so
 * a secret assigned and read back gives the original text.
 */
using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication
{
    public class AuthProviderDto
    {
        /// <summary>
        /// Backing store for ClientSecret; every assignment goes through the setter, so this holds
        /// ciphertext rather than the plain secret.
        /// </summary>
        private string _clientSecret;

        public int Id { get; set; }
        public byte[] Icon { get; set; }
        public AuthProviderType ProviderType { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string CallbackUrl { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public bool ShowProviderOnLogin { get; set; }
        public int? AdDomainId { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string CreatedBy { get; set; }

        public OpenIdconfigure OpenIDConfiguration { get; set; }

        public string ClientSecret
        {
            get => Decrypt.WithAES(_clientSecret, Globals.GetString(Globals.lsb));
            set => _clientSecret = Encrypt.WithAES(value, Globals.GetString(Globals.lsb));
        }

        /// <summary>
        /// ClientSecret is assigned through the DTO's setter, so the entity's value is encrypted on
        /// the way in. OpenIDConfiguration is not carried in either direction.
        /// </summary>
        public static explicit operator AuthProviderDto(AuthProvider provider)
        {
            return new AuthProviderDto()
            {
                Id = provider.Id,
                Icon = provider.Icon,
                AdDomainId = provider.AdDomainId,
                CallbackUrl = provider.CallbackUrl,
                ClientId = provider.ClientId,
                ClientSecret = provider.ClientSecret,
                DisplayName = provider.DisplayName,
                Name = provider.Name,
                ProviderType = (AuthProviderType)provider.ProviderType,
                ShowProviderOnLogin = provider.ShowProviderOnLogin,
                TenantId = provider.TenantId,
                CreatedAt = provider.CreatedAt,
                CreatedBy = provider.CreatedBy
            };
        }

        /// <summary>
        /// Reading provider.ClientSecret goes through the getter, so the entity receives the
        /// decrypted text, not the stored ciphertext. ProviderType is cast by numeric value between
        /// two enums, so both must keep matching numbers.
        /// </summary>
        public static explicit operator AuthProvider(AuthProviderDto provider)
        {
            return new AuthProvider()
            {
                Id = provider.Id,
                Icon = provider.Icon,
                AdDomainId = provider.AdDomainId,
                CallbackUrl = provider.CallbackUrl,
                ClientId = provider.ClientId,
                ClientSecret = provider.ClientSecret,
                DisplayName = provider.DisplayName,
                Name = provider.Name,
                ProviderType = (DAL.DtoLibrary.Database.Enums.AuthProviderType)provider.ProviderType,
                ShowProviderOnLogin = provider.ShowProviderOnLogin,
                TenantId = provider.TenantId,
                CreatedAt = provider.CreatedAt,
                CreatedBy = provider.CreatedBy,
            };
        }
    }
}
