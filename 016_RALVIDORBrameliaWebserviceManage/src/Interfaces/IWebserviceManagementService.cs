/*
 * Contract for loading all stored webservice entries as DTOs and for deleting one, with deletion
 * reporting success as a bool.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WebserviceManagementService.Interfaces
{
    public interface IWebserviceManagementService
    {

        Task<List<WebserviceInstanceDto>> GetWebservices();

        Task<bool> DeleteWebServiceWorkflow(WebserviceInstanceDto webservice);

    }
}
