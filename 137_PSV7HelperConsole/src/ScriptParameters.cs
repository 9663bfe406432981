using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PSV7HelperConsole
{

    [Serializable]
    public class ScriptParameters
    {
        public string WfInstanceId { get; set; }

        public string Script { get; set; }

        public int? RemoteConnectionPort { get; set; }

        public string RemoteMachine { get; set; }

        public string RemoteUser { get; set; }

        public string RemotePassword { get; set; }

        public bool RunAsDifferentUser { get; set; }

        public bool RunOnRemoteMachine { get; set; }

        public Dictionary<string, List<string>> PSParams { get; set; } = new Dictionary<string, List<string>>();

        [JsonConverter(typeof(SessionVariablesConverter))]
        public Dictionary<string, Collection<PSObject>> SessionVariables { get; set; } = new Dictionary<string, Collection<PSObject>>();
    }


    /// <summary>
    /// Converts session variables between JSON and PowerShell objects, rehydrating CliXml values.
    /// </summary>
    public sealed class SessionVariablesConverter
        : JsonConverter<Dictionary<string, Collection<PSObject>>>
    {
        public override Dictionary<string, Collection<PSObject>> ReadJson(
            JsonReader reader,
            Type objectType,
            Dictionary<string, Collection<PSObject>> existingValue,
            bool hasExistingValue,
            JsonSerializer serializer)
        {
            var dict = new Dictionary<string, Collection<PSObject>>(
                           StringComparer.OrdinalIgnoreCase);

            // Expect a top-level JSON object whose values are arrays
            if (!(JToken.ReadFrom(reader) is JObject obj))
                return dict; // empty map (unlikely)

            foreach (var prop in obj.Properties())
            {
                dict[prop.Name] = ConvertToCollection(prop.Value);
            }

            return dict;
        }

        // --------------------------------------------------------------------------
        // DYNAMIC DESERIALISER
        // --------------------------------------------------------------------------

        /// <summary>
        /// Turn a single JToken node into a <see cref="Collection{PSObject}"/>.  
        /// 1. If the node is an **array**, iterate it.  
        /// 2. If the node is an **object that contains CliXml**, rehydrate it.  
        /// 3. If the node is a **plain object/primitive**, wrap it in one PSObject.
        /// </summary>
        private static Collection<PSObject> ConvertToCollection(JToken token)
        {
            var col = new Collection<PSObject>();

            switch (token.Type)
            {
                case JTokenType.Array:
                    foreach (var item in (JArray)token)
                        AddOne(col, item);
                    break;

                case JTokenType.Object:
                    AddOne(col, token);             // could contain CliXml or be plain
                    break;

                case JTokenType.String:
                    string s = token.Value<string>();
                    if (LooksLikeCliXml(s))
                        AddDeserialized(col, s);          // rehydrate CliXml value
                    else
                        col.Add(PSObject.AsPSObject(s));  // leave as plain string
                    break;

                default:                            // numbers, bools, nulls…
                    col.Add(PSObject.AsPSObject(ToPsFriendly(token)));
                    break;
            }

            return col;
        }

        // --------------------------------------------------------------------------
        // helpers
        // --------------------------------------------------------------------------

        /// <summary>
        /// Add ONE logical item (object / CliXml / primitive) to the collection.  
        /// </summary>
        private static void AddOne(Collection<PSObject> col, JToken item)
        {
            if (item.Type == JTokenType.Object)
            {
                // case 1 – object+CliXml wrapper
                string cliXml = item["CliXml"]?.Value<string>();
                if (!string.IsNullOrEmpty(cliXml))
                {
                    AddDeserialized(col, cliXml);       // rehydrate
                    return;
                }

                // case 1b – plain JSON object
                col.Add(PSObject.AsPSObject(ToPsFriendly(item)));
                return;
            }

            if (item.Type == JTokenType.String)
            {
                string s = item.Value<string>();
                if (LooksLikeCliXml(s))
                {
                    // case 2 – top-level CliXml string
                    AddDeserialized(col, s);
                    return;
                }

                // case 3 – plain string
                col.Add(PSObject.AsPSObject(s));
                return;
            }

            // numbers, bools, null
            col.Add(PSObject.AsPSObject(ToPsFriendly(item)));
        }


        /// <summary>
        /// Rehydrate CliXml to <see cref="PSObject"/>s and add them (enumerables are unrolled).
        /// </summary>
        private static void AddDeserialized(Collection<PSObject> col, string cliXml)
        {
            object deserialized;
            try { deserialized = PSSerializer.Deserialize(cliXml); }
            catch { deserialized = cliXml; }      // fall back to raw string

            if (deserialized is System.Collections.IEnumerable items &&
                !(deserialized is string))
            {
                foreach (object entry in items)
                    col.Add(PSObject.AsPSObject(entry));
            }
            else
            {
                col.Add(PSObject.AsPSObject(deserialized));
            }
        }

        /// <summary>Super-lightweight CliXml detection.</summary>
        private static bool LooksLikeCliXml(string s) =>
            !string.IsNullOrEmpty(s) &&
            s.IndexOf("<Objs", StringComparison.OrdinalIgnoreCase) >= 0 &&
            s.IndexOf("http://schemas.microsoft.com/powershell",
                      StringComparison.OrdinalIgnoreCase) >= 0;

        // ------------------- PowerShell-safe conversion ------------------------


        /// <summary>
        /// Convert a Newtonsoft JToken node into an object that PowerShell can accept
        /// without crashing:
        ///   • JArray   → ArrayList
        ///   • JObject  → Hashtable (string keys)
        ///   • JValue   → native .NET primitive (long, double, bool, DateTime …)
        ///   • Anything else → JSON text
        /// </summary>
        private static object ToPsFriendly(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var ht = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    foreach (JProperty p in ((JObject)token).Properties())
                        ht[p.Name] = ToPsFriendly(p.Value);
                    return ht;

                case JTokenType.Array:
                    var list = new System.Collections.ArrayList();
                    foreach (JToken t in (JArray)token)
                        list.Add(ToPsFriendly(t));
                    return list;

                // ---------------- primitives: unwrap ----------------
                case JTokenType.Integer: return (long)token;
                case JTokenType.Float: return (double)token;
                case JTokenType.Boolean: return (bool)token;
                case JTokenType.Date: return (DateTime)token;
                case JTokenType.String: return (string)token;
                case JTokenType.Null: return null;

                default:
                    return token.ToString(Formatting.None);
            }
        }

        // --------------------------------------------------------------------------
        // SERIALISER  (Dictionary → JSON) with deep-unwrap of PSObject
        // --------------------------------------------------------------------------

        public override void WriteJson(
            JsonWriter writer,
            Dictionary<string, Collection<PSObject>> value,
            JsonSerializer serializer)
        {
            // strip PS wrappers recursively
            var dict = value.ToDictionary(
                            kv => kv.Key,
                            kv => kv.Value.Select(UnwrapPs).ToList() as object);
            serializer.Serialize(writer, dict);    // Second pass will see plain .NET objects
        }

        private static object UnwrapPs(object x)
        {
            // strip PSObject wrapper once
            if (x is PSObject ps) x = ps.BaseObject;

            switch (x)
            {
                case System.Collections.Hashtable h:
                    var out1 = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (System.Collections.DictionaryEntry de in h)
                        out1[Convert.ToString(de.Key)] = UnwrapPs(de.Value);
                    return out1;

                case System.Collections.IDictionary idict:
                    var out2 = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (System.Collections.DictionaryEntry de in idict)
                        out2[Convert.ToString(de.Key)] = UnwrapPs(de.Value);
                    return out2;

                case System.Collections.IEnumerable en when !(x is string):
                    var list = new List<object>();
                    foreach (var item in en) list.Add(UnwrapPs(item));
                    return list;

                default:
                    return x;
            }
        }
    }
}
