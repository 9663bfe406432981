/*
 * Builds named documentation links for activities and caches their combination in a static field.
 * GetAllLinks joins the system, storage and cache lists in that order, while the two Azure methods
 * return a new one-item list on each call.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    public partial class DocumentationLinksManager : IDocumentationLinksManager
    {
        /// <summary>
        /// Shared by every instance and null until the first GetAllLinks call; afterwards the same
        /// list object is returned, so a caller's changes are seen by later callers.
        /// </summary>
        private static List<ActivityLink> links;
        private static List<ActivityLink> linksSystem;

        #region Sync
        /// <summary>
        /// The system links with the Azure storage and cache links, built once for all instances.
        /// </summary>
        public List<ActivityLink> GetAllLinks()
        {
            // An empty combined list is still non-null, so it is not rebuilt.
            if (links == null)
            {
                links = GetSystemLinks().Concat(GetAzureLinks()).Concat(GetAzureCacheLinks()).ToList();
            }

            return links;
        }

        public List<ActivityLink> GetAzureLinks()
        {
            return new List<ActivityLink>()
            {
                    new ActivityLink()
                    {
                         Name = "azure",
                         Link = "https://azure.microsoft.com/en-us/documentation/services/storage/"
                    }
            };
        }

        public List<ActivityLink> GetAzureCacheLinks()
        {
            return new List<ActivityLink>()
            {
                    new ActivityLink()
                    {
                         // Same name as the storage entry, so the combined list holds two "azure"
                         // items that differ only by link.
                         Name = "azure",
                         Link = "https://azure.microsoft.com/en-us/documentation/articles/cache-dotnet-how-to-use-service//"
                    }
            };
        }
        #endregion
    }
}
