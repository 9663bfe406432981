/*
 * Wraps Microsoft Graph group operations for a tenant: reading group attributes, creating groups
 * (optionally with directory role assignments), adding and removing members and owners, deleting
 * groups, and listing groups, members, owners and parent groups. Every public method builds a
 * fresh Graph client from the stored connection token, makes one or more calls, and rethrows any
 * failure as a generic Exception whose message names the method, with the original error as inner
 * exception. Boolean methods therefore return true or throw; they do not report failure through
 * false. The role-assigning overload of CreateSecurityGroup uses raw HTTP against the beta
 * endpoints with its own MSAL token. Bulk member and owner additions are split into chunks by the
 * Batch helper.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes
{
    /// <summary>
    /// Holds only the connection token, so one instance can serve repeated calls, each of which
    /// creates its own Graph client.
    /// </summary>
    public class AzureADGroupService : IAzureADGroupService
    {

        /// <summary>
        /// The ".default" scope asks MSAL for an app-only token carrying the application
        /// permissions already granted to the client ID, as client-credential flows require.
        /// </summary>
        private static readonly string[] Scopes = new string[] { "https://graph.microsoft.com/.default" };

        /// <summary>
        /// Supplies tenant ID, client ID and either a certificate or a client secret; the
        /// role-assigning overload reads these fields directly, while the other methods pass the
        /// whole object to GraphServiceClientCreator.
        /// </summary>
        private AzureADConnectionToken AzureADConnectionToken { get; set; }
        public AzureADGroupService(AzureADConnectionToken azureADConnectionToken)
        {
            this.AzureADConnectionToken = azureADConnectionToken;
        }

        /// <summary>
        /// Fetches one group by its object ID and flattens its non-null properties into name/value
        /// pairs; a null group gives an empty list rather than null.
        /// </summary>
        public async Task<List<KeyValuePair<string, string>>> GetGroupAttributesByGroupID(string groupId)
        {
            List<KeyValuePair<string, string>> result = null;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                Group group = await graphClient.Groups[groupId].Request().GetAsync();

                if (group != null)
                {
                    result = AddGroupAttributesToList(group);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetGroupAttributesByGroupID'", ex);
            }
            return result ?? new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Uses a startswith filter, so the first group in the result may be any group whose
        /// display name begins with the input, not necessarily an exact match; no match yields an
        /// empty list.
        /// </summary>
        public async Task<List<KeyValuePair<string, string>>> GetGroupAttributesByGroupName(string groupName)
        {
            List<KeyValuePair<string, string>> result = null;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                // Doubling single quotes keeps the OData string literal intact, e.g. O'Neil
                // becomes 'O''Neil'; a null name produces startswith(displayName,'').
                var groups = await graphClient.Groups.Request().Filter($"startswith(displayName,'{groupName?.Replace("'", "''")}')").GetAsync();

                if (groups != null && groups.Count > 0)
                {
                    result = AddGroupAttributesToList(groups.FirstOrDefault());
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetGroupAttributesByGroupName'", ex);
            }
            return result ?? new List<KeyValuePair<string, string>>();

        }

        /// <summary>
        /// Posts the caller-built Group as-is and returns the new object ID, or an empty string if
        /// Graph returns no group or no ID.
        /// </summary>
        public async Task<string> CreateSecurityGroup(Group group)
        {
            string result = string.Empty;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                Group createdGroup = await graphClient.Groups.Request().AddAsync(group);

                if (createdGroup != null)
                {
                    result = createdGroup.Id;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'CreateSecurityGroup'", ex);
            }
            return result ?? string.Empty;
        }


        /// <summary>
        /// Creates the group first, then assigns each named directory role to it, so if a role step
        /// throws, the group already exists but the caller only receives the exception, not its ID.
        /// </summary>
        public async Task<string> CreateSecurityGroup(Group group, List<string> assignedRoles)
        {
            string result = string.Empty;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                // The group ID returned here becomes the principalId of every role assignment
                // posted below.
                Group createdGroup = await graphClient.Groups.Request().AddAsync(group);

                HttpClient client = new HttpClient();

                AuthenticationResult bearer;

                // A certificate takes precedence; the client secret is used only when no
                // certificate is set.
                if (AzureADConnectionToken.Certificate != null)
                {
                    bearer = await ConfidentialClientApplicationBuilder
                            .Create(AzureADConnectionToken.ClientId)
                            .WithTenantId(AzureADConnectionToken.TenantId)
                            .WithCertificate(AzureADConnectionToken.Certificate)
                            .Build()
                            .AcquireTokenForClient(Scopes)
                            .ExecuteAsync();
                }
                else
                {
                    bearer = await ConfidentialClientApplicationBuilder
                            .Create(AzureADConnectionToken.ClientId)
                            .WithTenantId(AzureADConnectionToken.TenantId)
                            .WithClientSecret(AzureADConnectionToken.ClientSecret)
                            .Build()
                            .AcquireTokenForClient(Scopes)
                            .ExecuteAsync();
                }

                MediaTypeWithQualityHeaderValue contentType = new MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(contentType);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearer.AccessToken);

                // Null or empty role lists skip all role work and the method behaves like the
                // single-argument overload.
                if (assignedRoles != null && assignedRoles.Count > 0)
                {
                    foreach (string role in assignedRoles)
                    {
                        // Looks up the role definition by exact display name; the role name is
                        // quote-escaped the same way as the group filters.
                        string request = await (await client.GetAsync($"https://graph.microsoft.com/beta/roleManagement/directory/roleDefinitions?$filter=displayName+eq+'{role?.Replace("'", "''")}'")).Content.ReadAsStringAsync();
                        // The ID is cut from the raw JSON text rather than parsed, relying on "id"
                        // being followed directly by "description" in the response.
                        int indexOfStart = request.IndexOf("\"id\":");
                        int indexoOfEnd = request.IndexOf(",\"description\":");
                        // Offset 6 skips the 5 characters of "id": plus the opening quote, and
                        // subtracting 7 removes those 6 plus the closing quote; for
                        // "id":"abc","description": the start is 0, the end 10, giving
                        // Substring(6, 3) = abc. If the role is not found both IndexOf calls
                        // return -1, the length becomes -7 and Substring throws
                        // ArgumentOutOfRangeException, which the first catch turns into the
                        // invalid role message.
                        string roleId = request.Substring(indexOfStart + 6, indexoOfEnd - indexOfStart - 7);
                        Dictionary<string, string> values = new Dictionary<string, string>();
                        values.Add("principalId", createdGroup.Id);
                        values.Add("roleDefinitionId", roleId);
                        // A directoryScopeId of "/" scopes the assignment to the whole tenant.
                        values.Add("directoryScopeId", "/");

                        var settings = new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.All,
                            DateFormatString = "dd/MM/yyyy HH:mm:ss",
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                        };

                        var content = new StringContent(JsonConvert.SerializeObject(values, Formatting.Indented, settings),
                        Encoding.UTF8, "application/json");

                        // The response body is read but not checked, so a rejected assignment does
                        // not stop the loop or raise an error here.
                        string postingResult = await (await client.PostAsync("https://graph.microsoft.com/beta/roleManagement/directory/roleAssignments/", content)).Content.ReadAsStringAsync();

                    }
                }

                if (createdGroup != null)
                {
                    result = createdGroup.Id;
                }

            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new Exception("An error occured during 'CreateSecurityGroup'. Invalid role assignments: please check your input.", ex);
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'CreateSecurityGroup'", ex);
            }
            return result ?? string.Empty;
        }

        /// <summary>
        /// Adds the user as a member through the members reference collection; returns true on
        /// success, and any Graph error becomes a thrown exception.
        /// </summary>
        public async Task<bool> AddMemberToGroup(string groupId, string userId)
        {
            bool result = false;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                await graphClient.Groups[groupId].Members.References.Request().AddAsync(new DirectoryObject()
                {
                    Id = userId
                });

                result = true;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'AddMemberToGroup'", ex);
            }
            return result;
        }
        /// <summary>
        /// Same flow as AddMemberToGroup but against the owners reference collection.
        /// </summary>
        public async Task<bool> AddOwnerToGroup(string groupId, string userId)
        {
            bool result = false;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                await graphClient.Groups[groupId].Owners.References.Request().AddAsync(new DirectoryObject()
                {
                    Id = userId
                });

                result = true;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'AddOwnerToGroup'", ex);
            }
            return result;
        }

        /// <summary>
        /// Requests only display name and ID and matches the display name exactly and
        /// case-sensitively in memory, within the page of groups the request returns.
        /// </summary>
        public async Task<string> GetGroupIdByName(string groupName)
        {
            var groupId = string.Empty;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                // When no group matches, FirstOrDefault yields null and reading Id throws, so the
                // caller receives the wrapped exception instead of an empty string.
                groupId = (await graphClient.Groups.Request().Select("displayname,id").GetAsync()).FirstOrDefault(p => p.DisplayName == groupName).Id;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetGroupIdByName'", ex);
            }

            return groupId;
        }

        /// <summary>
        /// Refuses to remove an owner when the group has at most one owner in the returned page, so
        /// a group is never left ownerless by this method.
        /// </summary>
        public async Task<bool> RemoveOwnerFromGroup(string groupId, string userId)
        {
            bool result = false;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                var allGroupOwners = await graphClient.Groups[groupId].Owners.Request().GetAsync();

                var owners = allGroupOwners.Count();

                // Thrown as ApplicationException so the dedicated catch below can attach the
                // specific one-owner message.
                if (owners <= 1)
                {
                    throw new ApplicationException("Error: There is only one owner in this group. Each group must have at least one owner.");
                }

                // Deletes only the owner reference; the user object itself is untouched.
                await graphClient.Groups[groupId].Owners[userId].Reference.Request().DeleteAsync();

                result = true;

            }
            catch (ApplicationException ex)
            {
                throw new Exception("An error occured during 'RemoveOwnerFromGroup'. There is only one owner in this group. Each group must have at least one owner.", ex);
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'RemoveOwnerFromGroup'", ex);
            }
            return result;
        }

        /// <summary>
        /// Removes the member reference for the given user; returns true on success or throws.
        /// </summary>
        public async Task<bool> RemoveMemberFromGroup(string groupId, string userId)
        {
            bool result = false;
            try
            {
                var graphClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                await graphClient.Groups[groupId].Members[userId].Reference.Request().DeleteAsync();

                result = true;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'RemoveMemberFromGroup'", ex);
            }
            return result;
        }

        /// <summary>
        /// Uses reflection over every public property of Group, skipping nulls and AdditionalData,
        /// so the output reflects whatever properties the Graph SDK's Group type defines.
        /// </summary>
        private List<KeyValuePair<string, string>> AddGroupAttributesToList(Group group)
        {

            List<KeyValuePair<string, string>> attributeList = new List<KeyValuePair<string, string>>();

            var properties = typeof(Group).GetProperties();

            foreach (var p in properties)
            {
                if (p.GetValue(group) != null)
                {
                    // GroupTypes, ProxyAddresses and OnPremisesProvisioningErrors are lists, so
                    // they are joined with semicolons instead of using ToString; each item is
                    // prefixed with ";" and the leading one removed, e.g. [Unified,
                    // DynamicMembership] becomes "Unified;DynamicMembership". An empty list still
                    // adds the key with an empty value.
                    if (p.Name == "GroupTypes")
                    {
                        if (p.GetValue(group) is List<string>)
                        {
                            List<string> val = p.GetValue(group) as List<string>;

                            StringBuilder sBuilder = new StringBuilder();

                            foreach (string grp in val)
                            {
                                sBuilder.Append(";");
                                sBuilder.Append(grp);
                            }

                            if (!string.IsNullOrEmpty(sBuilder.ToString()))
                            {
                                sBuilder.Remove(0, 1);
                            }
                            attributeList.Add(new KeyValuePair<string, string>(p.Name, sBuilder.ToString()));
                        }
                    }
                    else if (p.Name == "ProxyAddresses")
                    {
                        if (p.GetValue(group) is List<string>)
                        {
                            List<string> val = p.GetValue(group) as List<string>;

                            StringBuilder sBuilder = new StringBuilder();

                            foreach (string grp in val)
                            {
                                sBuilder.Append(";");
                                sBuilder.Append(grp);
                            }

                            if (!string.IsNullOrEmpty(sBuilder.ToString()))
                            {
                                sBuilder.Remove(0, 1);
                            }
                            attributeList.Add(new KeyValuePair<string, string>(p.Name, sBuilder.ToString()));
                        }
                    }
                    else if (p.Name == "OnPremisesProvisioningErrors")
                    {
                        // Only the Value of each provisioning error is kept; its other fields are
                        // dropped.
                        if (p.GetValue(group) is List<OnPremisesProvisioningError>)
                        {
                            List<OnPremisesProvisioningError> val = p.GetValue(group) as List<OnPremisesProvisioningError>;

                            StringBuilder sBuilder = new StringBuilder();

                            foreach (OnPremisesProvisioningError grp in val)
                            {
                                sBuilder.Append(";");
                                sBuilder.Append(grp.Value);
                            }

                            if (!string.IsNullOrEmpty(sBuilder.ToString()))
                            {
                                sBuilder.Remove(0, 1);
                            }
                            attributeList.Add(new KeyValuePair<string, string>(p.Name, sBuilder.ToString()));
                        }
                    }

                    else if (p.Name != "AdditionalData")
                    {
                        attributeList.Add(new KeyValuePair<string, string>(p.Name, p.GetValue(group).ToString()));
                    }
                }
            }

            return attributeList;
        }

        /// <summary>
        /// Looks up groups with an exact displayName filter and deletes the first match; if several
        /// groups share the name, only one is removed.
        /// </summary>
        public async Task<bool> DeleteGroupByDisplayName(string displayName)
        {
            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                var group = await clientToken.Groups
                      .Request()
                      .Select("Id")
                      .Filter($"displayName eq '{displayName?.Replace("'", "''")}'")
                      .GetAsync();

                // When nothing matches, the null-conditional yields null and reading Id throws, so
                // a missing group surfaces as the wrapped exception rather than false.
                string groupId = (group?.FirstOrDefault()).Id;

                await clientToken.Groups[groupId]
                   .Request()
                   .DeleteAsync();

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'DeleteGroupByDisplayName'", ex);
            }

            return true;
        }

        /// <summary>
        /// Deletes the group with the given ID and returns true, or throws.
        /// </summary>
        public async Task<bool> DeleteGroupByGroupId(string groupId)
        {
            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                await clientToken.Groups[groupId]
                   .Request()
                   .DeleteAsync();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'DeleteGroupByGroupId'", ex);
            }

            return true;
        }

        /// <summary>
        /// Binds members through a PATCH on the group, sending at most 20 directory object URLs per
        /// request; 45 IDs produce three updates of 20, 20 and 5.
        /// </summary>
        public async Task<bool> AddMembersToGroup(string groupId, List<string> userIds)
        {
            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                // Each batch shares one enumerator with Batch, so it must be fully enumerated,
                // here by serialization inside UpdateAsync, before the loop moves on; a null list
                // throws at this point and is wrapped.
                foreach (var batch in Batch(userIds, 20))
                {
                    var group = new Group
                    {
                        AdditionalData = new Dictionary<string, object>()
                        {
                            {"members@odata.bind", batch.Select(x => "https://graph.microsoft.com/v1.0/directoryObjects/" + x) }
                        }
                    };

                    await clientToken.Groups[groupId]
                        .Request()
                        .UpdateAsync(group);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'AddMembersToGroup'", ex);
            }

            return true;
        }

        /// <summary>
        /// Same chunked PATCH flow as AddMembersToGroup, binding owners instead of members.
        /// </summary>
        public async Task<bool> AddOwnersToGroup(string groupId, List<string> userIds)
        {
            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                foreach (var batch in Batch(userIds, 20))
                {
                    var group = new Group
                    {
                        AdditionalData = new Dictionary<string, object>()
                        {
                            {"owners@odata.bind", batch.Select(x => "https://graph.microsoft.com/v1.0/directoryObjects/" + x) }
                        }
                    };

                    await clientToken.Groups[groupId]
                        .Request()
                        .UpdateAsync(group);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'AddOwnersToGroup'", ex);
            }

            return true;
        }

        /// <summary>
        /// Returns ID/display name pairs for the groups in the returned page; the group ID is the
        /// key.
        /// </summary>
        public async Task<List<KeyValuePair<string, string>>> GetAllGroups()
        {
            var result = new List<KeyValuePair<string, string>>();

            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                var groups = await clientToken.Groups
                    .Request()
                    .GetAsync();

                foreach (var item in groups)
                {
                    if (item != null)
                    {
                        var group = item as Group;
                        result.Add(new KeyValuePair<string, string>(group.Id, group.DisplayName));
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetAllGroups'", ex);
            }
            return result;
        }

        /// <summary>
        /// Returns user principal names of members that are users; member groups, devices and other
        /// object types are skipped.
        /// </summary>
        public async Task<List<string>> GetMembersUPNOfGroup(string groupId)
        {
            var result = new List<string>();

            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                var members = await clientToken.Groups[groupId].Members
                    .Request()
                    .GetAsync();

                foreach (var item in members)
                {
                    if (item is User member)
                        result.Add(member.UserPrincipalName);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetMembersUPNOfGroup'", ex);
            }
            return result;
        }


        /// <summary>
        /// Projects each user owner to its id, displayName, userPrincipalName and mail through
        /// KeyValuePairHelper; non-user owners are skipped.
        /// </summary>
        public async Task<List<List<KeyValuePair<string, string>>>> GetOwnersOfGroup(string groupId)
        {
            var result = new List<List<KeyValuePair<string, string>>>();

            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                var owners = await clientToken.Groups[groupId].Owners
                    .Request()
                    .GetAsync();

                if (owners.Count > 0) // some groups doesn't have owners
                    foreach (var item in owners)
                    {
                        if (item is User user)
                            result.Add(KeyValuePairHelper.ProjectToKeyValuePair(user, new List<string> { "id", "displayName", "userPrincipalName", "mail" }));
                    }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetOwnersOfGroup'", ex);
            }
            return result;
        }


        /// <summary>
        /// Reads the groups that this group is itself a member of, keeping only Group entries and
        /// projecting id, displayName, description and mail.
        /// </summary>
        public async Task<List<List<KeyValuePair<string, string>>>> GetAssignedGroups(string groupId)
        {
            var result = new List<List<KeyValuePair<string, string>>>();

            try
            {
                var clientToken = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                var groups = await clientToken.Groups[groupId].MemberOf
                    .Request()
                    .GetAsync();

                foreach (var item in groups)
                {
                    if (item is Group group)
                        result.Add(KeyValuePairHelper.ProjectToKeyValuePair(group, new List<string> { "id", "displayName", "description", "mail" }));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetAssignedGroups'", ex);
            }
            return result;
        }

        /// <summary>
        /// Splits a sequence into lazy chunks of up to batchSize items over a single enumerator,
        /// passing batchSize - 1 because the current item is yielded before the inner loop runs.
        /// </summary>
        public IEnumerable<IEnumerable<T>> Batch<T>(
       IEnumerable<T> source, int batchSize)
        {
            using (var enumerator = source.GetEnumerator())
                while (enumerator.MoveNext())
                    yield return YieldBatchElements(enumerator, batchSize - 1);
        }

        /// <summary>
        /// Yields the already-current item, then advances up to batchSize more times, stopping
        /// early at the end of the source; with batchSize 19 this gives chunks of 20.
        /// </summary>
        private IEnumerable<T> YieldBatchElements<T>(
            IEnumerator<T> source, int batchSize)
        {
            yield return source.Current;
            for (int i = 0; i < batchSize && source.MoveNext(); i++)
                yield return source.Current;
        }
    }
}
