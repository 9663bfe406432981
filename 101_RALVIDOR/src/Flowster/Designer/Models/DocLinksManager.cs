/*
 * Supplies documentation links for designer activities: Azure lists built fresh on each call, and
 * a combined list cached in a static field on first request.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Designer.Models
{
    public static partial class DocLinksManager
    {
        /// <summary>
        /// Cache for GetAllLinks; null until its first call.
        /// </summary>
        private static List<ActivityLink> links;
        private static List<ActivityLink> linksSystem;

        public static List<ActivityLink> GetAzureLinks()
        {
            // A new list each call, so callers may change it freely.
            return new List<ActivityLink>
            {
                new ActivityLink{Name = "azure", Link = "https://azure.microsoft.com/en-us/documentation/services/storage/"}
            };
        }

        public static List<ActivityLink> GetAzureCacheLinks()
        {
            return new List<ActivityLink>
            {
                new ActivityLink{Name = "azure", Link = "https://azure.microsoft.com/en-us/documentation/articles/cache-dotnet-how-to-use-service//"}
            };
        }

        /// <summary>
        /// Every link known, built once: the system links, then the Azure links.
        /// </summary>
        public static List<ActivityLink> GetAllLinks()
        {
            if (links == null)
            {
                // Copying keeps AddRange from altering the list GetSystemLinks returned.
                links = new List<ActivityLink>(GetSystemLinks());
                links.AddRange(GetAzureLinks());
            }
            // Later calls return this same instance, so a caller's changes persist.
            return links;
        }
    }
}
