/*
 * Holds a provider entry with its id, type, tenant, display name and icon.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class GetProviderTypeViewModel
    {
        /// <summary>
        /// This is the only constructor, so every instance built in code must supply all five
        /// values; the provider argument is stored in ProviderType.
        /// </summary>
        public GetProviderTypeViewModel(int id, int provider, string tenant, string displayName, byte[] icon)
        {
            this.Id = id;
            this.ProviderType = provider;
            this.Tenant = tenant;
            this.DisplayName = displayName;
            this.Icon = icon;
        }
        public string Tenant { get; set; }
        public int ProviderType { get; set; }
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public byte[] Icon { get; set; }
    }
}
