using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Helpers
{
    /// <summary>
    /// Turns a Graph object into key/value pairs.
    /// </summary>
    public static class KeyValuePairHelper
    {
        /// <summary>
        /// The named properties of the object (by their Graph JSON names, e.g. "displayName"), in
        /// the order given; a property the object doesn't hold gives an empty value.
        /// </summary>
        public static List<KeyValuePair<string, string>> ProjectToKeyValuePair(object obj, List<string> propertyNames)
        {
            JObject json = JObject.FromObject(obj);

            return propertyNames
                .Select(name => new KeyValuePair<string, string>(name, json[name]?.ToString() ?? string.Empty))
                .ToList();
        }
    }
}
