/*
 * Checks that the stored credentials can reach Microsoft Graph by building a client through
 * GraphServiceClientCreator and listing subscriptions. Any failure is rethrown wrapped in an
 * Exception naming TestConnection, so a false result comes only from a null response.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using Microsoft.Graph;
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes
{
    public class AzureADConnector : IAzureADConnector
    {
        private AzureADConnectionToken AzureADConnectionToken { get; set; }

        /// <summary>
        /// Initialize AzureADConnector.
        /// </summary>
        /// <param name="azureADConnectionToken"></param>
        public AzureADConnector(AzureADConnectionToken azureADConnectionToken)
        {
            AzureADConnectionToken = azureADConnectionToken;
        }

        /// <summary>
        /// 
        /// Tests the connection with Azure AD.
        /// 
        /// </summary>
        /// <returns>bool</returns>
        public async Task<bool> TestConnection()
        {
            bool result = false;

            try
            {
                // Listing subscriptions serves only as a probe; the returned items are ignored and
                // only a non-null page counts as success.
                var response = await GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken)?.Subscriptions?.Request().GetAsync();
                    

                if (response != null)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'TestConnection'", ex);
            }

            return result;
        }
    }
}
