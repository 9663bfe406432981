using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Data.Common;

namespace RALVIDOR.Flowster.WFManagementService.Interfaces
{
    public interface IWFManagementService
    {
        Task<int> GetExecutionAgentsCount();
        Task<int> GetWorkflowDisplayNameCount();
    

        IQueryable<WfTimestamp> GetWfTimestampQuery();
        Task<byte[]> GetParametersFromDb(int idApprovalDetail);
        /// <summary>
        /// Returns -1 for an unknown category, 1 for a checkout, 2 for a schedule, and 0 when
        /// neither blocks deletion.
        /// </summary>
        Task<int> CheckCategoryDeleted(int wfCategoryId, bool onlySchedule = false);
        
    }
}
