/*
 * Reads the tenant's subscribed license SKUs from Microsoft Graph and assigns or removes them for
 * users and groups. Each public Graph method builds its own MSAL confidential client from the
 * stored AzureADConnectionToken, preferring the certificate over the secret, and wraps it in a
 * GraphServiceClient whose authentication delegate fetches an app-only token for every request.
 * The flatten methods take the SKU list from GetListOfSkus and turn each SKU or service plan into
 * a list of name/value strings by reflecting over properties whose type is in serializedTypes.
 * Failures for single users or groups are collected or logged rather than thrown, so the remaining
 * targets are still processed.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes
{
    public class AzureADLicenseService : IAzureADLicenseService
    {
        /// <summary>
        /// The .default scope asks for the application permissions the app registration has been
        /// granted for Graph, which the client-credentials call in CreateGraphServiceClient needs.
        /// </summary>
        private static readonly string[] Scopes = new[] { "https://graph.microsoft.com/.default" };
        /// <summary>
        /// Property types copied by GetPropertiesAsString. The match is exact type equality, so
        /// properties of any other type, such as bool, long, enums, lists or nested objects, are
        /// left out of the flattened rows.
        /// </summary>
        private static readonly Type[] serializedTypes = new[]
        {
            typeof(String),
            typeof(int),
            typeof(int?),
            typeof(double),
            typeof(double?),
            typeof(float),
            typeof(float?),
            typeof(Guid),
            typeof(Guid?)
        };

        private AzureADConnectionToken AzureADConnectionToken { get; set; }

        /// <summary>
        /// Initialize AzureADLicenseService.
        /// </summary>
        /// <param name="azureADConnectionToken"></param>
        public AzureADLicenseService(AzureADConnectionToken azureADConnectionToken)
        {
            AzureADConnectionToken = azureADConnectionToken;
        }

        /// <summary>
        /// Returns a list of all existing "subscribed sku's".
        /// </summary>
        /// <returns>List<SubscribedSku></returns>
        public async Task<List<SubscribedSku>> GetListOfSkus()
        {
            var confidentialClientApplication = CreateConfidentialClientApplication();

            var graphServiceClient = CreateGraphServiceClient(confidentialClientApplication);

            // Only the page returned by this single request is read; no further pages are
            // requested.
            var result1 = await graphServiceClient.SubscribedSkus
                .Request()
                .GetAsync();

            var result = result1?.ToList();

            // A null response becomes an empty list so callers can iterate without a null check.
            return result == null ? new List<SubscribedSku>() : result;
        }

        /// <summary>
        /// Produces one row per SKU: its scalar properties followed by those of PrepaidUnits with a
        /// PrePaidUnits_ prefix, e.g. a PrepaidUnits Enabled value of 25 becomes
        /// (PrePaidUnits_Enabled, 25). Both skus and each sku.PrepaidUnits must be non-null,
        /// because GetPropertiesAsString calls GetType on the object it is given.
        /// </summary>
        public async Task<List<List<KeyValuePair<string, string>>>> FlattenSkusAsKeyValuePairs(List<SubscribedSku> skus)
        {
            var returnValue = new List<List<KeyValuePair<string, string>>>();
            foreach (var sku in skus)
            {
                var newSku = await GetPropertiesAsString(sku, serializedTypes);

                var preSku = await GetPropertiesAsString(sku.PrepaidUnits, serializedTypes);
                foreach (var pre in preSku)
                {
                    newSku.Add(new KeyValuePair<string, string>("PrePaidUnits_" + pre.Key, pre.Value));
                }
                returnValue.Add(newSku);
            }
            return returnValue;
        }

        /// <summary>
        /// Produces one row per service plan across all SKUs, so two SKUs with 3 and 4 plans give 7
        /// rows. Each row gets a sku_id entry so it can be matched back to its SKU; a null SkuId
        /// turns into an empty string there.
        /// </summary>
        public async Task<List<List<KeyValuePair<string, string>>>> FlattenSkusServicePlansAsKeyValuePairs(List<SubscribedSku> skus)
        {
            var returnValue = new List<List<KeyValuePair<string, string>>>();
            foreach (var sku in skus)
            {
                foreach (var skuServicePlan in sku.ServicePlans)
                {
                    var skuServicePlanList = await GetPropertiesAsString(skuServicePlan, serializedTypes);
                    skuServicePlanList.Add(new KeyValuePair<string, string>("sku_id", sku.SkuId.ToString()));
                    returnValue.Add(skuServicePlanList);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns one pair per public property whose type is in types, in the order reflection
        /// returns the properties; a null value is kept as a null string rather than dropped. It
        /// awaits nothing, so the task it returns is already complete.
        /// </summary>
        internal async Task<List<KeyValuePair<string, string>>> GetPropertiesAsString(object obj, Type[] types)
        {
            var retval = new List<KeyValuePair<string, string>>();
            var sku = obj.GetType();
            foreach (PropertyInfo property in sku.GetProperties())
            {
                if ((types.Any(x => property.PropertyType == x)))
                {
                    var value = property.GetValue(obj);
                    var name = property.Name;
                    retval.Add(new KeyValuePair<string, string>(name, value?.ToString()));
                }
            }
            return retval;
        }

        /// <summary>
        /// Creates a confidential client application
        /// </summary>
        /// <returns>IConfidentialClientApplication</returns>
        private IConfidentialClientApplication CreateConfidentialClientApplication()
        {
            try
            {
                // A certificate, when present, takes precedence and ClientSecret is ignored;
                // otherwise the secret is used. Builder errors are rethrown wrapped with the
                // method name.
                return AzureADConnectionToken.Certificate != null
                    ? ConfidentialClientApplicationBuilder.Create(AzureADConnectionToken.ClientId)
                    .WithTenantId(AzureADConnectionToken.TenantId)
                    .WithCertificate(AzureADConnectionToken.Certificate)
                    .Build()
                    : ConfidentialClientApplicationBuilder.Create(AzureADConnectionToken.ClientId)
                    .WithTenantId(AzureADConnectionToken.TenantId)
                    .WithClientSecret(AzureADConnectionToken.ClientSecret)
                    .Build();
            }
            catch(Exception ex)
            {
                throw new Exception("An error occured during 'CreateConfidentialClientApplication'", ex);
            }
        }

        /// <summary>
        /// Creates a new GraphServiceClient
        /// </summary>
        /// <param name="confidentialClientApplication"></param>
        /// <returns></returns>
        private GraphServiceClient CreateGraphServiceClient(IConfidentialClientApplication confidentialClientApplication)
        {
            // The delegate runs before every Graph request and sets a Bearer header from
            // AcquireTokenForClient; MSAL can serve the token from the application's cache, so
            // repeated requests through the same client need not contact the token endpoint each
            // time.
            var graphServiceClient = new GraphServiceClient(new DelegateAuthenticationProvider(async (requestMessage) =>
            {
                var authResult = await confidentialClientApplication
                .AcquireTokenForClient(Scopes)
                .ExecuteAsync();

                requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authResult.AccessToken);
            }));

            return graphServiceClient;
        }

        /// <summary>
        /// Adds an sku to users and/or groups.
        /// </summary>
        /// <param name="usernames"></param>
        /// <param name="groupIds"></param>
        /// <returns></returns>
        public async Task<List<string>> AddLicense(List<string> usernames, List<string> groupIds, Guid addedSkuId, List<Guid> disabledPlanIds)
        {
            // Returns one message per failed user or group; an empty list means every assignment
            // succeeded. Users are processed before groups, one request at a time.
            var errorList = new List<string>();

            var confidentialClientApplication = CreateConfidentialClientApplication();

            var graphServiceClient = CreateGraphServiceClient(confidentialClientApplication);

            // One assignment list is reused for every target: the given SKU with the listed
            // service plans switched off, sent with an empty removal list so nothing is
            // unassigned.
            var addLicenses = new List<AssignedLicense>
            {
                new AssignedLicense
                {
                    DisabledPlans = disabledPlanIds,
                    SkuId = addedSkuId
                }
            };

            foreach (var username in usernames)
            {
                try
                {
                    await graphServiceClient
                          .Users[username]
                          .AssignLicense(addLicenses, new List<Guid>())
                          .Request()
                          .PostAsync();
                }
                catch (Exception ex)
                {
                    errorList.Add("an error occured during 'AddLicense'. Could not set license for user '" + username + "' -> Exception: " + ex.Message);
                }
            }

            foreach (var groupId in groupIds)
            {
                try
                {
                    await graphServiceClient
                          .Groups[groupId]
                          .AssignLicense(addLicenses, new List<Guid>())
                          .Request()
                          .PostAsync();
                }
                catch (Exception ex)
                {
                    errorList.Add("an error occured during 'AddLicense'. Could not set license for group '" + groupId + "' -> Exception: " + ex.Message);
                }
            }

            return errorList;
        }

        /// <summary>
        /// Removes one or more licenses from users and/or groups.
        /// </summary>
        /// <param name="usernames"></param>
        /// <param name="groupIds"></param>
        /// <param name="removeSkuIds"></param>
        /// <returns></returns>
        public async Task<bool> RemoveLicenses(List<String> usernames, List<string> groupIds, List<Guid> removeSkuIds)
        {
            // Sends, for each user and then each group, an empty add list together with
            // removeSkuIds, so only removals happen. Failures are written to the console and the
            // loop continues, so the true result does not reflect individual failures.
            var confidentialClientApplication = CreateConfidentialClientApplication();

            var graphServiceClient = CreateGraphServiceClient(confidentialClientApplication);

            foreach (var username in usernames)
            {
                try
                {
                    await graphServiceClient
                        .Users[username]
                        .AssignLicense(new List<AssignedLicense>(),
                            removeSkuIds)
                        .Request()
                        .PostAsync();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            foreach(var groupId in groupIds)
            {
                try
                {
                    await graphServiceClient
                        .Groups[groupId]
                        .AssignLicense(new List<AssignedLicense>(),
                            removeSkuIds)
                        .Request()
                        .PostAsync();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return true;

        }
    }
}
