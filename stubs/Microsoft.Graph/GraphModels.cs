// Stand-in for Microsoft.Graph's resource models (Graph 4.x names): the properties callers use, under
// their Graph JSON names; properties a reply carries beyond these land in AdditionalData.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.Graph
{
    /// <summary>Writes and reads Graph's JSON: null properties left out, directory objects by their @odata.type.</summary>
    internal static class GraphJson
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(Settings);

        internal static string Write(object body) => JsonConvert.SerializeObject(body, Settings);

        internal static T Read<T>(JToken json) where T : class
        {
            if (json == null || json.Type == JTokenType.Null)
                return null;
            Type type = DirectoryObjectConverter.TypeOf(json, typeof(T));
            return (T)json.ToObject(type, Serializer);
        }

        internal static IList<T> ReadList<T>(JToken reply) where T : class =>
            (reply?["value"] ?? new JArray()).Select(Read<T>).ToList();
    }

    /// <summary>Reads a directory object as the user, group or plain object its @odata.type names.</summary>
    internal class DirectoryObjectConverter : JsonConverter
    {
        internal static Type TypeOf(JToken json, Type declared)
        {
            string odataType = json.Type == JTokenType.Object ? (string)json["@odata.type"] : null;
            Type named = odataType == "#microsoft.graph.user" ? typeof(User)
                : odataType == "#microsoft.graph.group" ? typeof(Group) : null;
            return named != null && declared.IsAssignableFrom(named) ? named : declared;
        }

        public override bool CanConvert(Type objectType) => typeof(DirectoryObject).IsAssignableFrom(objectType);

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken json = JToken.Load(reader);
            if (json.Type == JTokenType.Null)
                return null;
            object item = Activator.CreateInstance(TypeOf(json, objectType));
            serializer.Populate(json.CreateReader(), item);
            return item;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }

    public class Entity
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalData { get; set; }
    }

    public class DirectoryObject : Entity
    {
    }

    public class User : DirectoryObject
    {
        [JsonProperty("accountEnabled")]
        public bool? AccountEnabled { get; set; }

        [JsonProperty("businessPhones")]
        public IEnumerable<string> BusinessPhones { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("department")]
        public string Department { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("employeeId")]
        public string EmployeeId { get; set; }

        [JsonProperty("givenName")]
        public string GivenName { get; set; }

        [JsonProperty("identities")]
        public IEnumerable<ObjectIdentity> Identities { get; set; }

        [JsonProperty("jobTitle")]
        public string JobTitle { get; set; }

        [JsonProperty("mail")]
        public string Mail { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty("mobilePhone")]
        public string MobilePhone { get; set; }

        [JsonProperty("officeLocation")]
        public string OfficeLocation { get; set; }

        [JsonProperty("onPremisesImmutableId")]
        public string OnPremisesImmutableId { get; set; }

        [JsonProperty("otherMails")]
        public IEnumerable<string> OtherMails { get; set; }

        [JsonProperty("passwordPolicies")]
        public string PasswordPolicies { get; set; }

        [JsonProperty("passwordProfile")]
        public PasswordProfile PasswordProfile { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("preferredLanguage")]
        public string PreferredLanguage { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("streetAddress")]
        public string StreetAddress { get; set; }

        [JsonProperty("surname")]
        public string Surname { get; set; }

        [JsonProperty("usageLocation")]
        public string UsageLocation { get; set; }

        [JsonProperty("userPrincipalName")]
        public string UserPrincipalName { get; set; }

        [JsonProperty("userType")]
        public string UserType { get; set; }
    }

    public class Group : DirectoryObject
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("groupTypes")]
        public IEnumerable<string> GroupTypes { get; set; }

        [JsonProperty("mail")]
        public string Mail { get; set; }

        [JsonProperty("mailEnabled")]
        public bool? MailEnabled { get; set; }

        [JsonProperty("mailNickname")]
        public string MailNickname { get; set; }

        [JsonProperty("membershipRule")]
        public string MembershipRule { get; set; }

        [JsonProperty("membershipRuleProcessingState")]
        public string MembershipRuleProcessingState { get; set; }

        [JsonProperty("onPremisesProvisioningErrors")]
        public IEnumerable<OnPremisesProvisioningError> OnPremisesProvisioningErrors { get; set; }

        [JsonProperty("proxyAddresses")]
        public IEnumerable<string> ProxyAddresses { get; set; }

        [JsonProperty("securityEnabled")]
        public bool? SecurityEnabled { get; set; }

        [JsonProperty("visibility")]
        public string Visibility { get; set; }

        /// <summary>The members, when the request expanded them.</summary>
        [JsonProperty("members", ItemConverterType = typeof(DirectoryObjectConverter))]
        public List<DirectoryObject> Members { get; set; }
    }

    public class OnPremisesProvisioningError
    {
        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class PasswordProfile
    {
        [JsonProperty("forceChangePasswordNextSignIn")]
        public bool? ForceChangePasswordNextSignIn { get; set; }

        [JsonProperty("forceChangePasswordNextSignInWithMfa")]
        public bool? ForceChangePasswordNextSignInWithMfa { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }

    public class ObjectIdentity
    {
        [JsonProperty("signInType")]
        public string SignInType { get; set; }

        [JsonProperty("issuer")]
        public string Issuer { get; set; }

        [JsonProperty("issuerAssignedId")]
        public string IssuerAssignedId { get; set; }
    }

    public class Invitation : Entity
    {
        [JsonProperty("invitedUserDisplayName")]
        public string InvitedUserDisplayName { get; set; }

        [JsonProperty("invitedUserEmailAddress")]
        public string InvitedUserEmailAddress { get; set; }

        [JsonProperty("inviteRedirectUrl")]
        public string InviteRedirectUrl { get; set; }

        [JsonProperty("sendInvitationMessage")]
        public bool? SendInvitationMessage { get; set; }

        [JsonProperty("invitedUser")]
        public User InvitedUser { get; set; }
    }

    public class Subscription : Entity
    {
        [JsonProperty("resource")]
        public string Resource { get; set; }
    }

    public class AssignedLicense
    {
        [JsonProperty("disabledPlans")]
        public IEnumerable<Guid> DisabledPlans { get; set; }

        [JsonProperty("skuId")]
        public Guid? SkuId { get; set; }
    }

    public class SubscribedSku : Entity
    {
        [JsonProperty("appliesTo")]
        public string AppliesTo { get; set; }

        [JsonProperty("capabilityStatus")]
        public string CapabilityStatus { get; set; }

        [JsonProperty("consumedUnits")]
        public int? ConsumedUnits { get; set; }

        [JsonProperty("skuId")]
        public Guid? SkuId { get; set; }

        [JsonProperty("skuPartNumber")]
        public string SkuPartNumber { get; set; }

        [JsonProperty("prepaidUnits")]
        public LicenseUnitsDetail PrepaidUnits { get; set; }

        [JsonProperty("servicePlans")]
        public IEnumerable<ServicePlanInfo> ServicePlans { get; set; }
    }

    public class LicenseUnitsDetail
    {
        [JsonProperty("enabled")]
        public int? Enabled { get; set; }

        [JsonProperty("suspended")]
        public int? Suspended { get; set; }

        [JsonProperty("warning")]
        public int? Warning { get; set; }
    }

    public class ServicePlanInfo
    {
        [JsonProperty("appliesTo")]
        public string AppliesTo { get; set; }

        [JsonProperty("provisioningStatus")]
        public string ProvisioningStatus { get; set; }

        [JsonProperty("servicePlanId")]
        public Guid? ServicePlanId { get; set; }

        [JsonProperty("servicePlanName")]
        public string ServicePlanName { get; set; }
    }
}
