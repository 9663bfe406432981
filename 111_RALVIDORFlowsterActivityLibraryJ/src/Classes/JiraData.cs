// The JSON bodies of the JIRA REST API (v2) that the activities send and read, with only the
// members they use. Names follow the namespaces the activities import.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JIRA.Classes.Create
{
    /// <summary>POST issue (and user): {"fields": {...}}.</summary>
    public class CreateRequest
    {
        [JsonProperty("fields")]
        public JObject Fields { get; set; }
    }

    /// <summary>Reply of a created issue or user: {"id": "10001", "key": "DEMO-1", "self": ...}.</summary>
    public class CreateResponse
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }
    }
}

namespace JIRA.Classes.CreateMeta
{
    /// <summary>GET issue/createmeta?...&amp;expand=projects.issuetypes.fields.</summary>
    public class CreateMetaResponse
    {
        [JsonProperty("projects")]
        public CreateMetaProject[] Projects { get; set; }
    }

    public class CreateMetaProject
    {
        [JsonProperty("issuetypes")]
        public CreateMetaIssueType[] IssueTypes { get; set; }
    }

    public class CreateMetaIssueType
    {
        /// <summary>Field id to its description (read as Field).</summary>
        [JsonProperty("fields")]
        public Dictionary<string, JToken> Fields { get; set; }
    }

    /// <summary>A field of the create metadata: {"required": true, "name": "Summary", "schema": {"type": "string"}}.</summary>
    public class Field
    {
        [JsonProperty("required")]
        public bool Required { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("schema")]
        public FieldSchema Schema { get; set; }
    }

    public class FieldSchema
    {
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}

namespace JIRA.Classes.Search
{
    /// <summary>POST search: {"jql": ..., "startAt": 0, "maxResults": 50, "fields": [...]}.</summary>
    public class SearchRequest
    {
        [JsonProperty("jql")]
        public string JQL { get; set; }

        [JsonProperty("startAt")]
        public int StartAt { get; set; }

        [JsonProperty("maxResults")]
        public int MaxResults { get; set; }

        [JsonProperty("fields")]
        public List<string> Fields { get; set; }
    }

    public class SearchResponse
    {
        [JsonProperty("issues")]
        public List<Issue> IssueDescriptions { get; set; }
    }

    /// <summary>An issue as the API returns it: id, key and its fields by id.</summary>
    public class Issue
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("fields")]
        public JObject Fields { get; set; }
    }

    public class ProjectDescription
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class UserDescription
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty("timeZone")]
        public string TimeZone { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("groups")]
        public UserGroups Groups { get; set; }
    }

    /// <summary>user?expand=groups: {"size": 1, "items": [{"name": "jira-users"}]}.</summary>
    public class UserGroups
    {
        [JsonProperty("items")]
        public Collection<UserGroup> Items { get; set; }
    }

    public class UserGroup
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes
{
    /// <summary>POST issue/{key}/comment: {"body": "..."}.</summary>
    public class Comment
    {
        public string body { get; set; }
    }
}

namespace RALVIDOR.Flowster.ActivityLibrary.Jira.Classes
{
    /// <summary>POST issue/{key}/transitions with a resolution: {"fields": {"resolution": {"name": ...}}, "transition": {"id": ...}}.</summary>
    public class Issue
    {
        [JsonProperty("fields")]
        public Fields Fields { get; set; }

        [JsonProperty("transition")]
        public TransitionBody Transition { get; set; }
    }

    public class Fields
    {
        [JsonProperty("resolution")]
        public Resolution Resolution { get; set; }
    }

    public class Resolution
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class TransitionBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>POST issue/{key}/transitions: {"transition": {"id": ...}}.</summary>
    public class TBody
    {
        [JsonProperty("transition")]
        public T Transition { get; set; }
    }

    public class T
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
