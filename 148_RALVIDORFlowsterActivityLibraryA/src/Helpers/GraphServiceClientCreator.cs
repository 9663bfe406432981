using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Net.Http.Headers;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Helpers
{
    /// <summary>
    /// Creates the Graph client of a connection: each request carries an app-only token that the
    /// connection's client id gets from its tenant with the certificate, or else the client secret.
    /// </summary>
    public static class GraphServiceClientCreator
    {
        private static readonly string[] Scopes = new string[] { "https://graph.microsoft.com/.default" };

        public static GraphServiceClient CreateGraphServiceClient(AzureADConnectionToken azureADConnectionToken)
        {
            try
            {
                var builder = ConfidentialClientApplicationBuilder.Create(azureADConnectionToken.ClientId)
                    .WithTenantId(azureADConnectionToken.TenantId);
                IConfidentialClientApplication confidentialClientApplication = azureADConnectionToken.Certificate != null
                    ? builder.WithCertificate(azureADConnectionToken.Certificate).Build()
                    : builder.WithClientSecret(azureADConnectionToken.ClientSecret).Build();

                return new GraphServiceClient(new DelegateAuthenticationProvider(async (requestMessage) =>
                {
                    var authResult = await confidentialClientApplication
                        .AcquireTokenForClient(Scopes)
                        .ExecuteAsync();

                    requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authResult.AccessToken);
                }));
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'CreateGraphServiceClient'", ex);
            }
        }
    }
}
