/*
 * Manages Azure AD users through Microsoft Graph: creating members, inviting guests, enabling or
 * disabling accounts, deleting, reading single users, lists and deltas, resolving ids and updating
 * users with their manager. Each public method builds a fresh client from the stored
 * AzureADConnectionToken via GraphServiceClientCreator, makes its Graph calls and rethrows any
 * exception wrapped in an Exception naming the method. Read methods turn User objects into lists
 * of name/value strings by reflecting over User properties; AddAllUserAttributesToList serves
 * unfiltered reads, while AddUserAttributesToList and AddUserAttributesToList2 handle $select
 * filters and differ in key naming and in how missing values are filled.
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
using System.Reflection;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes
{
    public class AzureADUserService : IAzureADUserService
    {
        private AzureADConnectionToken AzureADConnectionToken { get; set; }

        /// <summary>
        /// Initialize AzureADUserService.
        /// </summary>
        /// <param name="azureADConnectionToken"></param>
        public AzureADUserService(AzureADConnectionToken azureADConnectionToken)
        {
            AzureADConnectionToken = azureADConnectionToken;
        }

        /// <summary>
        /// 
        /// Create user in AzureAD
        /// returns true if success
        /// 
        /// </summary>
        /// <param name="newUser"></param>
        /// <returns>bool</returns>
        public async Task<bool> CreateUser(User newUser)
        {
            bool result = false;

            try
            {
                // Success means Graph returned the created user object; a null response leaves the
                // result false.
                var createdUser = await GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken).Users.Request().AddAsync(newUser);
                if(createdUser != null)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'CreateUser'", ex);
            }

            return result;
        }

        /// <summary>
        /// 
        /// Create guest user in AzureAD
        /// returns true if success
        /// 
        /// </summary>
        /// <param name="invitedUser"></param>
        /// <param name="inviteRedirectUrl"></param>
        /// <returns>bool</returns>
        public async Task<bool> CreateGuestUser(User invitedUser, String inviteRedirectUrl)
        {
            bool result = false;

            try
            {
                var graphServiceClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                // The guest's Mail becomes the invitation address and SendInvitationMessage makes
                // Graph email the invitation; the redirect URL is where the guest is sent after
                // accepting.
                var invite = new Invitation()
                {
                    InvitedUserEmailAddress = invitedUser.Mail,
                    SendInvitationMessage = true,
                    InvitedUserDisplayName = invitedUser.DisplayName,
                    InviteRedirectUrl = inviteRedirectUrl,
                    InvitedUser = invitedUser
                };

                var createdInvite = await graphServiceClient.Invitations.Request().AddAsync(invite);

                if (createdInvite != null)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'CreateGuestUser'", ex);
            }

            return result;
        }

        /// <summary>
        /// 
        /// Change user activation
        /// returns true if success
        /// 
        /// </summary>
        /// <param name="userPrincipalName"></param>
        /// <param name="newUserActivation"></param>
        /// <returns>bool</returns>
        public async Task<bool> ChangeUserActivation(string userPrincipalName, bool newUserActivation)
        {
            bool result = false;

            try
            {
                // A null principal name becomes an empty key. The patch body sets only
                // AccountEnabled, so the user's other properties are left as they are.
                var updatedUser = await GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken).Users[userPrincipalName ?? ""].Request().UpdateAsync(new User()
                {
                    AccountEnabled = newUserActivation,
                });
                // The result is true when UpdateAsync returns null and false when it returns an
                // object; errors never reach this line because they are thrown and wrapped below.
                result = (updatedUser == null) ? true : false;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'ChangeUserActivation'", ex);
            }

            return result;
        }

        /// <summary>
        /// 
        /// Delete User from AzureAD
        /// returns true if success
        /// 
        /// </summary>
        /// <param name="userPrincipalName"></param>
        /// <returns>bool</returns>
        public async Task<bool> DeleteUser(string userPrincipalName)
        {
            bool result = false;

            try
            {
                // DeleteAsync returns nothing, so reaching the next line is what marks success;
                // any failure is thrown and wrapped.
                await GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken).Users[userPrincipalName].Request().DeleteAsync();
                result = true;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'DeleteUser'", ex);
            }
            return result;
        }

        /// <summary>
        /// 
        /// Get the User Attribute of User
        /// returns "User" as List of Key-Value pairs
        /// 
        /// </summary>
        /// <param name="userPrincipalName"></param>
        /// <param name="filter"></param>
        /// <returns>List<KeyValuePair<string, string>></returns>
        public async Task<List<KeyValuePair<string, string>>> GetUserAttributes(string userPrincipalName, string filter)
        {
            var result = new List<KeyValuePair<string, string>>();
            
            try
            {
                var graphServiceClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                // With no filter the full user is read and flattened with placeholders for common
                // fields; otherwise filter is passed to Select as a comma-separated property list
                // and flattened by AddUserAttributesToList2. A failure in the filtered call is
                // wrapped twice, so the outer exception's InnerException carries the message about
                // unset attributes.
                if (string.IsNullOrEmpty(filter))
                {
                    var res = await graphServiceClient.Users[userPrincipalName].Request().GetAsync();
                    result = (res != null) ? AddAllUserAttributesToList(res) : result;
                }
                else
                {
                    try
                    {
                        var res = await graphServiceClient.Users[userPrincipalName].Request().Select(filter).GetAsync();
                        result = (res != null) ? AddUserAttributesToList2(res, filter) : result;
                    }
                    catch(Exception ex)
                    {
                        throw new Exception("An error occured during 'GetUserAttributes'. Requested attributes might not have been set.", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetUserAttributes'", ex);
            }

            return result;
        }

        /// <summary>
        /// 
        /// Gets new and changed AzureAD users.
        /// 
        /// </summary>
        /// <returns></returns>
        public async Task<List<List<KeyValuePair<String, String>>>> GetUserDelta()
        {
            var result = new List<List<KeyValuePair<String, String>>>();
            try
            {
                // Prefer: return=minimal asks Graph to send only changed properties for updated
                // users. Only the page returned by this request is processed and no delta link is
                // kept, so each call starts a new delta round. Each user is flattened without a
                // filter, so only its non-null properties appear.
                var users = await GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken).Users.Delta().Request().Header("Prefer", "return=minimal").GetAsync();
          
                if(users != null)
                {
                    foreach(var user in users)
                    {
                        result.Add(AddUserAttributesToList(user, null));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetUserDelta'", ex);
            }

            return result;
        }

        /// <summary>
        /// 
        /// Get the List of Users 
        /// Returns multiple lists of "User" as Key-Value pairs
        ///            
        ///            List(index0) of KeyValuePairs  
        ///            List(index1) of KeyValuePairs
        ///                        .
        ///                        .
        ///                        .
        ///            List(index999984) of KeyValuePairs
        /// 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns>List<List<KeyValuePair<string, string>>></returns>
        public async Task<List<List<KeyValuePair<string, string>>>> GetUserList(string filter)
        {
            var result = new List<List<KeyValuePair<string, string>>>();
            
            try
            {
                var graphServiceClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                // Without a filter each user is flattened with placeholders; with one, Select
                // limits the returned properties and AddUserAttributesToList adds an empty value
                // for each named property that came back null. Only the page returned by this
                // request is read.
                if (string.IsNullOrEmpty(filter))
                {
                    var users = await graphServiceClient.Users.Request().GetAsync();
                    if(users != null)
                    {
                        foreach (var user in users)
                        {
                            result.Add(AddAllUserAttributesToList(user));
                        }
                    }
                }
                else
                {
                    try
                    {
                        var users = await graphServiceClient.Users.Request().Select(filter).GetAsync();
                        if (users != null)
                        {
                            foreach (var user in users)
                            {
                                result.Add(AddUserAttributesToList(user, filter));
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        throw new Exception("An error occured during 'GetUserList'. Requested attributes by filter might not have been set for each user.", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetUserList'", ex);
            }

            return result;
        }

        /// <summary>
        /// 
        /// Get the User ID of User
        /// returns string
        /// 
        /// </summary>
        /// <param name="userUPN"></param>
        /// <returns>string</returns>
        public async Task<string> GetUserId(string userUPN)
        {
            try
            {
                var graphServiceClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);
                // Select("id") limits the response to the id; a null user gives an empty string.
                var res = await graphServiceClient.Users[userUPN].Request().Select("id").GetAsync();
                return res?.Id ?? "";
            }
            catch(Exception ex)
            {
                throw new Exception("An error occured during 'GetUserId'", ex);
            }
        }

        /// <summary>
        /// 
        /// Create a List of user attributes & values
        /// 
        /// </summary>
        /// <param name="user"></param>
        /// <returns>List<KeyValuePair<string, string>></returns>
        private List<KeyValuePair<string, string>> AddUserAttributesToList(User user, string filter)
        {
            // Keys are C# property names of User. BusinessPhones and OtherMails are joined with
            // semicolons, e.g. ["111", "222"] gives "111;222"; the excluded complex properties are
            // skipped; every other non-null value is added through ToString.
            var result = new List<KeyValuePair<string, string>>();

            var properties = typeof(User).GetProperties();

            var addMissingPropertie = true;
            // Empty values for unset properties are added only when a filter was given, and then
            // only for names in it.
            if (string.IsNullOrEmpty(filter))
            {
                addMissingPropertie = false;
            }
            // Splitting does not trim, so the filter "DisplayName, JobTitle" yields " JobTitle",
            // which matches no property, and the comparison is case-sensitive against names such
            // as DisplayName. filterColl stays null without a filter, and the addMissingPropertie
            // check keeps it from being used then.
            var filterColl = filter?.Split(',').ToList();

            foreach (var item in properties)
            {
                if (item.GetValue(user) != null)
                {
                    if (item.Name == "BusinessPhones" || item.Name == "OtherMails")
                    {
                        var phone = string.Join(";", (List<string>)item.GetValue(user));
                        result.Add(new KeyValuePair<string, string>(item.Name, phone));
                    }
                    else if (item.Name != "AdditionalData" &&
                             item.Name != "ODataType" &&
                             item.Name != "PasswordProfile" &&
                             item.Name != "AssignedLicenses" &&
                             item.Name != "AssignedPlans" &&
                             item.Name != "ProvisionedPlans" &&
                                    item.Name != "ImAddresses" &&
                                    item.Name != "ProxyAddresses" &&
                                    item.Name != "Identities")
                    {
                        result.Add(new KeyValuePair<string, string>(item.Name, item.GetValue(user).ToString()));
                    }
                }
                else if (addMissingPropertie && filterColl.Contains(item.Name))
                {
                    result.Add(new KeyValuePair<string, string>(item.Name, ""));
                }
            }
            return result;
        }


        /// <summary>
        /// 
        /// Create a List of user attributes & values
        /// 
        /// </summary>
        /// <param name="user"></param>
        /// <returns>List<KeyValuePair<string, string>></returns>
        private List<KeyValuePair<string, string>> AddUserAttributesToList2(User user, string filter)
        {
            // Unlike AddUserAttributesToList, most keys here are the JSON names from each
            // property's JsonPropertyAttribute, while BusinessPhones and OtherMails keep their C#
            // names. Entries in AdditionalData, where the Graph SDK places properties the User
            // type does not declare, are copied when their key appears in the filter.
            var result = new List<KeyValuePair<string, string>>();
            var properties = typeof(User).GetProperties();

            var jsonObj = JsonConvert.SerializeObject(user);

            var addMissingPropertie = true;
            if (string.IsNullOrEmpty(filter))
            {
                addMissingPropertie = false;
            }
            var filterColl = filter?.Split(',').ToList();

            foreach (var item in properties)
            {
                if (item.GetValue(user) != null)
                {
                    if (item.Name == "BusinessPhones" || item.Name == "OtherMails")
                    {
                        var phone = string.Join(";", (List<string>)item.GetValue(user));
                        result.Add(new KeyValuePair<string, string>(item.Name, phone));
                    }
                    else if (item.Name == "AdditionalData")
                    {
                        // filterColl is non-null here because the only caller in this class
                        // invokes this method with a non-empty filter.
                        var addData = ((Dictionary<string, object>)item.GetValue(user));
                        foreach (var kvp in addData)
                        {
                            if (filterColl.Contains(kvp.Key))
                            {
                                // Each extra value is JSON-serialized and its double quotes
                                // removed, so the string abc becomes "abc" and then abc again,
                                // while a number such as 5 stays 5.
                                result.Add(new KeyValuePair<string, string>(kvp.Key, (JsonConvert.SerializeObject(kvp.Value)??"").Replace("\"", "")));
                            }
                        }
                    }
                    else if (item.Name != "AdditionalData" &&
                             item.Name != "ODataType" &&
                             item.Name != "PasswordProfile" &&
                             item.Name != "AssignedLicenses" &&
                             item.Name != "AssignedPlans" &&
                             item.Name != "ProvisionedPlans" &&
                                    item.Name != "ImAddresses" &&
                                    item.Name != "ProxyAddresses" &&
                                    item.Name != "Identities")
                    {
                        result.Add(new KeyValuePair<string, string>(item.GetCustomAttribute<JsonPropertyAttribute>().PropertyName, item.GetValue(user).ToString()));
                    }
                }
                else if (addMissingPropertie && filterColl.Contains(item.Name))
                {
                    result.Add(new KeyValuePair<string, string>(item.GetCustomAttribute<JsonPropertyAttribute>().PropertyName, item.GetValue(user).ToString()));
                }
            }
            return result;
        }

        /// <summary>
        /// 
        /// Create a List of User attributes & values
        /// 
        /// </summary>
        /// <param name="user"></param>
        /// <returns>List<KeyValuePair<String, String>></returns>
        private List<KeyValuePair<string, string>> AddAllUserAttributesToList(User user)
        {
            // Starts from the nine placeholder pairs of CreateEmptyList so those keys appear even
            // when Graph left them null. When such a property has a value its empty placeholder is
            // removed and the real pair appended, so set values move to the end while unset ones
            // keep their place. For example, with DisplayName "Ann" and no JobTitle, (JobTitle,
            // "") stays and (DisplayName, "Ann") replaces the empty DisplayName at the end.
            var props = typeof(User).GetProperties();
            
            var result = CreateEmptyList();
            
            foreach (var item in props)
            {
                if (item.GetValue(user) != null)
                {
                    if (item.Name == "BusinessPhones" || item.Name == "OtherMails")
                    {
                        result.RemoveAll(r => r.Key == item.Name && r.Value == "");

                        var phone = string.Join(";", (List<string>)item.GetValue(user));
                        result.Add(new KeyValuePair<string, string>(item.Name, phone));
                    }
                    else if (item.Name != "AdditionalData" &&
                        item.Name != "ODataType" &&
                        item.Name != "PasswordProfile" &&
                        item.Name != "AssignedLicenses" &&
                        item.Name != "AssignedPlans" &&
                        item.Name != "ProvisionedPlans" &&
                        item.Name != "ImAddresses" &&
                        item.Name != "ProxyAddresses" &&
                        item.Name != "Identities")
                    {
                        // MailNickname has no placeholder, so it is added directly; for other keys
                        // outside CreateEmptyList the RemoveAll below simply finds nothing.
                        if(item.Name == "MailNickname")
                        {
                            result.Add(new KeyValuePair<string, string>(item.Name, item.GetValue(user).ToString()));
                        }
                        else
                        {
                            result.RemoveAll(r => r.Key == item.Name && r.Value == "");
                            result.Add(new KeyValuePair<string, string>(item.Name, item.GetValue(user).ToString()));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Defines the fixed keys every unfiltered user row carries, each with an empty value until
        /// a real one replaces it.
        /// </summary>
        private List<KeyValuePair<string, string>> CreateEmptyList()
        {
            var result = new List<KeyValuePair<string, string>>();
            result.Add(new KeyValuePair<string, string>("PreferredLanguage", ""));
            result.Add(new KeyValuePair<string, string>("UserPrincipalName", ""));
            result.Add(new KeyValuePair<string, string>("MobilePhone", ""));
            result.Add(new KeyValuePair<string, string>("DisplayName", ""));
            result.Add(new KeyValuePair<string, string>("GivenName", ""));
            result.Add(new KeyValuePair<string, string>("Surname", ""));
            result.Add(new KeyValuePair<string, string>("BusinessPhones", ""));
            result.Add(new KeyValuePair<string, string>("JobTitle", ""));
            result.Add(new KeyValuePair<string, string>("OfficeLocation", ""));

            return result;
        }

        private List<KeyValuePair<string, string>> AddToListCollection(string name, PropertyInfo item, List<KeyValuePair<string, string>> result, User user)
        {
            if (item.Name.Equals(name))
            {
                var phone = string.Join(";", (List<string>)item.GetValue(user));
                result.Add(new KeyValuePair<string, string>(item.Name, phone));
            }
            else
            {
                result.Add(new KeyValuePair<string, string>(item.Name, ""));
            }
            return result;
        }

        /// <summary>
        /// Returns the raw User from Graph without flattening; a null principal name becomes an
        /// empty key.
        /// </summary>
        public async Task<User> GetUser(string userPrincipalName)
        {
            User result = null;

            try
            {
                result = await GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken).Users[userPrincipalName ?? ""].Request().GetAsync();
                
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetUser'", ex);
            }

            return result;
        }

        /// <summary>
        /// Patches the user with the given User object, then, if a manager principal name is given,
        /// sets the manager reference to it. The returned flag reflects only the patch: true when
        /// UpdateAsync returns null. A failure in either call is wrapped, and the manager is never
        /// set when the patch throws.
        /// </summary>
        public async Task<bool> UpdateUser(User user, string userPrincipalName, string userPrincipalNameManager)
        {
            bool result = false;

            try
            {
                var graphServiceClient = GraphServiceClientCreator.CreateGraphServiceClient(AzureADConnectionToken);

                var updatedUser = await graphServiceClient.Users[userPrincipalName ?? ""].Request().UpdateAsync(user);
                result = (updatedUser == null) ? true : false;

                if(!string.IsNullOrWhiteSpace(userPrincipalNameManager))
                {
                    // A null, empty or whitespace-only manager name skips this call; the value is
                    // passed as the reference id.
                    await graphServiceClient.Users[userPrincipalName ?? ""].Manager.Reference.Request().PutAsync(userPrincipalNameManager ?? "");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'UpdateUser'", ex);
            }

            return result;
        }
    }
}
