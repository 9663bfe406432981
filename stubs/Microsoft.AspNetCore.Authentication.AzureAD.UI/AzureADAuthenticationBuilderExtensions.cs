// Stand-in for Microsoft.AspNetCore.Authentication.AzureAD.UI: the "AzureADBearer" scheme, a JWT
// bearer scheme whose authority is the Azure AD instance and tenant and whose audience is the
// application's client id (bound from the configuration section the caller names).
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.AspNetCore.Authentication.AzureAD.UI
{
    public static class AzureADDefaults
    {
        public const string BearerAuthenticationScheme = "AzureADBearer";
    }

    public class AzureADOptions
    {
        public string Instance { get; set; }
        public string Domain { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
    }
}

namespace Microsoft.AspNetCore.Authentication
{
    using Microsoft.AspNetCore.Authentication.AzureAD.UI;

    public static class AzureADAuthenticationBuilderExtensions
    {
        public static AuthenticationBuilder AddAzureADBearer(this AuthenticationBuilder builder, Action<AzureADOptions> configureOptions)
        {
            var azureAD = new AzureADOptions();
            configureOptions(azureAD);
            return builder.AddJwtBearer(AzureADDefaults.BearerAuthenticationScheme, options =>
            {
                if (!string.IsNullOrEmpty(azureAD.Instance) && !string.IsNullOrEmpty(azureAD.TenantId))
                    options.Authority = azureAD.Instance.TrimEnd('/') + "/" + azureAD.TenantId;
                options.Audience = azureAD.ClientId;
            });
        }
    }
}
