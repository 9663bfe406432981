/*
 * Contract that returns documentation links as ActivityLink lists, grouped as system, all, Azure
 * and Azure cache links.
 */
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IDocumentationLinksManager
    {
        List<ActivityLink> GetSystemLinks();

        List<ActivityLink> GetAllLinks();

        List<ActivityLink> GetAzureLinks();

        List<ActivityLink> GetAzureCacheLinks();
    }
}
